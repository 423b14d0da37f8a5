// Stand-in for Unity's UnityEngine.ParticleSystem, plain: only the main module's duration; no particles are simulated.
namespace UnityEngine {
    public sealed class ParticleSystem : Component {
        private float m_Duration = 5f;

        public MainModule main { get { return new MainModule(this); } }

        // A view onto the system's main settings, as Unity's module structs are.
        public struct MainModule {
            private readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system) {
                m_System = system;
            }

            public float duration {
                get { return m_System.m_Duration; }
                set { m_System.m_Duration = value; }
            }
        }
    }
}
