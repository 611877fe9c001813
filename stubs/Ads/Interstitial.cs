// Stand-in for the ad network, which can't be had here: it "shows" an interstitial by counting and
// logging it.
using UnityEngine;

namespace Ads {
	public static class Interstitial {
		public static int shown;

		public static void Show() {
			shown++;
			Debug.Log("Interstitial ad shown");
		}
	}
}
