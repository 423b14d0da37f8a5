/*
 * Shows the scene's GoogleAnalyticsV4 tracking codes as Analytics tab fields, reading and writing
 * through to that component instead of storing them.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Utilities;
using UnityEngine;

[System.Serializable]
public class AnalyticsEditor
{
    private bool m_IsSaved;

    [HideInInspector]
    private GoogleAnalyticsV4 m_GAv4 { get { return GameObject.FindObjectOfType<GoogleAnalyticsV4>(); } }

    [Title("Analytics", HorizontalLine = true, Bold = true)]
    [OnInspectorGUI("setGAv4Params", append: true)]
    [PropertyOrder(3)]
    [ShowInInspector]
    public string AndroidTrackerId { get { return m_GAv4 != null ? m_GAv4.androidTrackingCode : string.Empty; }
        set { if (m_GAv4 != null) m_GAv4.androidTrackingCode = value; } }

    [PropertyOrder(3)]
    [ShowInInspector]
    public string iOSTrackerId
    {
        get { return m_GAv4 != null ? m_GAv4.IOSTrackingCode : string.Empty;}
        set { if (m_GAv4 != null) m_GAv4.IOSTrackingCode = value; }
    }

    private void setGAv4Params()
    {
    }

    public void SelectionChanged()
    {
    }
}
