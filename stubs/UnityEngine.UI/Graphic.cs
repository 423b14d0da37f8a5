// Stand-in for uGUI's UnityEngine.UI.Graphic, plain: a UI element's tint color and its RectTransform (nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    public abstract class Graphic : UIBehaviour {
        private Color m_Color = Color.white;
        private RectTransform m_RectTransform;

        public virtual Material material { get; set; }

        public virtual Color color {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public RectTransform rectTransform {
            get {
                if (ReferenceEquals(m_RectTransform, null)) {
                    m_RectTransform = GetComponent<RectTransform>();
                    if (ReferenceEquals(m_RectTransform, null)) {
                        m_RectTransform = transform as RectTransform;
                    }
                }
                return m_RectTransform;
            }
        }

        // Sizes the element to its content's natural size; a plain Graphic has none.
        public virtual void SetNativeSize() {
        }
    }
}
