// Stand-in for the Unity Ads SDK's UnityEngine.Advertisements.Advertisement, plain: an initialized SDK has a video for
// any placement unless GAME_NO_FILL names UnityAds; Show prints it, and the video is watched to the end on the next frame, when the result
// callback gets Finished. An empty game id fails to initialize, as it does on a device.
using System.Collections.Generic;

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        static bool s_Initialized;
        static readonly List<KeyValuePair<ShowOptions, ShowResult>> s_Results = new List<KeyValuePair<ShowOptions, ShowResult>>();

        static Advertisement() {
            EngineHooks.Tick += Finish;
            EngineHooks.Reset += () => { s_Initialized = false; s_Results.Clear(); };
        }

        public static void Initialize(string gameId, bool testMode) {
            if (string.IsNullOrEmpty(gameId)) {
                Debug.Log("[UnityAds] initialize failed: no game id");
                return;
            }
            s_Initialized = true;
            Debug.Log("[UnityAds] initialize, game \"" + gameId + "\"" + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady(string placementId) {
            return s_Initialized && !string.IsNullOrEmpty(placementId) && System.Array.IndexOf((System.Environment.GetEnvironmentVariable("GAME_NO_FILL") ?? "").Split(','), "UnityAds") < 0;
        }

        public static void Show(string placementId, ShowOptions showOptions) {
            if (!IsReady(placementId)) {
                Debug.Log("[UnityAds] \"" + placementId + "\" not shown: not ready");
                s_Results.Add(new KeyValuePair<ShowOptions, ShowResult>(showOptions, ShowResult.Failed));
                return;
            }
            Debug.Log("[UnityAds] \"" + placementId + "\" shown");
            s_Results.Add(new KeyValuePair<ShowOptions, ShowResult>(showOptions, ShowResult.Finished));
        }

        static void Finish() {
            if (s_Results.Count == 0) {
                return;
            }
            KeyValuePair<ShowOptions, ShowResult>[] results = s_Results.ToArray();
            s_Results.Clear();
            foreach (KeyValuePair<ShowOptions, ShowResult> result in results) {
                if (result.Value == ShowResult.Finished) {
                    Debug.Log("[UnityAds] video finished");
                }
                if (result.Key != null && result.Key.resultCallback != null) {
                    result.Key.resultCallback(result.Value);
                }
            }
        }
    }
}
