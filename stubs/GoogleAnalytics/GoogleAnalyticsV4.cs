// Stand-in for the Google Analytics for Unity plugin's GoogleAnalyticsV4 (global namespace), plain: the tracker
// component; only the tracking code fields src reads and writes.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour {
    public string androidTrackingCode = "";
    public string IOSTrackingCode = "";
}
