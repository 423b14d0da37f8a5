// Stand-in for the Unity Ads SDK's UnityEngine.Advertisements.ShowOptions, plain: the callback of a shown ad.
using System;

namespace UnityEngine.Advertisements {
    public class ShowOptions {
        public Action<ShowResult> resultCallback { get; set; }
    }
}
