// Stand-in for Unity's UnityEngine.AudioSource, plain: playback state only, no sound. A clip that does not
// loop stops by itself once its length (divided by the pitch) has passed in unscaled time.
using System;

namespace UnityEngine {
    public sealed class AudioSource : Behaviour {
        private AudioClip m_Clip;
        private bool m_Loop;
        private bool m_PlayOnAwake = true;
        private float m_Volume = 1f;
        private float m_Pitch = 1f;

        private bool m_Playing;
        private bool m_Paused;
        private float m_ClipTime;
        private float m_LastTime;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }

        public float pitch {
            get { return m_Pitch; }
            set {
                Advance();
                m_Pitch = Math.Max(-3f, Math.Min(3f, value));
            }
        }

        public bool isPlaying {
            get {
                Advance();
                return m_Playing && !m_Paused;
            }
        }

        // Starts the clip from the beginning, or resumes it when paused.
        public void Play() {
            if (m_Clip == null) {
                return;
            }
            if (!(m_Playing && m_Paused)) {
                m_ClipTime = 0f;
            }
            m_Playing = true;
            m_Paused = false;
            m_LastTime = Time.unscaledTime;
        }

        public void Pause() {
            Advance();
            if (m_Playing) {
                m_Paused = true;
            }
        }

        public void Stop() {
            m_Playing = false;
            m_Paused = false;
            m_ClipTime = 0f;
        }

        // Moves the play head by the unscaled time passed since the last look.
        private void Advance() {
            float now = Time.unscaledTime;
            float passed = Math.Max(0f, now - m_LastTime);
            m_LastTime = now;
            if (!m_Playing || m_Paused || m_Clip == null) {
                return;
            }
            m_ClipTime += passed * Math.Abs(m_Pitch);
            if (m_ClipTime >= m_Clip.length) {
                if (m_Loop && m_Clip.length > 0f) {
                    m_ClipTime %= m_Clip.length;
                } else {
                    Stop();
                }
            }
        }
    }
}
