// Stand-in for Unity's UnityEngine.Texture, plain: an image size in pixels.
namespace UnityEngine {
    public class Texture : Object {
        internal int m_Width;
        internal int m_Height;

        public virtual int width { get { return m_Width; } }
        public virtual int height { get { return m_Height; } }
    }
}
