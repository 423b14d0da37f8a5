// Stand-in for the HeyZap mediation SDK's Heyzap.HZBannerAd, plain: shows and hides the banner, printing it. A started
// SDK always has a banner to show: the display listener hears "loaded" at once; before Start it hears "error".
namespace Heyzap {
    public class HZBannerAd {
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener s_Listener;

        static HZBannerAd() {
            UnityEngine.EngineHooks.Reset += () => { s_Listener = null; };
        }

        public static void SetDisplayListener(AdDisplayListener listener) {
            s_Listener = listener;
        }

        public static void ShowWithOptions(HZBannerShowOptions showOptions) {
            if (!HeyzapAds.s_Started) {
                UnityEngine.Debug.Log("[HeyZap] banner not shown: SDK not started");
                s_Listener?.Invoke("error", "default");
                return;
            }
            UnityEngine.Debug.Log("[HeyZap] banner shown at " + showOptions.Position);
            s_Listener?.Invoke("loaded", "default");
        }

        public static void Hide() {
            UnityEngine.Debug.Log("[HeyZap] banner hidden");
        }
    }
}
