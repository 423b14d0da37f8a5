/// <summary>
/// Debug controls for an ad test suite and for requesting, showing and checking banner,
/// interstitial and reward ads.
/// </summary>
interface IAdDebugButton
{
    void ShowTestSuite();

    void RequestBanner();
    void ShowBanner();
    void HideBanner();

    void RequestInterstital();
    void ShowInterstitial();

    void ShowRewardVideo();
    void ShowRewardVideo(System.Action<string> i_RewardCallback);

    bool IsInterstitialLoaded();
    bool IsRewardVideoLoaded();
}
