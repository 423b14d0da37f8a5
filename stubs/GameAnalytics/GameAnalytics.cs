// Stand-in for the GameAnalytics Unity SDK's GameAnalyticsSDK.GameAnalytics, plain: the analytics service. It prints
// each event it is sent (design, progression, error); nothing leaves the machine.
using System.Globalization;
using UnityEngine;

namespace GameAnalyticsSDK {
    public class GameAnalytics {
        public static void NewDesignEvent(string eventName, float eventValue) {
            Debug.Log(string.Format(CultureInfo.InvariantCulture, "[GameAnalytics] design \"{0}\" value {1}", eventName, eventValue));
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01) {
            Debug.Log("[GameAnalytics] progression " + progressionStatus + " \"" + progression01 + "\"");
        }

        public static void NewErrorEvent(GAErrorSeverity severity, string message) {
            Debug.Log("[GameAnalytics] error " + severity + " \"" + message + "\"");
        }
    }
}
