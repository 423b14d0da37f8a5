// Stand-in for the Google Mobile Ads SDK's GoogleMobileAds.Api.AdFailedToLoadEventArgs, plain: the arguments of a
// failed ad load; src only names it in an event type, so it has no members.
using System;

namespace GoogleMobileAds.Api {
    public class AdFailedToLoadEventArgs : EventArgs {
    }
}
