// Stand-in for uGUI's UnityEngine.EventSystems.ExecuteEvents, plain: delivers an event to every component of a
// GameObject that implements the handler interface and is active and enabled; an exception thrown by one handler is
// logged and does not stop the others.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems {
    public static class ExecuteEvents {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        /// <summary>
        /// Only the pointer down, up and click functors exist here; uGUI's ExecuteEvents also
        /// offers enter, exit, drag, scroll, select and submit ones, among others.
        /// </summary>
        private static readonly EventFunction<IPointerDownHandler> s_PointerDownHandler =
            (handler, eventData) => handler.OnPointerDown((PointerEventData)eventData);
        private static readonly EventFunction<IPointerUpHandler> s_PointerUpHandler =
            (handler, eventData) => handler.OnPointerUp((PointerEventData)eventData);
        private static readonly EventFunction<IPointerClickHandler> s_PointerClickHandler =
            (handler, eventData) => handler.OnPointerClick((PointerEventData)eventData);

        public static EventFunction<IPointerDownHandler> pointerDownHandler {
            get { return s_PointerDownHandler; }
        }

        public static EventFunction<IPointerUpHandler> pointerUpHandler {
            get { return s_PointerUpHandler; }
        }

        public static EventFunction<IPointerClickHandler> pointerClickHandler {
            get { return s_PointerClickHandler; }
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
            where T : IEventSystemHandler {
            if (target == null) {
                return false;
            }
            List<T> handlers = new List<T>();
            foreach (Component component in target.GetComponents<Component>()) {
                if (!(component is T)) {
                    continue;
                }
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null && !behaviour.isActiveAndEnabled) {
                    continue;
                }
                handlers.Add((T)(object)component);
            }
            foreach (T handler in handlers) {
                try {
                    functor(handler, eventData);
                } catch (Exception e) {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }
    }
}
