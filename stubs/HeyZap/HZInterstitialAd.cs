// Stand-in for the HeyZap mediation SDK's Heyzap.HZInterstitialAd, plain: a started SDK always has an interstitial;
// showing it prints it.
namespace Heyzap {
    public class HZInterstitialAd {
        public static bool IsAvailable() {
            return HeyzapAds.s_Started;
        }

        public static void Show() {
            UnityEngine.Debug.Log(HeyzapAds.s_Started ? "[HeyZap] interstitial shown" : "[HeyZap] interstitial not shown: SDK not started");
        }
    }
}
