/*
 * One SDK row laid out on a single inspector line, with a button that opens its URL.
 */
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
[InlinePropertyAttribute]
[HideMonoScriptAttribute]
[HideReferenceObjectPicker]
public class SDKVersion
{
    [PropertyOrder(1), HorizontalGroup( 0, 0, 0, 0), LabelWidth(40)]
    public string Name;
    [PropertyOrder(2), HorizontalGroup(85, 0, 0, 0), HideLabel]
    public string Version;

    [PropertyOrder(4), HorizontalGroup(25, 0, 0, 0), HideLabel]
    public string URL;

    /// <summary>
    /// PropertyOrder 3 puts the button between Version and URL.
    /// </summary>
    [PropertyOrder(3), HorizontalGroup(60, 0, 0, 0), Button]
    public void Open()
    {
        Application.OpenURL(URL);
    }

}
