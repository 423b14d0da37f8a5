// Stand-in for Unity's UnityEngine.Texture2D, plain: a 2D texture of a given size (no pixel data).
namespace UnityEngine {
    public sealed class Texture2D : Texture {
        public Texture2D(int width, int height) {
            m_Width = width;
            m_Height = height;
        }
    }
}
