// Stand-in for Unity's UnityEngine.TextMesh, plain: a 3D text's string.
namespace UnityEngine {
    public sealed class TextMesh : Component {
        private string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value; } }
    }
}
