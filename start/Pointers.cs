// Delivers the pointer to a UI control (or a world object) named in a command, as uGUI's event
// system does: pointer down, up and click to its handlers; a world object gets OnMouseDown/Up.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Start
{
    public static class Pointers
    {
        public static void Tap(string name, TextWriter o)
        {
            GameObject go = Find(name, o);
            if (go == null) { return; }
            PointerEventData data = new PointerEventData(null);
            bool ui = ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            ui |= ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
            ui |= ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
            if (!ui) { go.SendMessage("OnMouseDown"); go.SendMessage("OnMouseUp"); }
        }

        public static void Down(string name, TextWriter o)
        {
            GameObject go = Find(name, o);
            if (go != null && !ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerDownHandler)) { go.SendMessage("OnMouseDown"); }
        }

        public static void Up(string name, TextWriter o)
        {
            GameObject go = Find(name, o);
            if (go != null && !ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerUpHandler)) { go.SendMessage("OnMouseUp"); }
        }

        static GameObject Find(string name, TextWriter o)
        {
            GameObject go = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).LastOrDefault(g => g.name == name);
            if (go == null) { o.WriteLine("No active object named '" + name + "'"); }
            return go;
        }
    }
}
