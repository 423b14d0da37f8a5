// Stand-in for the Facebook SDK's Facebook.Unity.Settings.FacebookSettings, plain: the stand-in is the settings
// asset, so the app labels and ids are plain static lists, holding one entry each as a fresh settings asset does.
// An engine reset restores them.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity.Settings {
    public class FacebookSettings {
        public static List<string> AppLabels { get; set; }
        public static List<string> AppIds { get; set; }

        static FacebookSettings() {
            Restore();
            EngineHooks.Reset += Restore;
        }

        private static void Restore() {
            AppLabels = new List<string> { "App Name" };
            AppIds = new List<string> { "0" };
        }
    }
}
