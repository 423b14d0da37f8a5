/*
 * Colors the ground sprites and the sky gradient material from the current level's color data,
 * doing so at Start through updateColor. screenIdUpdateCallback slides the ground horizontally by
 * one screen width per screen id, using a DOTween move timed to the player's velocity.
 */
using DG.Tweening;
using UnityEngine;

public class Ground : MonoBehaviour
{
    /// <summary>
    /// Brightness factors applied to the level's background color for the top, middle and bottom
    /// bands of the sky material.
    /// </summary>
    [System.Serializable]
    public class SkyGradientData
    {
        public Renderer sky;
        public float brightnessColorTop;
        public float brightnessColorMid;
        public float brightnessColorBot;
    }

    //--------------------------------------- params ---------------------------------------//

    public SpriteRenderer groundDown;
    public SpriteRenderer groundUp;
    public SkyGradientData skyGradientData;
    public LevelColorSetting levelColorSetting;

    //--------------------------------------- own methods ---------------------------------------//

    public void updateColor()
    {
        // The object must carry its own SpriteRenderer, which also takes the groundDown color.
        GetComponent<SpriteRenderer>().color = levelColorSetting.getCurrentLevelColorData().groundDown;
        GetComponent<SpriteRenderer>().color = levelColorSetting.getCurrentLevelColorData().groundDown;

        if (groundUp != null)
        {
            groundUp.color = levelColorSetting.getCurrentLevelColorData().groundUp;
        }

        if (groundDown != null)
        {
            groundDown.color = levelColorSetting.getCurrentLevelColorData().groundDown;
        }

        if (skyGradientData != null && skyGradientData.sky != null)
        {
            // Renderer.material returns this renderer's own material instance, so the colors reach
            // only this sky through its _ColorTop, _ColorMid and _ColorBot properties.
            Material material = skyGradientData.sky.material;
            material.SetColor("_ColorTop", MKColorExtensions.brightnessColor(levelColorSetting.getCurrentLevelColorData().bacground, skyGradientData.brightnessColorTop));
            material.SetColor("_ColorMid", MKColorExtensions.brightnessColor(levelColorSetting.getCurrentLevelColorData().bacground, skyGradientData.brightnessColorMid));
            material.SetColor("_ColorBot", MKColorExtensions.brightnessColor(levelColorSetting.getCurrentLevelColorData().bacground, skyGradientData.brightnessColorBot));
            skyGradientData.sky.material = material;
        }
    }

    //--------------------------------------- callbacks ---------------------------------------//

    private void screenIdUpdateCallback(int aScreenId)
    {
        // The target x is minus screenWidth times the id, e.g. width 10 and id 3 give -30. The
        // duration is distance over the player's velocity, so the ground moves linearly at the
        // player's speed.
        Vector3 gotoPosition = new Vector3(-ScreenManager.getInstance().screenWidth * aScreenId, transform.position.y, transform.position.z);

        transform.DOMove(gotoPosition, (gotoPosition - transform.position).magnitude / MrPlayer.getInstance().velocity).SetEase(Ease.Linear);
    }

    //--------------------------------------- MonoBehaviour ---------------------------------------//

    private void Start()
    {
        updateColor();
    }

    private void OnDestroy()
    {
    }

    private void Update()
    {
    }
}
