/*
 * Callbacks after a banner, interstitial or reward video show attempt, given the network name and
 * a success flag.
 */
namespace LorvaTor
{
    public interface IAdsEvents
    {
        void OnAds_BannerShown(string i_AdNetwork, bool i_Success);

        void OnAds_InterstitialShown(string i_AdNetwork, bool i_Success);

        void OnAds_RewardVideoShown(string i_AdNetwork, bool i_Success);
    }
}
