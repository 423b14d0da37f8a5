/*
 * Callbacks for a key's press, hold and release, each given its KeyCode.
 */
using UnityEngine;

namespace LorvaTor
{
    public interface IKeyboardInputEvents
    {
        void OnKeyboard_KeyDown(KeyCode i_KeyCode);

        void OnKeyboard_KeyHold(KeyCode i_KeyCode);

        void OnKeyboard_KeyUp(KeyCode i_KeyCode);
    }
}
