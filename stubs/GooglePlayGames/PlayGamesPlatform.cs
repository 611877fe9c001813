// Stand-in for the Google Play Games plug-in, which can't be had here: the social platform that the
// game activates. Like the real service it answers a few frames later, never inside the call.
using System;
using System.Collections;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public readonly IPlayGamesClient client;
		private MonoBehaviour answers;

		private PlayGamesPlatform(IPlayGamesClient client) { this.client = client; }

		// Makes the platform Social.Active, with the client that the project's factory picks.
		public static PlayGamesPlatform Activate() {
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
			return (PlayGamesPlatform)Social.Active;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return client.IsAuthenticated(); } }
		public void Authenticate(Action<bool> callback) { Later(() => client.Authenticate(callback)); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Later(() => client.UnlockAchievement(achievementID, callback));
		}
		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) {
			Later(() => client.UpdateState(slot, data, listener));
		}
		public void LoadState(int slot, OnStateLoadedListener listener) {
			Later(() => client.LoadState(slot, listener));
		}

		private void Later(Action answer) {
			if (answers == null) {
				GameObject go = new GameObject("PlayGames");
				UnityEngine.Object.DontDestroyOnLoad(go);
				answers = go.AddComponent<MonoBehaviour>();
			}
			answers.StartCoroutine(Answer(answer));
		}

		private static IEnumerator Answer(Action answer) {
			yield return null;
			yield return null;
			answer();
		}
	}
}
