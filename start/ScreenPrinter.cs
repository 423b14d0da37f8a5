// Prints what a player would see (the open screens, the active texts and buttons, icon toggles and
// partly filled images, the level's colours, the floors' decor, the tagged world objects with their
// positions), and, for `state`, the scenes and the framework's state.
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
    /// <summary>
    /// Writes a text snapshot of the running game to a TextWriter. It scans every loaded object of
    /// each relevant type with FindObjectsOfType and prints one line per match, prefixed by a kind
    /// word such as "screen", "text", "button" or "floor". UI elements must pass Visible and menu
    /// screens must pass IsOpen, so hidden widgets are left out. Print ends with PrintCombat, which
    /// reads the hero, weapon and manager singletons. PrintState separately lists scenes, time
    /// scale and the dictionaries that reflection finds on LifeCycleManager; both headers use
    /// unscaled time, which keeps running while the time scale is zero.
    /// </summary>
    public static class ScreenPrinter
    {
        /// <summary>
        /// Sections come out in a fixed order. Within a section the order is whatever
        /// FindObjectsOfType returns, except floors, which are sorted by floorId.
        /// </summary>
        public static void Print(TextWriter o)
        {
            o.WriteLine("--- screen at " + Time.unscaledTime.ToString("0.00") + " s ---");
            foreach (MenuScreenBase s in Object.FindObjectsOfType<MenuScreenBase>().Where(IsOpen))
            {
                o.WriteLine("screen " + s.name);
            }
            // A button's label that only repeats the button's name is printed with the button.
            foreach (Text t in Object.FindObjectsOfType<Text>().Where(Visible).Where(t => t.transform.parent == null || t.transform.parent.GetComponent<Button>() == null || t.text != t.transform.parent.name))
            {
                o.WriteLine("text " + t.name + ": " + t.text);
            }
            foreach (Button b in Object.FindObjectsOfType<Button>().Where(Visible))
            {
                o.WriteLine("button " + b.name + (b.interactable ? "" : " (disabled)"));
            }
            foreach (ImageToggle t in Object.FindObjectsOfType<ImageToggle>().Where(Visible))
            {
                o.WriteLine("toggle " + t.name + ": " + (t.OnImage != null && t.OnImage.gameObject.activeSelf ? "on" : "off"));
            }
            // Only images with fillAmount below 1 are listed, so a full image prints nothing; a
            // bar at 0.4 prints "fill 0.40".
            foreach (Image i in Object.FindObjectsOfType<Image>().Where(Visible).Where(i => i.fillAmount < 1f))
            {
                o.WriteLine("image " + i.name + ": fill " + i.fillAmount.ToString("0.00"));
            }
            Camera cam = Camera.main;
            // Camera.main is null when no enabled camera is tagged MainCamera, and then the camera
            // line is skipped.
            if (cam != null)
            {
                Vector3 c = cam.transform.position;
                o.WriteLine("camera at (" + c.x.ToString("0.00") + ", " + c.y.ToString("0.00") + "), size " + cam.orthographicSize.ToString("0.00") + ", background " + cam.backgroundColor);
            }
            foreach (Ground g in Object.FindObjectsOfType<Ground>())
            {
                o.WriteLine("ground " + g.name + ": down " + g.groundDown.color + ", up " + g.groundUp.color);
            }
            foreach (AudioSource a in Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying && a.clip != null))
            {
                o.WriteLine("sound " + a.clip.name + " playing");
            }
            // Floors whose stairsSteps list is null or empty are skipped.
            foreach (Floor f in Object.FindObjectsOfType<Floor>().Where(f => f.stairsSteps != null && f.stairsSteps.Count > 0).OrderBy(f => f.floorId))
            {
                Vector3 p = f.transform.position;
                o.WriteLine("floor " + f.floorId + " at (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + "): stairs of " + f.stepsCount + " steps " + (f.isRight ? "rising right" : "rising left"));
            }
            foreach (DecorBackgroundBase d in Object.FindObjectsOfType<DecorBackgroundBase>())
            {
                o.WriteLine("decor " + d.name + " at (" + d.transform.position.x.ToString("0.00") + ", " + d.transform.position.y.ToString("0.00") + ")");
            }
            // Every tagged transform except the main camera is printed. One carrying an EnemyBase
            // also gets its health as healthNow/healthStart, for example ", health 3/5".
            foreach (Transform t in Object.FindObjectsOfType<Transform>().Where(t => t.tag != "Untagged" && t.tag != "MainCamera"))
            {
                Vector3 p = t.position;
                EnemyBase e = t.GetComponent<EnemyBase>();
                o.WriteLine(t.tag + " " + t.name + " at (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ")" + (e != null ? ", health " + e.healthNow + "/" + e.healthStart : ""));
            }
            PrintCombat(o);
        }

        /// <summary>What the game shows as art only: the hero's weapon and magazine, sword charges,
        /// rage, mines, and the counts the game keeps.</summary>
        static void PrintCombat(TextWriter o)
        {
            MrPlayer hero = Object.FindObjectOfType<MrPlayer>();
            // A missing link in the hero, sprite, sword or hit-data chain aborts the whole combat
            // section, including the score line.
            if (hero == null || hero.mhSprite == null || hero.sword == null || hero.sword.swordHitData == null) { return; }
            Assets.HeroEditor.Common.CharacterScripts.Character c = hero.mhSprite.character;
            // Rounds left are capacity minus AmmoShooted: a capacity of 12 with 5 shot prints
            // "magazine 7/12". A null Params prints "none".
            string gun = c.Firearm.Params == null ? "none" : c.Firearm.Params.Name + " (" + c.WeaponType + "), magazine " + (c.Firearm.Params.MagazineCapacity - c.Firearm.AmmoShooted) + "/" + c.Firearm.Params.MagazineCapacity;
            o.WriteLine("hero weapon " + gun + ", sword charges " + hero.sword.swordHitData.hitCount + "/" + hero.sword.swordSetting.hitCount);
            foreach (PlayerMagazineBar02 bar in Object.FindObjectsOfType<PlayerMagazineBar02>())
            {
                // Rounds are counted as the active children of bulletIconTransform. The unlimited
                // sign counts as shown whenever its colour alpha is above zero.
                o.WriteLine("bullet bar " + bar.bulletIconTransform.Cast<Transform>().Count(i => i.gameObject.activeSelf) + " rounds, unlimited sign " + (bar.unlimitedSprite.color.a > 0f ? "shown" : "hidden"));
            }
            // Music pitch is reported only while rage is on.
            if (MrPlayerStateManager.getInstance().isRage) { o.WriteLine("rage, music pitch " + MKAudioManager.getInstance().getActiveMusic().pitch.ToString("0.00")); }
            foreach (LandmineChoose choose in Object.FindObjectsOfType<LandmineChoose>())
            {
                // The countdown text is appended only when the text mesh's own object is active.
                o.WriteLine("mine place at (" + choose.transform.position.x.ToString("0.00") + ", " + choose.transform.position.y.ToString("0.00") + ")" + (choose.textMesh.gameObject.activeSelf ? ", " + choose.textMesh.text + " s to choose" : ""));
            }
            foreach (Landmine mine in Object.FindObjectsOfType<Landmine>())
            {
                o.WriteLine("mine at (" + mine.transform.position.x.ToString("0.00") + ", " + mine.transform.position.y.ToString("0.00") + ")");
            }
            o.WriteLine("score " + MKScoreManager.getInstance().score + ", best " + MKScoreManager.getInstance().bestScore + ", kills " + EnemyManager.getInstance().totalEnemyKilled + ", headshots " + StatisticManager.getInstance().headshotData.headshotCount);
        }

        static bool IsOpen(MenuScreenBase s)
        {
            // A screen without a CanvasGroup counts as open. With one, it needs alpha above zero
            // and its object active in the hierarchy.
            return s.CanvasGroup == null || (s.CanvasGroup.alpha > 0f && s.CanvasGroup.gameObject.activeInHierarchy);
        }

        static bool Visible(Component c)
        {
            // Components that are not Behaviours skip the enabled check.
            Behaviour b = c as Behaviour;
            if (b != null && !b.enabled) { return false; }
            // Only the nearest CanvasGroup returned by GetComponentInParent decides visibility; a
            // transparent group further up is not consulted.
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
            // If either framework singleton is missing, output stops after the scene and
            // time-scale lines.
            if (life == null || managers == null) { return; }
            o.WriteLine("framework init: " + life.IsInit);
            o.WriteLine("game state: " + managers.Global.Game.GameState);
            // Reflection picks the public fields of LifeCycleManager whose names end in "List".
            // Only fields holding a non-empty IDictionary are printed.
            foreach (FieldInfo f in typeof(LifeCycleManager).GetFields().Where(f => f.Name.EndsWith("List")))
            {
                IDictionary list = f.GetValue(life) as IDictionary;
                if (list == null || list.Count == 0) { continue; }
                o.WriteLine(f.Name + ":");
                foreach (DictionaryEntry e in list)
                {
                    Object obj = e.Value as Object;
                    // Unity objects print as type name and object name, for example "  3 Foo
                    // (Bar)". Other values use their string form, and a null value prints as
                    // empty.
                    o.WriteLine("  " + e.Key + " " + (obj != null ? obj.GetType().Name + " (" + obj.name + ")" : "" + e.Value));
                }
            }
        }
    }
}
