// Stand-in for the Unity engine: screen, one-finger input, application, preferences, time, log and the
// social platform.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Screen {
		/// <summary>
		/// Fixed, writable fields here. In Unity these are read-only properties set by the device's
		/// screen.
		/// </summary>
		public static int width = 800, height = 1280;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// One finger, as on a phone; the host puts it down and lifts it.
	public static class Input {
		internal static bool down, began;
		internal static Vector3 position;
		public static bool GetMouseButton(int button) { return button == 0 && down; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && began; }
		public static Vector3 mousePosition { get { return position; } }
		public static int touchCount { get { return down ? 1 : 0; } }
		public static Touch GetTouch(int index) {
			// The index is ignored and the phase is only ever Began or Stationary. Unity also
			// reports Moved, Ended and Canceled.
			return new Touch { position = position, phase = began ? TouchPhase.Began : TouchPhase.Stationary };
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXEditor, WindowsWebPlayer }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
		public static string loadedLevelName { get; internal set; }
		// The level loads at the end of the frame.
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only and cleared by Host.Reset, whereas Unity stores preferences between
		/// runs.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { Host.log.Add(Convert.ToString(message)); }
		public static void LogException(Exception exception) { Host.log.Add("Exception: " + exception); }
	}

	public static class Social {
		public static ISocialPlatform Active = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress(achievementID, progress, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	// The platform until a plug-in replaces it: nobody signs in and reports answer false.
	public class Local : ISocialPlatform, ILocalUser {
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public void Authenticate(Action<bool> callback) { callback(false); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
	}
}
