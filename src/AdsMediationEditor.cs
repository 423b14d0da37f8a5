/*
 * Ad mediation settings for the Ads Mediation tab: per-platform ids, a continue limit, SDK version
 * rows, and an SDK key that two inline buttons copy to or from the Android manifest through Utils.
 */
using LorvaTor;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AdsMediationEditor
{
    [Title("AdsMediation", HorizontalLine = true, Bold = true)]
    public int MaxContinueAmount = 1;

    [PropertyOrder(1), LabelText("UnityId Android")]
    public string UnityIDAndroid;

    [PropertyOrder(1), LabelText("UnityId iOS")]
    public string UnityIDIOS;

    [PropertyOrder(1)]
    public string HeyZapID = "YOUR_HEYZAP_ID";

    [PropertyOrder(1), LabelText("AppLovin SDK Key"), InlineButton("SetAppLovinSDKKeyOnManifest", "Set") ]
    [InlineButton("FetchAppLovinSDKKeyFromManifest", "Fetch")]
    public string AppLovinSDKKey;

    [PropertyOrder(1), ShowInInspector, HideReferenceObjectPicker]
    [LabelText("SDK Versions")]
    [ListDrawerSettings(ShowIndexLabels = false)]
    public List<SDKVersion> SDKVersions;
    

    public void FetchAppLovinSDKKeyFromManifest()
    {
        // Reads the android:value attribute of the manifest entry whose android:name matches,
        // replacing the key typed here.
        AppLovinSDKKey = Utils.FetchAndroidManifestData("android:name='applovin.sdk.key'", "android:value");
    }

    public void SetAppLovinSDKKeyOnManifest()
    {
        // Writes the typed key into that same manifest attribute, the reverse of Fetch.
        Utils.SaveAndroidManifestData(AppLovinSDKKey, "android:name='applovin.sdk.key'", "android:value");
    }
}
