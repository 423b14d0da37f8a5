/*
 * Asset of brightness values by floor distance from the active floor, plus a helper that
 * interpolates brightness as the player climbs and scales colours by it. The lookup treats the
 * first list entry as the largest distance.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName="FloorBrightnessSetting", menuName="data/FloorBrightnessSetting", order = 1)]
public class FloorBrightnessSetting : ScriptableObject
{
    [System.Serializable]
    public class FloorBrightnessData
    {
        [Range(0, 1)]
        public float brithess;

        public int deltaActiveFloor;
    }

    public class BrightnessUpdateData
    {
        public float brightnessStart;
        public float brightnessNext;

        public float playerPosBegin;
        public float playerPosEnd;

        public bool isUpdate;

        /// <summary>
        /// Scales RGB by brightness and leaves alpha alone; 0.5 halves each colour channel.
        /// </summary>
        public Color getColor(float aBrightness, Color aColor)
        {
            aColor.r *= aBrightness;
            aColor.g *= aBrightness;
            aColor.b *= aBrightness;

            return aColor;
        }

        public float getBrightnessNow()
        {
            // The fraction is 0 at playerPosBegin and 1 at playerPosEnd, and Mathf.Lerp clamps it.
            // With begin 0, end 10 and the player at 4, it gives 1 - 6/10 = 0.4 of the way from
            // start to next.
            return Mathf.Lerp(brightnessStart, brightnessNext, 1 - (playerPosEnd - MrPlayer.getInstance().transform.position.y) / (playerPosEnd - playerPosBegin));
        }
    }

    public Material material;

    public List<FloorBrightnessData> brightnessDatas;

    /// <summary>
    /// Distances above the first entry's return its value, exact matches return theirs, and
    /// anything else returns the last entry; an empty list has no entry 0.
    /// </summary>
    public float GetBrightnessData(int aDeltaActiveFloor)
    {
        if (aDeltaActiveFloor > brightnessDatas[0].deltaActiveFloor)
        {
            return brightnessDatas[0].brithess;
        }

        foreach (FloorBrightnessData lData in brightnessDatas)
        {
            if (lData.deltaActiveFloor == aDeltaActiveFloor)
            {
                return lData.brithess;
            }
        }

        return brightnessDatas[brightnessDatas.Count - 1].brithess;
    }
}
