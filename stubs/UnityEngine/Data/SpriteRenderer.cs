// Stand-in for Unity's UnityEngine.SpriteRenderer, plain: the sprite, tint color and flip of a 2D sprite.
namespace UnityEngine {
    public sealed class SpriteRenderer : Renderer {
        private Sprite m_Sprite;
        private Color m_Color = Color.white;
        private bool m_FlipX;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
    }
}
