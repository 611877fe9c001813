// Stand-in for the Google Play Games plug-in: its client interface, the editor's client and the
// device's, written from the game's calls. The Play services behind them can't be had here.
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi {
	public interface OnStateLoadedListener {
		void OnStateLoaded(bool success, int slot, byte[] data);
		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
		void OnStateSaved(bool success, int slot);
	}

	public interface IPlayGamesClient {
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void LoadState(int slot, OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}

	// The editor's client: nobody signs in, loads and saves fail.
	public class DummyClient : IPlayGamesClient {
		public void Authenticate(Action<bool> callback) { callback(false); }
		public bool IsAuthenticated() { return false; }
		public void UnlockAchievement(string achievementId, Action<bool> callback) { callback(false); }
		public void LoadState(int slot, OnStateLoadedListener listener) { listener.OnStateLoaded(false, slot, null); }
		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) { listener.OnStateSaved(false, slot); }
	}
}

namespace GooglePlayGames.Android {
	using GooglePlayGames.BasicApi;

	// The device's client. Signed in, it keeps the bytes of each cloud slot and the achievements
	// unlocked; offline (set by the host) it refuses sign-in and fails loads and saves.
	public class AndroidClient : IPlayGamesClient {
		public static bool offline;
		public readonly Dictionary<int, byte[]> slots = new Dictionary<int, byte[]>();
		public readonly HashSet<string> achievements = new HashSet<string>();
		private bool signedIn;

		private bool Online { get { return signedIn && !offline; } }

		public void Authenticate(Action<bool> callback) {
			signedIn = !offline;
			callback(signedIn);
		}
		public bool IsAuthenticated() { return signedIn; }
		public void UnlockAchievement(string achievementId, Action<bool> callback) {
			if (Online) achievements.Add(achievementId);
			callback(Online);
		}
		// An empty slot loads as success with no data.
		public void LoadState(int slot, OnStateLoadedListener listener) {
			byte[] data;
			slots.TryGetValue(slot, out data);
			listener.OnStateLoaded(Online, slot, Online ? data : null);
		}
		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) {
			if (Online) slots[slot] = data;
			listener.OnStateSaved(Online, slot);
		}
	}
}
