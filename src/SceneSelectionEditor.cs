/*
 * Lets the editor pick a scene asset and keeps its name as a string in AdditiveScene.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

[System.Serializable]
public class SceneSelectionEditor
{
    [SerializeField, Title("Scene Selector", HorizontalLine = true, Bold = true)]
    [OnValueChanged("saveAdditiveSceneName")]
    public Object AdditiveSceneObj;

    [SerializeField, HideInInspector]
    [OdinSerialize]
    public string AdditiveScene;

    void saveAdditiveSceneName()
    {
        // Clearing the picker leaves the last saved name.
        if(AdditiveSceneObj != null)
            AdditiveScene = AdditiveSceneObj.name;
    }
}
