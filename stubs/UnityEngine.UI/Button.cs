// Stand-in for uGUI's UnityEngine.UI.Button, plain: a Selectable whose pointer click invokes onClick when the button is
// active and interactable (CanvasGroups included).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    public class Button : Selectable, IPointerClickHandler {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent {
        }

        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData) {
            if (!IsActive() || !IsInteractable()) {
                return;
            }
            m_OnClick.Invoke();
        }
    }
}
