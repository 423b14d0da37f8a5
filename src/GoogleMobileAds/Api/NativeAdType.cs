namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the different formats a NativeAd can take.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom Native Ads are specified on AdMob, but their layout and styling is done in-app,
        /// which yields greater flexibility.
        /// </summary>
        CustomTemplate
    }
}
