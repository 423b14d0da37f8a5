// Stand-in for the HeyZap mediation SDK's Heyzap.HZInterstitialAd, plain: a started SDK has an interstitial unless
// GAME_NO_FILL names HeyZap; showing it prints it.
namespace Heyzap {
    public class HZInterstitialAd {
        public static bool IsAvailable() {
            return HeyzapAds.HasFill;
        }

        public static void Show() {
            UnityEngine.Debug.Log(HeyzapAds.HasFill ? "[HeyZap] interstitial shown" : "[HeyZap] interstitial not shown: " + (HeyzapAds.s_Started ? "no fill" : "SDK not started"));
        }
    }
}
