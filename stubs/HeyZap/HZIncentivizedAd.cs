// Stand-in for the HeyZap mediation SDK's Heyzap.HZIncentivizedAd, plain: the rewarded video. A started SDK has one
// unless GAME_NO_FILL names HeyZap; Show prints it and the video is watched to the end on the next frame, when the display listener hears
// "incentivized_result_complete" (without fill it hears "failed").
using System;
using System.Collections.Generic;

namespace Heyzap {
    public class HZIncentivizedAd {
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener s_Listener;
        static readonly List<string> s_Results = new List<string>();

        static HZIncentivizedAd() {
            UnityEngine.EngineHooks.Tick += Finish;
            UnityEngine.EngineHooks.Reset += () => { s_Listener = null; s_Results.Clear(); };
        }

        public static void SetDisplayListener(AdDisplayListener listener) {
            s_Listener = listener;
        }

        public static bool IsAvailable() {
            return HeyzapAds.HasFill;
        }

        public static void Show() {
            if (!HeyzapAds.HasFill) {
                UnityEngine.Debug.Log(HeyzapAds.s_Started ? "[HeyZap] rewarded video not shown: no fill" : "[HeyZap] rewarded video not shown: SDK not started");
                s_Results.Add("failed");
                return;
            }
            UnityEngine.Debug.Log("[HeyZap] rewarded video shown");
            s_Results.Add("incentivized_result_complete");
        }

        static void Finish() {
            if (s_Results.Count == 0) {
                return;
            }
            string[] results = s_Results.ToArray();
            s_Results.Clear();
            foreach (string result in results) {
                if (result == "incentivized_result_complete") {
                    UnityEngine.Debug.Log("[HeyZap] rewarded video completed");
                }
                s_Listener?.Invoke(result, "default");
            }
        }
    }
}
