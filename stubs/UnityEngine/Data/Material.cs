// Stand-in for Unity's UnityEngine.Material, plain: a shader reference plus named color and float properties.
using System.Collections.Generic;

namespace UnityEngine {
    public class Material : Object {
        private Shader m_Shader;
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        // The renderer that made this material as its own instance (see Renderer.material).
        internal Renderer m_InstanceOwner;

        public Material(Shader shader) {
            m_Shader = shader;
        }

        // A copy of the source material's shader and properties.
        public Material(Material source) {
            m_Shader = source.m_Shader;
            name = source.name;
            foreach (KeyValuePair<string, Color> pair in source.m_Colors) {
                m_Colors[pair.Key] = pair.Value;
            }
            foreach (KeyValuePair<string, float> pair in source.m_Floats) {
                m_Floats[pair.Key] = pair.Value;
            }
        }

        // A property never set reads as (0, 0, 0, 0) / 0.
        public Color GetColor(string name) {
            Color c;
            return m_Colors.TryGetValue(name, out c) ? c : new Color(0f, 0f, 0f, 0f);
        }

        public void SetColor(string name, Color value) {
            m_Colors[name] = value;
        }

        public void SetFloat(string name, float value) {
            m_Floats[name] = value;
        }
    }
}
