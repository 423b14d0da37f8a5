/*
 * One settings asset gathering the seven editor sections into inspector tabs; GlobalConfig keeps
 * it as a single asset in the given Resources folder, and each section is Odin-serialized as a
 * plain object inside it.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Utilities;
using UnityEngine;

[CreateAssetMenu(fileName = "GameSettings")]
[GlobalConfig("Assets/Project Specific Folders/Resources", UseAsset = true)]
public class GameSettings : GlobalConfig<GameSettings>
{
    /// <summary>
    /// SceneSelection and General share the General tab; every other section has its own tab.
    /// </summary>
    [ShowInInspector, HideLabel, HideReferenceObjectPicker]
    [TabGroup("General")]
    [OdinSerialize]
    public SceneSelectionEditor SceneSelection = new SceneSelectionEditor();

    [ShowInInspector, HideLabel, HideReferenceObjectPicker]
    [TabGroup("General")]
    [OdinSerialize]
    public GeneralEditor General = new GeneralEditor();

    [ShowInInspector, HideLabel, HideReferenceObjectPicker]
    [TabGroup("Screenshots")]
    [OdinSerialize]
    public ScreenshotsEditor Screenshots = new ScreenshotsEditor();

    [ShowInInspector, HideLabel, HideReferenceObjectPicker]
    [TabGroup("Ads Mediation")]
    [OdinSerialize]
    public AdsMediationEditor AdsMediation = new AdsMediationEditor();

    [ShowInInspector, HideLabel, HideReferenceObjectPicker]
    [TabGroup("Remote Settings")]
    [OdinSerialize]
    public RemoteSettingsEditor RemoteSettings = new RemoteSettingsEditor();

    [ShowInInspector, HideLabel, HideReferenceObjectPicker]
    [TabGroup("Analytics")]
    [OdinSerialize]
    public AnalyticsEditor Analytics = new AnalyticsEditor();

    [ShowInInspector, HideLabel, HideReferenceObjectPicker]
    [TabGroup("About")]
    [OdinSerialize]
    public AboutEditor About = new AboutEditor();
}
