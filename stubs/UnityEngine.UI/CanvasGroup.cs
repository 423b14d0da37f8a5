// Stand-in for Unity's UnityEngine.CanvasGroup (UI module), plain: group alpha and the interactable
// flag of a UI subtree; changing interactable makes the Selectables below re-evaluate their state.
using UnityEngine.UI;

namespace UnityEngine {
    public sealed class CanvasGroup : Behaviour {
        private float m_Alpha = 1f;
        private bool m_Interactable = true;

        public float alpha {
            get { return m_Alpha; }
            set { m_Alpha = value; }
        }

        public bool interactable {
            get { return m_Interactable; }
            set {
                if (m_Interactable == value) {
                    return;
                }
                m_Interactable = value;
                foreach (Selectable selectable in GetComponentsInChildren<Selectable>()) {
                    selectable.OnCanvasGroupChanged();
                }
            }
        }
    }
}
