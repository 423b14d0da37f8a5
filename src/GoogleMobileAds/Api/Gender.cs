/*
 * Gender values for ad requests; Unknown is the default value 0.
 */
namespace GoogleMobileAds.Api
{

    /// <summary>
    /// Framework-agnostic gender values.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
