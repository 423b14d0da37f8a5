/*
 * Pointer callbacks for a clicked GameObject: down, hold, up, click, double click and press, plus
 * drag, which also receives the movement delta as a Vector2.
 */
using UnityEngine;

namespace LorvaTor
{
    public interface IMouseInputEvents
    {
        void OnMouse_Down(GameObject i_ObjectClicked);

        void OnMouse_Hold(GameObject i_ObjectClicked);

        void OnMouse_Up(GameObject i_ObjectClicked);

        void OnMouse_Click(GameObject i_ObjectClicked);

        void OnMouse_DoubleClick(GameObject i_ObjectClicked);

        void OnMouse_Press(GameObject i_ObjectClicked);

        void OnMouse_Drag(GameObject i_ObjectClicked, Vector2 i_DeltaVector);
    }
}
