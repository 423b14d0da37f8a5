// Stand-in for uGUI's UnityEngine.UI.Image, plain: the sprite shown, the fill amount (clamped to 0..1) and
// SetNativeSize, which sizes the RectTransform to the sprite's pixel size scaled by 100 reference pixels per unit over
// the sprite's pixels per unit (a Canvas's default referencePixelsPerUnit).
namespace UnityEngine.UI {
    public class Image : Graphic {
        private const float k_ReferencePixelsPerUnit = 100f;

        private Sprite m_Sprite;
        private float m_FillAmount = 1f;

        public Sprite sprite {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        public override void SetNativeSize() {
            if (m_Sprite == null) {
                return;
            }
            RectTransform rt = rectTransform;
            if (rt == null) {
                return;
            }
            float scale = k_ReferencePixelsPerUnit / m_Sprite.pixelsPerUnit;
            Rect r = m_Sprite.rect;
            rt.sizeDelta = new Vector2(r.width * scale, r.height * scale);
        }
    }
}
