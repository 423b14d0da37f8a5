// Stand-in for the Google Mobile Ads SDK's GoogleMobileAds.Api.CustomNativeEventArgs, plain: the arguments of a
// loaded custom native template ad; src only names it in an event type, so it has no members.
using System;

namespace GoogleMobileAds.Api {
    public class CustomNativeEventArgs : EventArgs {
    }
}
