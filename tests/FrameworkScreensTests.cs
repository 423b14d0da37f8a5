// The framework's screens and services, through the start program's own scenes,
// driven with the commands a player types.
using System;
using System.IO;
using System.Linq;
using LorvaTor;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds its own TestGame in a using block and drives it with typed commands such as
    /// "wait", "tap", "key" and "screen". The assertions then read the text that Run returns, or
    /// the state held by the Managers singleton.
    /// </summary>
    public class FrameworkScreensTests
    {
        /// <summary>
        /// This is read through Managers.Instance on every access, so an assertion made after a
        /// restart or a scene reload sees the current game rather than one captured earlier.
        /// </summary>
        static eGameState State { get { return Managers.Instance.Global.Game.GameState; } }
        /// <summary>
        /// Stored flags are also read live, which lets StorageSurvivesARestartOfTheProgram see the
        /// restarted program's storage through the same property.
        /// </summary>
        static StorageData Storage { get { return Managers.Instance.Global.Storage.StorageData; } }

        [Fact]
        public void Welcome_StartsTheGame_OpensSettings_AndAsksBeforeQuitting()
        {
            using TestGame game = new TestGame();
            // "wait 1" gives the welcome screen time to open before "screen" lists the open
            // screens.
            Assert.Contains("screen Screen_Welcome", game.Run("wait 1", "screen"));
            game.Run("tap Settings Button", "wait 0.5");
            Assert.True(Managers.Instance.Global.Menu.GetMenuScreen("Screen_Settings").IsOpen);
            // The quit dialog is recognised by its message text in the screen dump, not by a
            // screen name.
            Assert.Contains("text Message Text: Do you want to quit?", game.Run("tap Quit Button", "wait 0.5", "screen"));
            // After No, the MessageBox must be gone so that the Start button below it can be
            // tapped.
            Assert.DoesNotContain("screen MessageBox", game.Run("tap No Button", "wait 0.5", "screen"));
            string started = game.Run("tap Start Button", "wait 0.5", "screen");
            // Tapping Start alone moves the game to Playing; the dump taken in the same Run shows
            // that the welcome screen closed and the hero is present.
            Assert.Equal(eGameState.Playing, State);
            Assert.DoesNotContain("screen Screen_Welcome", started);
            Assert.Contains("player Hero", started);
            using TestGame again = new TestGame();
            // A second program answers Yes on the same dialog; the "[Application.Quit]" marker in
            // its output is the only evidence of quitting that the test checks.
            Assert.Contains("[Application.Quit]", again.Run("wait 1", "tap Quit Button", "wait 0.5", "tap Yes Button"));
        }

        [Fact]
        public void SettingsToggles_FlipStoredFlags_AndTheIconsFollow()
        {
            using TestGame game = new TestGame();
            // Each toggle flips one stored flag, so the checks read inverted: music and SFX become
            // muted (true), while vibration-on becomes false.
            string screen = game.Run("wait 1", "tap Settings Button", "wait 0.5", "tap Music Button Toggle", "tap SFX Button Toggle", "tap Vibration Button Toggle", "screen");
            Assert.True(Storage.IsMusicMuted);
            Assert.True(Storage.IsSFXMuted);
            Assert.False(Storage.IsVibrationOn);
            Assert.Contains("toggle Music Button Toggle: off", screen);
            Assert.Contains("toggle Vibration Button Toggle: off", screen);
            // A second tap on the same toggle flips both the flag and the icon back, which shows
            // that the icon follows the stored value.
            Assert.Contains("toggle Music Button Toggle: on", game.Run("tap Music Button Toggle", "screen"));
        }

        [Fact]
        public void About_WebsiteAndStoreButtonsOpenTheirLinks()
        {
            using TestGame game = new TestGame();
            // Both taps run in one Run call, so the returned text holds both OpenURL lines that
            // the assertions search for.
            string output = game.Run("wait 1", "tap Settings Button", "wait 0.5", "tap About Button", "wait 0.5", "tap Website", "tap Store");
            Assert.Contains("[Application.OpenURL] https://example.com/", output);
            Assert.Contains("[Application.OpenURL] https://play.google.com/store/apps/details?id=com.example.other", output);
        }

        [Fact]
        public void Pause_SoundStarAndClose_ThenRestartReloadsTheMainScene()
        {
            using TestGame game = new TestGame();
            // A pause event on the welcome screen does not halt the game that starts next.
            game.Run("wait 1", "tap OnGame_Pause", "tap Start Button");
            // Time scale is still 1 after Start, so the pause sent on the welcome screen left no
            // effect.
            Assert.Equal(1f, Time.timeScale);
            // A pause during play sets Paused and stops time by setting timeScale to 0.
            game.Run("tap OnGame_Pause", "wait 0.5");
            Assert.Equal(eGameState.Paused, State);
            Assert.Equal(0f, Time.timeScale);
            // On the pause screen the Sound button mutes music: its icon reads off and
            // IsMusicMuted turns true.
            Assert.Contains("toggle Sound Button: off", game.Run("tap Sound Button", "screen"));
            Assert.True(Storage.IsMusicMuted);
            // The Star button opens this game's store page and also writes an impression line, and
            // both are checked in its output.
            string star = game.Run("tap Star Button");
            Assert.Contains("[Application.OpenURL] https://play.google.com/store/apps/details?id=com.example.game", star);
            Assert.Contains("Impression:OpenUrl:Game", star);
            // Close undoes the pause completely, restoring both the Playing state and a time scale
            // of 1.
            game.Run("tap Close Button", "wait 0.5");
            Assert.Equal(eGameState.Playing, State);
            Assert.Equal(1f, Time.timeScale);
            // The hero is held before the restart so that its destruction can be shown afterwards.
            GameObject hero = UnityEngine.Object.FindObjectOfType<MrPlayer>().gameObject;
            string restarted = game.Run("tap OnGame_Pause", "wait 0.5", "tap Restart Button", "wait 1", "screen");
            Assert.Equal(eGameState.Idle, State);
            Assert.Contains("screen Screen_Welcome", restarted);
            // Unity's overloaded == makes a destroyed object compare equal to null, which
            // Assert.Null would not detect; a new MrPlayer must exist after the reload.
            Assert.True(hero == null);
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<MrPlayer>());
        }

        [Fact]
        public void Continue2_VideoContinues_RunningOutEndsTheGame()
        {
            using TestGame game = new TestGame("{\"IsVideosEnabled\": true}");
            // OnGame_OnGamePreOver is sent from the debug button to open the continue screen
            // without having to die.
            game.Run("wait 4", "tap Start Button", "tap OnGame_OnGamePreOver", "wait 0.5");
            // The rewarded video's completion continues the game, putting the state back to
            // Playing.
            Assert.Contains("rewarded video completed", game.Run("tap Ads Video Button", "wait 1"));
            Assert.Equal(eGameState.Playing, State);
            // With no tap, the state is still GamePreOver after 3 s and GameOver after 3 s more,
            // so the bar runs out somewhere between 3 and 6 s.
            game.Run("tap OnGame_OnGamePreOver", "wait 3");
            Assert.Equal(eGameState.GamePreOver, State);
            game.Run("wait 3");
            Assert.Equal(eGameState.GameOver, State);
            // The next game's screen is set up afresh, and closing it stops its bar: the game after it,
            // whose screen is still open when that bar would have run out, is continued by a watched video.
            game.Run("wait 3", "tap Play Again Button", "wait 1", "tap Start Button", "tap OnGame_OnGamePreOver", "wait 0.5", "tap Close Button", "wait 0.5");
            // Closing the continue screen ends the game at once, without waiting for the bar.
            Assert.Equal(eGameState.GameOver, State);
            game.Run("tap Play Again Button", "wait 1", "tap Start Button", "tap OnGame_OnGamePreOver", "wait 3.5", "tap Ads Video Button", "wait 1");
            // Playing here shows that the video was still accepted after the screen had been open
            // for 3.5 s.
            Assert.Equal(eGameState.Playing, State);
        }

        [Fact]
        public void EscapeOpensTheQuitDialog_NoResumes_YesQuits()
        {
            using TestGame game = new TestGame();
            game.Run("wait 1", "tap Start Button");
            // Living enemies must exist before the freeze; otherwise the position comparison below
            // would compare two empty arrays.
            CombatTests.WaitUntil(game, () => CombatTests.Living().Length > 0, 10f);
            game.Run("key Escape", "wait 0.5");
            Assert.Equal(eGameState.QuitMenuOpened, State);
            // Positions are taken once the quit menu is open; after 2 s with timeScale 0 they must
            // be identical, so nothing moved.
            Vector3[] enemies = CombatTests.Living().Select(e => e.transform.position).ToArray();
            game.Run("wait 2");
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(enemies, CombatTests.Living().Select(e => e.transform.position).ToArray());
            game.Run("tap No Button", "wait 0.5");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(eGameState.Playing, State);
            // A second Escape opens the same dialog again, and this time Yes quits.
            Assert.Contains("[Application.Quit]", game.Run("key Escape", "wait 0.5", "tap Yes Button"));
        }

        [Fact]
        public void StorageSurvivesARestartOfTheProgram()
        {
            using TestGame game = new TestGame();
            // Music is muted in the first program before Restart, which hands back a new TestGame
            // over the same storage.
            game.Run("wait 1", "tap Settings Button", "wait 0.5", "tap Music Button Toggle");
            using TestGame again = game.Restart();
            Assert.True(Storage.IsMusicMuted);
            // The settings screen of the restarted program shows the music toggle off, so both the
            // flag and the icon came back.
            Assert.Contains("toggle Music Button Toggle: off", again.Run("wait 1", "tap Settings Button", "wait 0.5", "screen"));
        }

        [Fact]
        public void FiveTapsOnTheTrigger_ShowTheAdsDebugButtons_WhichCallTheAdsManager()
        {
            using TestGame game = new TestGame("{\"IsAdsDebugEnabled\": true, \"IsInterstitialEnabled\": true, \"IsVideosEnabled\": true}");
            game.Run("wait 4");
            // Four taps on the trigger are not enough: the debug buttons stay hidden until the
            // fifth tap.
            for (int i = 0; i < 4; i++) { game.Run("tap Ads Debug Trigger"); }
            Assert.DoesNotContain("button ShowInterstitial", game.Run("screen"));
            Assert.Contains("ShowingAdsDebugButtons", game.Run("tap Ads Debug Trigger"));
            Assert.Contains("button ShowInterstitial", game.Run("screen"));
            // With interstitials enabled by the remote JSON, the interstitial is shown through
            // HeyZap.
            Assert.Contains("[HeyZap] interstitial shown", game.Run("tap ShowInterstitial"));
            try
            {
                // GAME_NO_FILL lists the networks that answer with no fill. With HeyZap listed,
                // the reward video finishes on UnityAds; with both listed, the output reports
                // NoFill. The finally block clears the variable so that later tests are not
                // affected.
                Environment.SetEnvironmentVariable("GAME_NO_FILL", "HeyZap");
                Assert.Contains("[UnityAds] video finished", game.Run("tap ShowRewardVideo", "wait 0.1"));
                Environment.SetEnvironmentVariable("GAME_NO_FILL", "HeyZap,UnityAds");
                Assert.Contains("HeyZap + UnityAds RewardVideo NoFill", game.Run("tap ShowRewardVideo", "wait 0.1"));
            }
            finally { Environment.SetEnvironmentVariable("GAME_NO_FILL", null); }
        }

        [Fact]
        public void PurchaseIsDeclined_ThroughTheIAPEvents_RestoreRestoresNothing()
        {
            using TestGame game = new TestGame();
            // The listener is a new GameObject component implementing IIAPEvents, and its Last
            // field records which IAP event arrived.
            IapListener listener = new GameObject("IAP listener").AddComponent<IapListener>();
            Assert.Contains("\"remove_ads\" failed: PaymentDeclined", game.Run("wait 1", "tap Remove Ads Button", "wait 0.1"));
            Assert.Equal("PurchaseFailed PaymentDeclined", listener.Last);
            // Last is cleared first, so a null after the restore shows that no IAP event fired for
            // it.
            listener.Last = null;
            Assert.Contains("nothing restored", game.Run("tap Settings Button", "wait 0.5", "tap Restore Button", "wait 0.1"));
            Assert.Null(listener.Last);
        }

        [Fact]
        public void Gift_ReadyShowsClaim_ClaimingSchedulesTheNotification_AndRestartsTheTimer()
        {
            using TestGame game = new TestGame();
            Assert.Contains("text Gift Text: CLAIM!", game.Run("wait 1", "screen"));
            string claimed = game.Run("tap Start Button", "tap Gift Button", "wait 0.1", "screen");
            // Claiming the gift schedules a notification, and the scheduling line appears in the
            // output.
            Assert.Contains("[Notifications] #1 scheduled in 3615 s", claimed);
            // The gift text is matched only up to "59:5", so the exact seconds shown do not
            // matter.
            Assert.Contains("text Gift Text: 59:5", claimed);
            // Once the gift is claimed, its glow renderer is switched off.
            Assert.False(UnityEngine.Object.FindObjectOfType<Gift>().Glow.enabled);
        }

        [Fact]
        public void GesturesOnAnInputObject_ReachTheMouseListeners()
        {
            using TestGame game = new TestGame();
            game.Run("wait 1");
            // One tap followed by a 0.5 s wait is reported as a Click.
            Assert.Contains("Input Pad: Click", game.Run("tap Input Pad", "wait 0.5"));
            // Two taps in one Run, with no wait between them, become a DoubleClick.
            Assert.Contains("Input Pad: DoubleClick", game.Run("tap Input Pad", "tap Input Pad", "wait 0.5"));
            // A second tap held briefly still ends a double click within the window.
            Assert.Contains("Input Pad: DoubleClick", game.Run("tap Input Pad", "down Input Pad", "wait 0.15", "up Input Pad", "wait 0.5"));
            // Holding the pad down for 1 s without moving is reported as a Press.
            Assert.Contains("Input Pad: Press", game.Run("down Input Pad", "wait 1", "up Input Pad"));
            // A quick tap after a long still hold is a click again.
            Assert.Contains("Input Pad: Click", game.Run("wait 0.5", "down Input Pad", "up Input Pad", "wait 0.5"));
            // Moving the pointer to (100, 50) while held down gives a Drag, whose vector is
            // printed to two decimals.
            Assert.Contains("Input Pad: Drag (100.00, 50.00)", game.Run("down Input Pad", "pointer 100 50", "wait 0.2", "up Input Pad"));
        }

        [Fact]
        public void DebugEventButtons_CallTheEventTheyAreNamedBy()
        {
            using TestGame game = new TestGame();
            // The debug buttons are named after the framework events they send: OnGame_Start
            // reaches Playing and OnGame_Reset returns to Idle.
            game.Run("wait 1", "tap OnGame_Start");
            Assert.Equal(eGameState.Playing, State);
            game.Run("tap OnGame_Reset");
            Assert.Equal(eGameState.Idle, State);
            // OnCoreLoop_Awake is only checked through the marker it writes to the output.
            Assert.Contains("SSSS", game.Run("tap OnCoreLoop_Awake"));
        }

        [Fact]
        public void EditorButtons_OpenLinks_ReadAndWriteTheManifest_AndSetTheFacebookAppId()
        {
            // The "N" format gives 32 hex digits with no hyphens, so every run gets its own fresh
            // assets folder.
            string assets = Path.Combine(Path.GetTempPath(), "game-assets-" + Guid.NewGuid().ToString("N"));
            string manifest = Path.Combine(assets, "Plugins", "Android", "AndroidManifest.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(manifest));
            // The manifest shipped next to the test binaries is copied, so the editor buttons
            // write only to the temporary copy.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "Assets", "Plugins", "Android", "AndroidManifest.xml"), manifest);
            try
            {
                using TestGame game = new TestGame(null, null, assets);
                Assert.Contains("[Application.OpenURL] https://example.com/sdk/mediation", game.Run("editor AdsMediation.SDKVersions.0.Open"));
                Assert.Contains("remote_settings", game.Run("editor RemoteSettings.RemoteSettingsManager.OpenUnityRemoteSettingsURL"));
                // The SDK key and bundle identifier are set first, and then each is written into
                // the manifest by its own button.
                game.Run("editor AdsMediation.AppLovinSDKKey key-123", "editor AdsMediation.SetAppLovinSDKKeyOnManifest", "editor General.BundleIdentifier com.example.other", "editor General.UpdatePackageInManifest");
                Assert.Contains("android:value=\"key-123\"", File.ReadAllText(manifest));
                Assert.Contains("package=\"com.example.other\"", File.ReadAllText(manifest));
                // The key is overwritten with "x" before the fetch, so reading back key-123 proves
                // that it came from the manifest.
                Assert.Contains("AppLovinSDKKey = key-123", game.Run("editor AdsMediation.AppLovinSDKKey x", "editor AdsMediation.FetchAppLovinSDKKeyFromManifest", "editor AdsMediation.AppLovinSDKKey"));
                // The Facebook app id is copied into FacebookSettings.AppIds as a one-element
                // list.
                Assert.Contains("FacebookSettings.AppIds = [4242]", game.Run("editor General.FacebookAppId 4242", "editor FacebookSettings.AppIds"));
            }
            finally { Directory.Delete(assets, true); }
        }

        /// <summary>
        /// Each event handler overwrites Last with the event's name, adding the failure reason
        /// where there is one; a declined purchase, for example, gives "PurchaseFailed
        /// PaymentDeclined".
        /// </summary>
        public class IapListener : LifeCycleAttacher, IIAPEvents
        {
            /// <summary>
            /// Last is null until the first event arrives, and it keeps only the latest one.
            /// </summary>
            public string Last;
            public void OnIAP_PurchaseComplete(Product i_Product) { Last = "PurchaseComplete"; }
            public void OnIAP_PurchaseRestoreComplete(Product i_Product) { Last = "PurchaseRestoreComplete"; }
            public void OnIAP_PurchaseFailed(Product i_Product, PurchaseFailureReason i_Reason) { Last = "PurchaseFailed " + i_Reason; }
            public void OnIAP_PurchaseRestoreFailed(Product i_Product, PurchaseFailureReason i_Reason) { Last = "PurchaseRestoreFailed " + i_Reason; }
        }
    }
}
