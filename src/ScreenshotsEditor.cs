/*
 * Empty section object behind the Screenshots tab of GameSettings.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

[System.Serializable]
public class ScreenshotsEditor
{
}
