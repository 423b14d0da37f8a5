/*
 * A scene object that takes mouse gestures: as an InputBehaviour its collider's mouse down and up
 * go to the InputManager, and as an IMouseInputEvents listener it logs each gesture made on it:
 * down, up, click and double click, and the first frame of a hold, a press and a drag.
 */
using UnityEngine;

namespace LorvaTor
{
    public class InputObject : InputBehaviour, IMouseInputEvents
    {
        private bool m_IsHoldLogged;
        private bool m_IsPressLogged;
        private bool m_IsDragLogged;

        public void OnMouse_Down(GameObject i_ObjectClicked)
        {
            if (i_ObjectClicked != gameObject)
                return;
            m_IsHoldLogged = m_IsPressLogged = m_IsDragLogged = false;
            log("Down");
        }

        public void OnMouse_Hold(GameObject i_ObjectClicked)
        {
            if (i_ObjectClicked == gameObject && !m_IsHoldLogged)
            {
                m_IsHoldLogged = true;
                log("Hold");
            }
        }

        public void OnMouse_Up(GameObject i_ObjectClicked)
        {
            if (i_ObjectClicked == gameObject)
                log("Up");
        }

        public void OnMouse_Click(GameObject i_ObjectClicked)
        {
            if (i_ObjectClicked == gameObject)
                log("Click");
        }

        public void OnMouse_DoubleClick(GameObject i_ObjectClicked)
        {
            if (i_ObjectClicked == gameObject)
                log("DoubleClick");
        }

        public void OnMouse_Press(GameObject i_ObjectClicked)
        {
            if (i_ObjectClicked == gameObject && !m_IsPressLogged)
            {
                m_IsPressLogged = true;
                log("Press");
            }
        }

        public void OnMouse_Drag(GameObject i_ObjectClicked, Vector2 i_DeltaVector)
        {
            if (i_ObjectClicked == gameObject && !m_IsDragLogged)
            {
                m_IsDragLogged = true;
                log("Drag " + i_DeltaVector);
            }
        }

        private void log(string i_Gesture)
        {
            Debug.Log($"InputObject {name}: {i_Gesture}");
        }
    }
}
