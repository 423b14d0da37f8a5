/*
 * Holds the General tab's build settings, most of which call Save when edited. The Facebook app id
 * instead goes through SetFacebookAppId, which updates the Facebook settings, marks them saved and
 * then calls Save; the bundle identifier can be written into the manifest's package name by an
 * inline button.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using UnityEngine;
using Facebook.Unity.Settings;

[System.Serializable]
public class GeneralEditor
{
    [Title("General", HorizontalLine = true, Bold = true)]
    public bool IsDebugEnabled;

    [OnValueChanged("Save")]
    public Sprite Icon;

    [OnValueChanged("Save")]
    public Sprite SplashImage;

    [OnValueChanged("Save"), InlineButton("UpdatePackageInManifest", "Update Manifest")]
    public string BundleIdentifier;

    [OnValueChanged("Save")]
    public bool IsUseGradleBuild = true;

    [OnValueChanged("Save")]
    public string GameName;

    [OnValueChanged("Save")]
    public string BuildVersion;

    [OnValueChanged("Save")]
    public int BuildNumber;

    [OnValueChanged("SetFacebookAppId")]
    public string FacebookAppId;

    [InfoBox("Make sure to select a key store", "SignAPK"), OnValueChanged("SetSignAPK")]
    public bool SignAPK;

    [HideInInspector]
    public bool IsFacebookAppIdSave;

    public void SetSignAPK()
    {
    }

    public void UpdatePackageInManifest()
    {
        Utils.UpdateAndroidManifestPackageName(BundleIdentifier);
    }

    private void SetFacebookAppId()
    {
        // Only the first label and id are replaced, and only when the lists already have an entry;
        // nothing is added.
        if (FacebookSettings.AppLabels.Count > 0)
        {
            FacebookSettings.AppLabels[0] = GameName;
        }

        // An empty id leaves the stored one in place.
        if (FacebookSettings.AppIds.Count > 0 && FacebookAppId != string.Empty)
        {
            FacebookSettings.AppIds[0] = FacebookAppId;
        }

        // Set even when neither list was written.
        IsFacebookAppIdSave = true;
        Save();
    }

    void Save()
    {
    }
}
