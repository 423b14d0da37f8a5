// Stand-in for the Google Mobile Ads SDK's GoogleMobileAds.Api.AdRequest, plain: an ad request; src only passes it
// through an interface, so it has no members.
namespace GoogleMobileAds.Api {
    public class AdRequest {
    }
}
