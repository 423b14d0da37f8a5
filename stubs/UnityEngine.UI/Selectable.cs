// Stand-in for uGUI's UnityEngine.UI.Selectable, plain: interactable state (its own flag and the enclosing
// CanvasGroups'), a pointer press state and the DoStateTransition hook that subclasses override. There is no selection
// or hover model and no targetGraphic, so the states reached are Normal, Pressed and Disabled and the base transition
// draws nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler {
        public enum Transition {
            None,
            ColorTint,
            SpriteSwap,
            Animation
        }

        protected enum SelectionState {
            Normal,
            Highlighted,
            Pressed,
            Selected,
            Disabled
        }

        private bool m_Interactable = true;
        private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        private Transition m_Transition = Transition.ColorTint;
        private bool m_GroupsAllowInteraction = true;
        private bool m_IsPointerDown;

        public bool interactable {
            get { return m_Interactable; }
            set {
                if (m_Interactable == value) {
                    return;
                }
                m_Interactable = value;
                OnSetProperty();
            }
        }

        public ColorBlock colors {
            get { return m_Colors; }
            set {
                if (m_Colors.Equals(value)) {
                    return;
                }
                m_Colors = value;
                OnSetProperty();
            }
        }

        public Transition transition {
            get { return m_Transition; }
            set {
                if (m_Transition == value) {
                    return;
                }
                m_Transition = value;
                OnSetProperty();
            }
        }

        protected SelectionState currentSelectionState {
            get {
                if (!IsInteractable()) {
                    return SelectionState.Disabled;
                }
                if (m_IsPointerDown) {
                    return SelectionState.Pressed;
                }
                return SelectionState.Normal;
            }
        }

        // Interactable when its own flag is set and no enabled CanvasGroup on it or above it blocks interaction.
        public virtual bool IsInteractable() {
            return m_Interactable && ParentGroupAllowsInteraction();
        }

        private bool ParentGroupAllowsInteraction() {
            Transform t = transform;
            while (t != null) {
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>()) {
                    if (group.enabled && !group.interactable) {
                        return false;
                    }
                }
                t = t.parent;
            }
            return true;
        }

        // Called by a CanvasGroup above this object when its interactable flag changes.
        internal void OnCanvasGroupChanged() {
            bool allow = ParentGroupAllowsInteraction();
            if (allow != m_GroupsAllowInteraction) {
                m_GroupsAllowInteraction = allow;
                OnSetProperty();
            }
        }

        protected override void OnEnable() {
            base.OnEnable();
            m_GroupsAllowInteraction = ParentGroupAllowsInteraction();
            m_IsPointerDown = false;
            DoStateTransition(currentSelectionState, true);
        }

        protected override void OnDisable() {
            m_IsPointerDown = false;
            base.OnDisable();
        }

        private void OnSetProperty() {
            DoStateTransition(currentSelectionState, false);
        }

        private void EvaluateAndTransitionToSelectionState() {
            if (!IsActive() || !IsInteractable()) {
                return;
            }
            DoStateTransition(currentSelectionState, false);
        }

        // Applies the look of a state; there is no target graphic here, so the base does nothing.
        protected virtual void DoStateTransition(SelectionState state, bool instant) {
        }

        public virtual void OnPointerDown(PointerEventData eventData) {
            m_IsPointerDown = true;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnPointerUp(PointerEventData eventData) {
            m_IsPointerDown = false;
            EvaluateAndTransitionToSelectionState();
        }
    }
}
