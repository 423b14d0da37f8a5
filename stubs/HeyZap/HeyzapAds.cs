// Stand-in for the HeyZap mediation SDK's Heyzap.HeyzapAds, plain: starts the SDK (the ad formats have fill only once
// it is started, and not while GAME_NO_FILL names HeyZap) and opens the mediation test suite. It prints what it is asked.
namespace Heyzap {
    public class HeyzapAds {
        public const int FLAG_NO_OPTIONS = 0;

        internal static bool s_Started;

        internal static bool HasFill {
            get { return s_Started && System.Array.IndexOf((System.Environment.GetEnvironmentVariable("GAME_NO_FILL") ?? "").Split(','), "HeyZap") < 0; }
        }

        static HeyzapAds() {
            UnityEngine.EngineHooks.Reset += () => { s_Started = false; };
        }

        public static void Start(string publisher_id, int options) {
            s_Started = true;
            UnityEngine.Debug.Log("[HeyZap] start, publisher \"" + publisher_id + "\"");
        }

        public static void ShowMediationTestSuite() {
            UnityEngine.Debug.Log("[HeyZap] mediation test suite shown");
        }
    }
}
