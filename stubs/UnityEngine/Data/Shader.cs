// Stand-in for Unity's UnityEngine.Shader, plain: a named shader handle, so materials can be made (new Material(Shader.Find(...))).
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class Shader : Object {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Returns the shader with this name (one shared handle per name).
        public static Shader Find(string name) {
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader)) {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }
}
