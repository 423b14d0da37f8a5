/*
 * Sets the main camera's background colour once at start from the current level's colour entry.
 */
using UnityEngine;

public class ColorCamera : MonoBehaviour
{
    public LevelColorSetting levelColorSetting;

    private void Start()
    {
        Camera.main.backgroundColor = levelColorSetting.getCurrentLevelColorData().bacground;
    }

    private void Update()
    {
    }
}
