using UnityEngine;

namespace GooglePlayGames {

    /// <summary>
    /// Represents a plugin version.
    ///
    /// The plugin against which your game is linked contains an integer and a string representation
    /// of its version. The integer version is used for minimum version checks. The string version
    /// is used for display purposes only.
    /// </summary>
    public class PluginVersion {
        /// The current plugin version.
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";

        /// Google Play Game Services minimum requirement.
        public const long MinGmsCoreVersionCode = 4452000;
    }

    /// <summary>
    /// Picks the Play Games client for the current runtime.
    /// </summary>
    internal class PlayGamesClientFactory {
        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient() {
            // The editor gets a DummyClient; every non-editor build gets the Android client.
            if (UnityEngine.Application.isEditor) {
                return new GooglePlayGames.BasicApi.DummyClient();
            } else {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }
}
