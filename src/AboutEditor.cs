/*
 * Holds the About tab's settings: a website sprite and link, store ids that OpenAppStoreURL passes
 * to Utils.OpenUrlStore, and a StoreData asset edited inline, whose PelteNixList is exposed
 * directly.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

[System.Serializable]
public class AboutEditor
{
    public Sprite WebsiteSprite;

    [Title("About Info", HorizontalLine = true, Bold = true)]
    public string WebsiteLink = "http://peltenix.example/";

    public string GooglePlayId = string.Empty;
    public string AppStoreId = string.Empty;

    [ShowInInspector, InlineEditor(InlineEditorModes.GUIOnly), OdinSerialize]
    public StoreData StoreData
    {
        // Loads the asset named StoreData from Resources on every get, so PelteNixList always
        // reflects the asset's current list.
        get { return Resources.Load<StoreData>("StoreData");  }
        set { Resources.FindObjectsOfTypeAll<StoreData>()[0] = value; }
    }

    public System.Collections.Generic.List<PelteNixInfo> PelteNixList { get { return StoreData.PelteNixList; } }
    
    public void OpenAppStoreURL()
    {
        Utils.OpenUrlStore(GooglePlayId, AppStoreId);
    }
}
