// Stand-in for Unity's UnityEngine.Input: keys and the pointer position come from the host's
// command queue; a queued key reads as pressed down during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly List<KeyCode> s_Queued = new List<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

        internal static void Queue(KeyCode key) { s_Queued.Add(key); }

        internal static void BeginFrame()
        {
            s_Down.Clear();
            foreach (KeyCode k in s_Queued) { s_Down.Add(k); }
            s_Queued.Clear();
        }

        internal static void ResetInput()
        {
            s_Queued.Clear();
            s_Down.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        G = 103,
        R = 114,
    }
}
