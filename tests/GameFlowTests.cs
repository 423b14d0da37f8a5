// Death and continue, game over, level complete, pause, bullets, upgrades, audio and the
// framework's two continue screens, through the start program's scenes with the
// commands a player types; then the rules they rest on (continue and revive, attempts and the
// interstitial counter, level advance saved, upgrade costs).
using System.Linq;
using LorvaTor;
using UnityEngine;
using Xunit;
using static Tests.CombatTests;

namespace Tests
{
    /// <summary>
    /// WaitUntil, Living, Fight and Hero come from CombatTests through the using static directive.
    /// Every test starts a new game, so no state is carried from one test to the next.
    /// </summary>
    public class GameFlowTests
    {
        /// <summary>
        /// This remote settings JSON, passed to TestGame, turns on videos and interstitials.
        /// Without it no video can play, so no continue is offered.
        /// </summary>
        const string VideosOn = "{\"IsVideosEnabled\": true, \"IsInterstitialEnabled\": true}";

        static eGameState State { get { return Managers.Instance.Global.Game.GameState; } }
        static StorageData Storage { get { return Managers.Instance.Global.Storage.StorageData; } }
        /// <summary>
        /// Headshots act as the upgrade currency; the tests write headshotTotalCount directly to
        /// set a balance.
        /// </summary>
        static StatisticManager.HeadshotData Headshots { get { return StatisticManager.getInstance().headshotData; } }
        /// <summary>
        /// This is the live bullet count of the weapon manager, read again on every access.
        /// </summary>
        static int Bullets { get { return WeaponManager.getInstance().bulletData.bulletCount; } }

        /// <summary>
        /// Started waits 1 s for the welcome screen and taps Start. The caller owns the returned
        /// game and disposes of it with using.
        /// </summary>
        static TestGame Started(string remote = null)
        {
            TestGame game = new TestGame(remote);
            game.Run("wait 1", "tap Start Button");
            return game;
        }

        static void WaitForDeath(TestGame game)
        {
            // Death shows up either as a continue canvas or as the game-over flag; whichever comes
            // first ends the wait, with a limit of 30 s.
            WaitUntil(game, () => Object.FindObjectOfType<CanvasContinue>() != null || MKGameDataManager.getInstance().isGameOver(), 30f);
        }

        [Fact]
        public void Death_ContinueCountsDownInUnscaledTime_VideoRevives_SecondDeathEndsTheGame()
        {
            using TestGame game = Started(VideosOn);
            WaitForDeath(game);
            // The continue offer stops game time.
            Assert.Equal(0f, Time.timeScale);
            // Even with timeScale at 0, the countdown has moved to 4 after one second, so it runs
            // on unscaled time.
            Assert.Contains("text Time Text: 4", game.Run("wait 1", "screen"));
            string revived = game.Run("tap Continue Button", "wait 0.5", "screen");
            Assert.Contains("[HeyZap] rewarded video completed", revived);
            // The continue is logged only after the rewarded video has completed.
            Assert.Contains("ContinueGame-RewardCompleted", revived);
            Assert.DoesNotContain("Continue?", revived);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(eGameState.Playing, State);

            WaitForDeath(game);
            // After the one continue has been used, a second death brings no continue canvas and
            // goes straight to the Game over title.
            Assert.Null(Object.FindObjectOfType<CanvasContinue>());
            Assert.Contains("text Title: Game over", game.Run("wait 0.1", "screen"));
            Assert.Equal(eGameState.GameOver, State);
        }

        [Fact]
        public void DeathWithNoVideo_GameOverSoundCanvasAndAttempts_PlayAgainReloadsAndStarts()
        {
            using TestGame game = Started();
            WaitForDeath(game);
            // No video can play with the default flags: no continue offer, the game goes on to its end.
            Assert.Null(Object.FindObjectOfType<CanvasContinue>());
            string over = game.Run("wait 0.1", "screen");
            Assert.Contains("sound gameOver01 playing", over);
            // game.Output holds everything written so far, so the game-over event logged earlier
            // is still found in it.
            Assert.Contains("GameOver:CurrentLevel: 1", game.Output);
            Assert.Contains("button Play Again Button", game.Run("wait 0.1", "screen"));
            // The attempt is counted once in game data and once in storage, and both counts read
            // 1.
            Assert.Equal(1, MKGameDataManager.getInstance().totalGameAttempts);
            Assert.Equal(1, Storage.TotalSessionAttempts);
            Assert.Equal(eGameState.GameOver, State);

            // The hero is held so that the reload started by Play Again can be shown to destroy
            // it.
            GameObject hero = Object.FindObjectOfType<MrPlayer>().gameObject;
            Assert.Contains("screen Screen_Welcome", game.Run("tap Play Again Button", "wait 1", "screen"));
            Assert.True(hero == null);
            game.Run("tap Start Button");
            Assert.Equal(eGameState.Playing, State);
            Assert.NotNull(Object.FindObjectOfType<CanvasGameMenu>());
            // The new game must work again: the hero has to reach floor 1 within 5 s.
            WaitUntil(game, () => Hero.activeFloor.floorId == 1, 5f);
        }

        [Fact]
        public void LevelComplete_NextLevelIsSaved_WithBestScoreAndHeadshots()
        {
            using TestGame game = Started();
            // Each floor is fought with head shots. For floors 1 and 2, the fight ends only when
            // the hero has moved up a floor; on floor 3 it ends as soon as the floor is clear.
            for (int floor = 1; floor <= 3; floor++)
            {
                WaitUntil(game, () => Hero.activeFloor.floorId == floor && Living().Length > 0, 15f);
                game.Run("wait 0.3");
                Fight(game, () => Living().Length == 0 && (floor == 3 || Hero.activeFloor.floorId == floor + 1), 30f, head: true);
            }
            string won = game.Run("wait 1", "screen");
            Assert.True(won.Contains("text Title: Level complete"), won);
            Assert.Contains("GameWon:", game.Output);
            Assert.DoesNotContain("GameOver:", game.Output);
            // Best score, headshots and kills are read before Restart so that they can be compared
            // in the restarted program.
            int best = MKScoreManager.getInstance().bestScore, headshots = Headshots.headshotTotalCount, kills = EnemyManager.getInstance().totalEnemyKilled;
            Assert.True(best > 0 && headshots > 0);
            game.Run("tap Next Level Button", "wait 1");
            // Next Level saves level id 1, and the restart below must still report it.
            Assert.Equal(1, LevelManager.getInstance().levelId);

            using TestGame second = game.Restart();
            // The restarted program starts with a score of 0 but keeps the best score and the kill
            // count.
            Assert.Contains("score 0, best " + best + ", kills " + kills, second.Run("wait 1", "screen"));
            Assert.Equal(1, LevelManager.getInstance().levelId);
            Assert.Equal(headshots, Headshots.headshotTotalCount);
        }

        [Fact]
        public void PauseButtonHaltsAndResumes()
        {
            using TestGame game = Started();
            Assert.Contains("text Title: Pause", game.Run("tap Pause Button", "wait 0.5", "screen"));
            Assert.Equal(0f, Time.timeScale);
            Assert.DoesNotContain("Title: Pause", game.Run("tap Resume Button", "wait 0.1", "screen"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void Continue1ShowsTheScore_VideoContinues_Continue2ClosingEndsTheGame()
        {
            using TestGame game = Started(VideosOn);
            // ContinueScreenName selects which continue screen the pre-over event opens.
            Managers.Instance.Global.Menu.ContinueScreenName = "Screen_Continue1";
            // Adding 7 points with no earlier best makes both the score and the high score show 7.
            MKScoreManager.getInstance().addScore(7);
            string shown = game.Run("wait 3", "tap OnGame_OnGamePreOver", "wait 0.5", "screen");
            Assert.Contains("screen Screen_Continue1", shown);
            Assert.Contains("text Score Text: 7", shown);
            Assert.Contains("text HighScore Text: 7", shown);
            // The Video button continues the game and closes Continue1.
            Assert.DoesNotContain("screen Screen_Continue1", game.Run("tap Video Button", "wait 1", "screen"));
            Assert.Equal(eGameState.Playing, State);

            Managers.Instance.Global.Menu.ContinueScreenName = "Screen_Continue2";
            // On Continue2, Close ends the game, which sets both the framework state and the
            // game's own flag.
            game.Run("tap OnGame_OnGamePreOver", "wait 0.5", "tap Close Button", "wait 0.5");
            Assert.Equal(eGameState.GameOver, State);
            Assert.True(MKGameDataManager.getInstance().isGameOver());
            Assert.Contains("text Title: Game over", game.Run("screen"));
        }

        [Fact]
        public void AddBullets_ByVideo_ByHeadshots_AndByAmmoOnTheStairs()
        {
            using TestGame game = Started(VideosOn);
            int before = Bullets;
            string video = game.Run("tap Add Bullets Button", "wait 0.5");
            // One rewarded video adds 20 bullets.
            Assert.Equal(before + 20, Bullets);
            // The reward line must come after the video-completed line, so the bullets are given
            // only after the video.
            Assert.True(video.IndexOf("rewarded video completed") < video.IndexOf("AddBullets-RewardCompleted"));

            // Starting from 12 headshots, the button spends 10 for 20 bullets: 12 - 10 leaves 2,
            // and the button turns disabled.
            Headshots.headshotTotalCount = 12;
            game.Run("wait 0.1", "tap Headshot Bullets Button", "wait 0.1");
            Assert.Equal(before + 40, Bullets);
            Assert.Equal(2, Headshots.headshotTotalCount);
            Assert.Contains("button Headshot Bullets Button (disabled)", game.Run("screen"));

            GameObject ammo = Object.FindObjectsOfType<AmmoPickUp>().First().gameObject;
            // Moving the first ammo pick-up onto the hero collects it, which destroys the object
            // and adds between 5 and 10 bullets.
            ammo.transform.position = Hero.transform.position;
            game.Run("wait 0.1");
            Assert.True(ammo == null);
            Assert.InRange(Bullets - before - 40, 5, 10);
        }

        [Fact]
        public void UpgradeWindow_BuysMagazineAndNextWeaponWithHeadshots_Saved()
        {
            using TestGame game = Started();
            Headshots.headshotTotalCount = 60;
            string window = game.Run("tap Upgrade Button", "wait 0.1", "screen");
            Assert.Contains("UpgradeMenuShown", window);
            // With 60 headshots, the magazine upgrade costs 5 and the next rifle level costs 15.
            Assert.Contains("text Magazine Text: Pistol magazine 7, next 5 headshots", window);
            Assert.Contains("text Weapon Text: Rifle 0/2, next 15 headshots", window);
            // One magazine buy and two weapon buys spend 5 + 15 + 30 = 50, leaving 10 of the 60
            // headshots; the magazine goes from 7 to 8 and the rifle reaches 2/2.
            string bought = game.Run("tap Magazine Upgrade Button", "tap Weapon Upgrade Button", "tap Weapon Upgrade Button", "screen");
            Assert.Contains("MagazineUpgrade:Name: Pistol Cost: 5 Level: 1", bought);
            Assert.Contains("WeaponUpgrade:Name: Rifle Cost: 30 Level: 2", bought);
            Assert.Contains("text Magazine Text: Pistol magazine 8, next 10 headshots", bought);
            Assert.Contains("text Weapon Text: all weapons open", bought);
            Assert.Equal(10, Headshots.headshotTotalCount);
            Assert.Equal(8, WeaponSettingManager.getInstance().getGunParamsActive().MagazineCapacity);
            Assert.DoesNotContain("Magazine Text", game.Run("tap Upgrade Close Button", "wait 0.1", "screen"));

            using TestGame second = game.Restart();
            second.Run("wait 1");
            // Three opened weapons and a magazine of 8 after Restart show that both purchases were
            // saved.
            Assert.Equal(3, WeaponSettingManager.getInstance().weaponUpgradeSettings.getOpenedWeaponDatas().Count);
            Assert.Equal(8, WeaponSettingManager.getInstance().getGunParamsActive().MagazineCapacity);
        }

        [Fact]
        public void AudioButtonsMute_LanguageButtonSwitchesTexts_BothSaved()
        {
            using TestGame game = Started();
            // The music mute button is reached through the pause screen.
            string muted = game.Run("tap Pause Button", "wait 0.1", "tap Music Mute Button", "screen");
            Assert.DoesNotContain("sound music01 playing", muted);
            Assert.True(MKAudioManager.getInstance().muteMusic);
            // The Audio button mutes the other sounds separately from music.
            Assert.Contains("text Audio Text: audio off", game.Run("tap Audio Button", "screen"));
            Assert.True(MKAudioManager.getInstance().muteSound);
            // The Language button switches the texts to Russian, so the pause title becomes
            // "Пауза".
            Assert.Contains("text Title: Пауза", game.Run("tap Language Button", "screen"));

            using TestGame second = game.Restart();
            second.Run("wait 1");
            Assert.True(MKAudioManager.getInstance().muteMusic && MKAudioManager.getInstance().muteSound);
            // After Restart both mutes and the language are still set; a second tap on Language
            // switches back to English.
            Assert.Contains("text Title: Пауза", second.Run("tap Start Button", "tap Pause Button", "wait 0.1", "screen"));
            Assert.Contains("text Title: Pause", second.Run("tap Language Button", "screen"));
        }

        // *** rules

        [Fact]
        public void TheGamesReviveAndGameOver_ReachTheFramework_WhoseGameOverEndsTheGameOnce()
        {
            using TestGame game = Started();
            // A revive after pre-over returns the game to Playing and counts one continue. The two
            // game-over calls that follow still count only one attempt.
            Managers.Instance.Global.Game.OnGame_OnGamePreOver();
            MrPlayerStateManager.getInstance().revived();
            Assert.Equal(eGameState.Playing, State);
            Assert.Equal(1, Managers.Instance.Global.Game.CurrContinuesAmount);
            Managers.Instance.Global.Game.OnGame_OnGameOver();
            Managers.Instance.Global.Game.OnGame_OnGameOver();
            Assert.True(MKGameDataManager.getInstance().isGameOver());
            Assert.Equal(1, Storage.TotalSessionAttempts);
            Assert.Equal(1, MKGameDataManager.getInstance().totalGameAttempts);
        }

        [Fact]
        public void GameOvers_CountAttemptsOnce_AndEveryThirdShowsAnInterstitial()
        {
            using TestGame game = Started(VideosOn);
            for (int i = 1; i <= 3; i++)
            {
                // The output written before each round is cut off, so only this round's lines are
                // searched.
                int start = game.Output.Length;
                MKGameDataManager.getInstance().setGameOver(false);
                string output = game.Output.Substring(start);
                Assert.Equal(i, MKGameDataManager.getInstance().totalGameAttempts);
                Assert.Equal(i, Storage.TotalSessionAttempts);
                // The interstitial appears only on the third game over; resetting the game data
                // and starting again lets the next game over count.
                Assert.Equal(i == 3, output.Contains("[HeyZap] interstitial shown"));
                MKGameDataManager.getInstance().reset();
                Managers.Instance.Global.Game.OnGame_Start();
            }
            // After three game overs, exactly one interstitial has been shown.
            Assert.Equal(1, AdsManager.getInstance().totalInterstitialShown);
        }

        [Fact]
        public void UpgradeCosts_GrowByTheMultiplier_AndStopAtTheLastLevel()
        {
            using TestGame game = Started();
            // weaponDatas[2] is taken as the rifle, whose level costs are 15 and then 30.
            FirearmSetting rifle = WeaponSettingManager.getInstance().weaponUpgradeSettings.weaponDatas[2].firearmSetting;
            Assert.Equal(new[] { 15, 30 }, new[] { rifle.upgradeLevelData.getCost(1), rifle.upgradeLevelData.getCost(2) });
            // 14 headshots are one short of the first cost of 15, so the tap changes neither the
            // level nor the balance.
            Headshots.headshotTotalCount = 14;
            game.Run("tap Upgrade Button", "wait 0.1", "tap Weapon Upgrade Button");
            Assert.Equal(0, rifle.upgradeLevelData.level);
            Assert.Equal(14, Headshots.headshotTotalCount);
            FirearmSetting.MagazineData magazine = WeaponSettingManager.getInstance().getWeaponDataActive().firearmSetting.magazineData;
            // With the magazine already at its maximum level, a tap leaves both the level and the
            // headshots as they were.
            magazine.level = magazine.levelMax;
            game.Run("tap Magazine Upgrade Button");
            Assert.Equal(magazine.levelMax, magazine.level);
            Assert.Equal(14, Headshots.headshotTotalCount);
        }
    }
}
