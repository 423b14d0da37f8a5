// Prints what a player would see (the open screens, the active texts and buttons, the tagged world
// objects with their positions), and, for `state`, the scenes and the framework's state.
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using LorvaTor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Start
{
    public static class ScreenPrinter
    {
        public static void Print(TextWriter o)
        {
            o.WriteLine("--- screen at " + Time.unscaledTime.ToString("0.00") + " s ---");
            foreach (MenuScreenBase s in Object.FindObjectsOfType<MenuScreenBase>().Where(IsOpen))
            {
                o.WriteLine("screen " + s.name);
            }
            foreach (Text t in Object.FindObjectsOfType<Text>().Where(Visible))
            {
                o.WriteLine("text " + t.name + ": " + t.text);
            }
            foreach (Button b in Object.FindObjectsOfType<Button>().Where(Visible))
            {
                o.WriteLine("button " + b.name + (b.interactable ? "" : " (disabled)"));
            }
            Camera cam = Camera.main;
            if (cam != null)
            {
                Vector3 c = cam.transform.position;
                o.WriteLine("camera at (" + c.x.ToString("0.00") + ", " + c.y.ToString("0.00") + "), size " + cam.orthographicSize.ToString("0.00"));
            }
            foreach (AudioSource a in Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying && a.clip != null))
            {
                o.WriteLine("sound " + a.clip.name + " playing");
            }
            foreach (Floor f in Object.FindObjectsOfType<Floor>().Where(f => f.stairsSteps != null && f.stairsSteps.Count > 0).OrderBy(f => f.floorId))
            {
                Vector3 p = f.transform.position;
                o.WriteLine("floor " + f.floorId + " at (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + "): stairs of " + f.stepsCount + " steps " + (f.isRight ? "rising right" : "rising left"));
            }
            foreach (Transform t in Object.FindObjectsOfType<Transform>().Where(t => t.tag != "Untagged" && t.tag != "MainCamera"))
            {
                Vector3 p = t.position;
                o.WriteLine(t.tag + " " + t.name + " at (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ")");
            }
        }

        static bool IsOpen(MenuScreenBase s)
        {
            return s.CanvasGroup == null || (s.CanvasGroup.alpha > 0f && s.CanvasGroup.gameObject.activeInHierarchy);
        }

        static bool Visible(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && !b.enabled) { return false; }
            CanvasGroup g = c.GetComponentInParent<CanvasGroup>();
            return g == null || g.alpha > 0f;
        }

        public static void PrintState(TextWriter o)
        {
            o.WriteLine("--- state at " + Time.unscaledTime.ToString("0.00") + " s ---");
            o.WriteLine("loaded scenes: " + string.Join(", ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name)));
            o.WriteLine("active scene: " + SceneManager.GetActiveScene().name);
            o.WriteLine("time scale: " + Time.timeScale);
            LifeCycleManager life = LifeCycleManager.Instance;
            Managers managers = Managers.Instance;
            if (life == null || managers == null) { return; }
            o.WriteLine("framework init: " + life.IsInit);
            o.WriteLine("game state: " + managers.Global.Game.GameState);
            foreach (FieldInfo f in typeof(LifeCycleManager).GetFields().Where(f => f.Name.EndsWith("List")))
            {
                IDictionary list = f.GetValue(life) as IDictionary;
                if (list == null || list.Count == 0) { continue; }
                o.WriteLine(f.Name + ":");
                foreach (DictionaryEntry e in list)
                {
                    Object obj = e.Value as Object;
                    o.WriteLine("  " + e.Key + " " + (obj != null ? obj.GetType().Name + " (" + obj.name + ")" : "" + e.Value));
                }
            }
        }
    }
}
