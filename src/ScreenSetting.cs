/*
 * Asset that holds a single screen width delta value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ScreenSetting", menuName = "data/ScreenSetting", order = 1)]
public class ScreenSetting : ScriptableObject {

    public float screenDeltaWidth;
}
