/*
 * Shorthand for adding a click listener to a uGUI Button.
 */
using UnityEngine.Events;
using UnityEngine.UI;

namespace LorvaTor
{
    public static class ButtonExtensions
    {
        public static void AddListener(this Button i_Button, UnityAction i_Action)
        {
            i_Button.onClick.AddListener(i_Action);
        }
    }
}
