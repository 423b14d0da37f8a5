// The rules the framework's screens and services rest on: the message box's buttons and queue, the scene and storage events.
using System.Collections.Generic;
using LorvaTor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class FrameworkRulesTests
    {
        [Fact]
        public void MessageBox_ShowsOnlyActiveButtons_AClosingButtonClosesIt_AnotherOnlyCallsBack()
        {
            using TestGame game = new TestGame();
            game.Run("wait 1");
            int next = 0;
            Managers.Instance.Global.Menu.MenuScreensRefs.MessageBox.Open("Go on?", MessageBox.Builder()
                .SetActiveButtons(eMessageBoxButtons.Ok | eMessageBoxButtons.Next).SetClosingButtons(eMessageBoxButtons.Ok)
                .SetNextButtonCallBack(() => next++));
            string screen = game.Run("wait 0.5", "screen");
            // Only the active buttons are on the screen.
            Assert.Contains("button Next Button", screen);
            Assert.DoesNotContain("button Yes Button", screen);
            // Next runs its callback once and leaves the box open.
            Assert.Contains("screen MessageBox", game.Run("tap Next Button", "wait 0.5", "screen"));
            Assert.Equal(1, next);
            // Ok closes it.
            Assert.DoesNotContain("screen MessageBox", game.Run("tap Ok Button", "wait 0.5", "screen"));
        }

        [Fact]
        public void MessageBox_AMessageOpenedWhileOneIsShown_IsShownWhenThatOneCloses()
        {
            using TestGame game = new TestGame();
            // The Quit Button opens one message and Escape, pressed while that message is shown,
            // opens another.
            game.Run("wait 1", "tap Quit Button", "wait 0.5", "key Escape", "wait 0.5");
            // After the first message gets No, the box still shows the quit question with its No
            // button.
            string screen = game.Run("tap No Button", "wait 1", "screen");
            Assert.Contains("text Message Text: Do you want to quit?", screen);
            Assert.Contains("button No Button", screen);
            // The second No leaves no box on the screen.
            Assert.DoesNotContain("screen MessageBox", game.Run("tap No Button", "wait 1", "screen"));
        }

        [Fact]
        public void SceneUnload_ReportsTheUnloadedScene_AlsoWhenItWaitsForTheUnload()
        {
            using TestGame game = new TestGame();
            game.Run("wait 1");
            SceneListener listener = new GameObject("Scene listener").AddComponent<SceneListener>();
            // The listener is kept out of the scene unloads so it is still there when Game
            // unloads; the 0.1 s wait lets it attach before the call.
            UnityEngine.Object.DontDestroyOnLoad(listener.gameObject);
            game.Run("wait 0.1");
            // UnLoadScene is not public, so reflection calls it on the scene manager for "Game"
            // with its flag set to true.
            typeof(GameSceneManagerBase).GetMethod("UnLoadScene", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Managers.Instance.Global.Scene, new object[] { "Game", true, null });
            game.Run("wait 0.2");
            // The unload is reported once, under the name of the unloaded scene.
            Assert.Equal(new[] { "Game" }, listener.Unloaded);
        }

        public class SceneListener : LifeCycleAttacher, ISceneEvents
        {
            /// <summary>
            /// Names are recorded in the order the unloads are reported.
            /// </summary>
            public List<string> Unloaded = new List<string>();
            public void OnScene_Loaded(Scene i_Scene, LoadSceneMode i_Mode) { }
            public void OnScene_UnLoaded(Scene i_Scene) { Unloaded.Add(i_Scene.name); }
        }

        [Fact]
        public void MessageBox_TakesItsSizeAndModalBackgroundFromTheConfig()
        {
            using TestGame game = new TestGame();
            game.Run("wait 1");
            MessageBox box = Managers.Instance.Global.Menu.MenuScreensRefs.MessageBox;
            box.Open("Small", MessageBox.Builder().SetSize(0.5f).SetBgModalActive(false));
            game.Run("wait 0.5");
            // The configured size of 0.5 shows as the screen's x scale, and with the modal flag
            // off the background image is disabled.
            Assert.Equal(0.5f, box.Screen.localScale.x, 3);
            Assert.False(box.Background.enabled);
            game.Run("tap Ok Button", "wait 0.5");
            // Opened without a builder, the box is back to full size with the background on, so
            // the earlier settings do not carry over.
            box.Open("Full");
            game.Run("wait 0.5");
            Assert.Equal(1f, box.Screen.localScale.x, 3);
            Assert.True(box.Background.enabled);
        }

        [Fact]
        public void Storage_EachAssignmentRaisesValueChangedThenSaved_AndWritesTheFile()
        {
            using TestGame game = new TestGame();
            StorageListener listener = new GameObject("Storage listener").AddComponent<StorageListener>();
            game.Run("wait 1", "tap Settings Button", "wait 0.5");
            // Events from loading and from opening the settings screen are dropped so only the
            // toggle's events are compared.
            listener.Events.Clear();
            game.Run("tap SFX Button Toggle");
            // One toggle raises ValueChanged and then Saved, in that order.
            Assert.Equal(new[] { "ValueChanged", "Saved" }, listener.Events);
            // The saved value is in StorageData.json in the game's data directory.
            Assert.Contains("\"IsSFXMuted\": true", System.IO.File.ReadAllText(System.IO.Path.Combine(game.DataDirectory, "StorageData.json")));
            // Assigning true to a value that is already true still raises both events again.
            Managers.Instance.Global.Storage.StorageData.IsSFXMuted = true;
            Assert.Equal(new[] { "ValueChanged", "Saved", "ValueChanged", "Saved" }, listener.Events);
        }

        public class StorageListener : LifeCycleAttacher, IStorageEvents
        {
            /// <summary>
            /// Events are recorded in arrival order; Loaded is recorded as well, though these tests
            /// clear or never expect it.
            /// </summary>
            public List<string> Events = new List<string>();
            public void OnStorage_DataSaved() { Events.Add("Saved"); }
            public void OnStorage_DataLoaded(StorageData i_StorageData) { Events.Add("Loaded"); }
            public void OnStorage_DataValueChanged(StorageData i_StorageData) { Events.Add("ValueChanged"); }
        }
    }
}
