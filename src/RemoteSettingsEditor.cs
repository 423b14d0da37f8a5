/*
 * Shows the scene's RemoteSettingsManager inline on the Remote Settings tab, finding it with
 * FindObjectOfType on each access instead of storing a reference.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using Sirenix.Utilities;
using LorvaTor;

[System.Serializable]
public class RemoteSettingsEditor
{
    [Title("RemoteSettings", HorizontalLine = true, Bold = true)]
    [ShowInInspector, HideLabel, HideReferenceObjectPicker, PropertyOrder(2)]
    [InlineEditor(InlineEditorModes.GUIOnly)]
    public RemoteSettingsManager RemoteSettingsManager
    {
        // Gives null when the open scene has none.
        get {return GameObject.FindObjectOfType<RemoteSettingsManager>(); }
        set { var temp =  GameObject.FindObjectOfType<RemoteSettingsManager>(); temp = value; }
    }
}
