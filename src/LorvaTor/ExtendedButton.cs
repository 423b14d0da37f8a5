/*
 * A Button that also raises onDown on press and onUp on release, each after Button's own handling
 * of the pointer event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace LorvaTor
{
    public class ExtendedButton : Button
    {
        public UnityEvent onDown = new UnityEvent();
        public UnityEvent onUp = new UnityEvent();

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            onDown.InvokeSafe();
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            onUp.InvokeSafe();
        }
    }
}
