// Stand-in for Unity's UnityEngine.Sprite, plain: a rectangle of a texture with its pixels-per-unit.
namespace UnityEngine {
    public sealed class Sprite : Object {
        private Texture2D m_Texture;
        private Rect m_Rect;
        private float m_PixelsPerUnit;

        private Sprite() {
        }

        // A sprite showing 'rect' (in pixels) of the texture; pivot (relative to the rect, 0..1) is not needed here.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) {
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            sprite.m_Rect = rect;
            sprite.m_PixelsPerUnit = pixelsPerUnit;
            return sprite;
        }

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        // The sprite is not packed in an atlas here, so its texture rect is its rect.
        public Rect textureRect { get { return m_Rect; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
    }
}
