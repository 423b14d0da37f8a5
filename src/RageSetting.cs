/*
 * Asset that configures rage mode: how many headshots trigger it, how long it lasts, and the on
 * and off timings of its camera, music and sound effects. Each effect group has its own isWork
 * switch.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RageSetting", menuName = "data/RageSetting", order = 1)]
public class RageSetting : ScriptableObject {
    [System.Serializable]
    public class AnimationBaseData {
        public bool isWork;
    }

    [System.Serializable]
    public class AnimationCameraData:AnimationBaseData {
        public float scale;
        /// <summary>
        /// The inspector limits focus to the range 0 to 1.
        /// </summary>
        [Range(0,1)]
        public float focus;
    }

    [System.Serializable]
    public class AnimationMusicData : AnimationBaseData {
        public float pitch;
    }

    [System.Serializable]
    public class AnimationSoundData : AnimationBaseData {
        public string soundName;
    }

    [Header("base Settings")]
    public int countHeadshots;
    public float timeRage;

    [Header("Animation Settings")]
    public float animationTimeOn;
    public float animationTimeOff;

    public AnimationCameraData camera;
    public AnimationMusicData music;
    public AnimationSoundData sound;
}
