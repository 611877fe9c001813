using UnityEngine;
using Ads;

public class AdsManager : MonoBehaviour {

	/// <summary>
	/// Shows an interstitial through the ad network.
	/// </summary>
	public void showAd()
	{
		Interstitial.Show();
	}
}
