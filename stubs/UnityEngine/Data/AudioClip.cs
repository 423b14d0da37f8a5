// Stand-in for Unity's UnityEngine.AudioClip, plain: a sound of a known length (no sample data).
namespace UnityEngine {
    public sealed class AudioClip : Object {
        private float m_Length;

        private AudioClip() {
        }

        // A clip of lengthSamples samples per channel at 'frequency' Hz.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Length = frequency > 0 ? lengthSamples / (float)frequency : 0f;
            return clip;
        }

        // Length in seconds.
        public float length { get { return m_Length; } }
    }
}
