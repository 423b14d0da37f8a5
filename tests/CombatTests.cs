// Firing, the sword, weapons, landmines, rage and the boss, through the start program's scenes
// with the commands a player types; then the rules they rest on (damage and headshots, explosions,
// bullet counting, rage timing, boss size).
using System;
using System.Linq;
using LorvaTor;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds its own TestGame and disposes it through using, so no game outlives its
    /// test; the internal static helpers below are also reachable from other test classes in the
    /// assembly.
    /// </summary>
    public class CombatTests
    {
        /// <summary>
        /// Enemies still in the scene but flagged isDie are dropped, so a dying enemy no longer
        /// counts as living; a new array is built on every call, which is why the loops below call
        /// it again at each step.
        /// </summary>
        internal static EnemyBase[] Living() { return UnityEngine.Object.FindObjectsOfType<EnemyBase>().Where(e => !e.isDie).ToArray(); }

        /// <summary>
        /// MrPlayer.getInstance is called on every access and no reference is kept in a field.
        /// </summary>
        internal static MrPlayer Hero { get { return MrPlayer.getInstance(); } }

        static TestGame Started()
        {
            TestGame game = new TestGame();
            // One second of game time passes before the Start Button is tapped, so every test that
            // uses this helper begins at the moment the level starts.
            game.Run("wait 1", "tap Start Button");
            return game;
        }

        internal static void WaitUntil(TestGame game, Func<bool> condition, float maxSeconds)
        {
            // Time is counted in steps of game time, not wall time: a limit of 10 allows about a
            // hundred "wait 0.1" runs, and the condition is checked before each one.
            for (float t = 0f; t < maxSeconds && !condition(); t += 0.1f) { game.Run("wait 0.1"); }
            // The condition is checked once more after the loop, so one that turns true on the
            // last step still passes; the message carries the limit in seconds.
            Assert.True(condition(), "condition not met within " + maxSeconds + " s");
        }

        /// <summary>The pointer on a point of the world, as a player puts a finger there (the camera is orthographic and upright).</summary>
        static string PointAt(Vector3 world)
        {
            Camera cam = Camera.main;
            Vector3 d = world - cam.transform.position;
            // The half-width of the view is orthographicSize times aspect and the half-height is
            // orthographicSize; the offset is scaled to -1..1, shifted to 0..1 and multiplied by
            // the pixel size, with z ignored and fractions cut off. Example: size 4, aspect 0.5,
            // pixelWidth 1000 and a point 1 unit right of the camera give 1/2 = 0.5, then 1.5 *
            // 0.5 * 1000 = 750.
            return "pointer " + (int)((d.x / (cam.orthographicSize * cam.aspect) + 1f) * 0.5f * cam.pixelWidth) + " " + (int)((d.y / cam.orthographicSize + 1f) * 0.5f * cam.pixelHeight);
        }

        /// <summary>Holds the attack button, aiming at the nearest living enemy's body (or head), until the condition holds.</summary>
        internal static void Fight(TestGame game, Func<bool> until, float maxSeconds, bool head = false, bool trace = false)
        {
            // The button goes down before the condition is first checked, and is pressed down
            // again on each step after the pointer is moved.
            game.Run("down Attack Button");
            for (float t = 0f; t < maxSeconds && !until(); t += 0.1f)
            {
                // The nearest living enemy is chosen again at each step; with none left,
                // FirstOrDefault gives null, the pointer stays where it was and the button stays
                // held.
                EnemyBase target = Living().OrderBy(e => Vector3.Distance(e.transform.position, Hero.transform.position)).FirstOrDefault();
                // For the head, the point is 0.1 above the headshot collider's offset in the
                // enemy's local space, turned into world space by TransformPoint so its scale and
                // flip apply; for the body, it is 0.45 world units above the enemy's position.
                if (target != null) { game.Run(PointAt(head ? target.transform.TransformPoint(target.headshotCollider.offset + Vector2.up * 0.1f) : target.transform.position + new Vector3(0f, 0.45f, 0f))); }
                game.Run("down Attack Button", "wait 0.1");
                // With trace on, roughly every 2 s of game time (every twentieth step) the screen
                // lines about enemies, the title, the player, the score and the bullet count are
                // written to stderr, joined into one line.
                if (trace && (int)(t * 10) % 20 == 0) { Console.Error.WriteLine(string.Join(" | ", game.Run("screen").Split('\n').Where(l => l.StartsWith("enemy") || l.StartsWith("text Title") || l.StartsWith("player") || l.StartsWith("score") || l.Contains("Bullet Count")))); }
            }
            // The button is released even when the limit ran out, and only then is the condition
            // asserted.
            game.Run("up Attack Button");
            Assert.True(until(), "condition not met within " + maxSeconds + " s");
        }

        static bool HeroReady() { return Hero.mhWeaponControls.fixHorizontal == false && Living().Length > 0 && Hero.activeFloor.floorId >= 1; }

        [Fact]
        public void HoldingAttack_FiresBullets_ThatKillEnemies_AndSpendsThem()
        {
            using TestGame game = Started();
            WaitUntil(game, () => Living().Length > 0, 10f);
            // Half a second more before counting, then the count taken here is the number the
            // score, best and kills must all match once every enemy is dead.
            game.Run("wait 0.5");
            int enemies = Living().Length;
            Fight(game, () => Living().Length == 0, 8f);
            // Shots are derived from the 50 bullets the count starts with: 12 shots leave 38,
            // which the label must show as "Bullet Count: 38".
            int shots = 50 - WeaponManager.getInstance().bulletData.bulletCount;
            // At least one shot per enemy killed, and at most 30.
            Assert.InRange(shots, enemies, 30);
            string screen = game.Run("screen");
            Assert.Contains("text Bullet Count: " + (50 - shots), screen);
            Assert.Contains("score " + enemies + ", best " + enemies + ", kills " + enemies, screen);
            Assert.Contains("health 0/1", screen);
        }

        [Fact]
        public void Magazine_ReloadsWhenEmpty_AndFiringStopsAtZeroBullets()
        {
            using TestGame game = Started();
            WaitUntil(game, () => Living().Length > 0, 10f);
            // 41 of the 50 bullets are taken away, leaving 9: seven fill the first magazine, and
            // two remain for after the reload.
            WeaponManager.getInstance().bulletData.addBullet(-41);
            game.Run("pointer 1080 1500", "down Attack Button", "wait 1.9");
            Assert.Contains("hero weapon Pistol (Firearms1H), magazine 0/7", game.Run("screen"));
            game.Run("wait 1");
            string screen = game.Run("wait 1", "screen");
            Assert.Contains("text Bullet Count: 0", screen);
            // Reloaded, and two more shots before the last bullet was gone.
            Assert.Matches("magazine [3-5]/7", screen);
            // The Attack Button is never released here; the shot count must stay the same over
            // another second and the fire input must read as not pressed once the bullets are
            // gone.
            int shot = Hero.mhSprite.character.Firearm.AmmoShooted;
            game.Run("wait 1");
            Assert.Equal(shot, Hero.mhSprite.character.Firearm.AmmoShooted);
            Assert.False(Hero.mhSprite.character.Firearm.Fire.FireButtonPressed);
        }

        [Fact]
        public void SlashButton_SwingsTheSword_ThatKillsNearEnemies_ChargesRefillAfterCooldown()
        {
            using TestGame game = Started();
            // An enemy within 2.2 units sideways and 0.5 units up or down of the hero is waited
            // for, so it is close and on the hero's floor.
            WaitUntil(game, () => Living().Any(e => Mathf.Abs(e.transform.position.x - Hero.transform.position.x) < 2.2f && Mathf.Abs(e.transform.position.y - Hero.transform.position.y) < 0.5f), 15f);
            game.Run("tap Slash Button", "wait 0.4");
            // One of the three charges is spent, and that one swing killed exactly one enemy.
            Assert.Contains("sword charges 2/3", game.Run("screen"));
            Assert.Equal(1, EnemyManager.getInstance().totalEnemyKilled);
            GrayRadialImage gray = UnityEngine.Object.FindObjectOfType<ButtonAttackSlash>().grayRadialImage;
            game.Run("tap Slash Button", "wait 0.4", "tap Slash Button", "wait 0.4");
            Assert.Contains("sword charges 0/3", game.Run("screen"));
            // With every charge spent, the cooldown's radial progress is between 0.5 and 1.
            Assert.InRange(gray.progress, 0.5f, 1f);
            game.Run("tap Slash Button", "wait 0.4");
            // A tap with no charges left spends nothing.
            Assert.Contains("sword charges 0/3", game.Run("screen"));
            game.Run("wait 3");
            Assert.Contains("sword charges 3/3", game.Run("screen"));
            // Three seconds later all three charges are back and the radial image is reset to
            // zero.
            Assert.Equal(0f, gray.progress);
        }

        [Fact]
        public void SwitchAndAim_CycleTheOpenedWeapons_AndSetTheFirearm()
        {
            using TestGame game = Started();
            game.Run("wait 0.5");
            Assets.HeroEditor.Common.CharacterScripts.Character c = Hero.mhSprite.character;
            Assert.Contains("hero weapon Pistol (Firearms1H), magazine 7/7", game.Run("screen"));
            game.Run("tap Switch Gun Button");
            Assert.Contains("hero weapon Shotgun (Firearms2H), magazine 5/5", game.Run("screen"));
            // The firearm renderer shows the very sprite instance that is the first of the active
            // gun's sprites.
            Assert.Same(WeaponSettingManager.getInstance().getGunActive().Sprites[0], c.FirearmsRenderers[0].sprite);
            // The locked rifle is skipped: the aim button cycles back to the pistol.
            game.Run("tap Aim Button");
            Assert.Contains("hero weapon Pistol (Firearms1H)", game.Run("screen"));
            // The pistol is also written to PlayerPrefs as the active firearm.
            Assert.Equal("Pistol", PlayerPrefs.GetString("WeaponSettingManager.activeFirearm", ""));
        }

        [Fact]
        public void Landmine_PlacedOnAChosenStep_EnemySetsItOff_ButtonGreysAndReloads()
        {
            using TestGame game = Started();
            WaitUntil(game, () => Living().Length > 0, 10f);
            Fight(game, () => Living().Length == 0, 10f);
            // After the first floor is cleared, the hero has to reach floor 2 with enemies on it
            // and the landmine ready.
            WaitUntil(game, () => Hero.activeFloor.floorId == 2 && Living().Length > 0 && WeaponManager.getInstance().landmineData.isReady, 20f);
            // Carriage returns are removed so that a line break right after the button's name
            // shows that no "(disabled)" follows it.
            Assert.Contains("button Landmine Button\n", game.Run("screen").Replace("\r", ""));
            Floor floor = Hero.activeFloor;
            Floor above = FloorsManager.getInstance().getNextFloor(floor);
            game.Run("tap Landmine Button");
            Assert.Contains("s to choose", game.Run("screen"));
            LandmineChoose choose = UnityEngine.Object.FindObjectOfType<LandmineChoose>();
            // The chooser moves on its own; the second tap comes only once it is more than 0.5
            // below the next floor up.
            WaitUntil(game, () => choose.transform.position.y < above.transform.position.y - 0.5f, 3f);
            game.Run("tap Landmine Button");
            // The hero covers the protector on its way to the step and back.
            Fight(game, () => UnityEngine.Object.FindObjectOfType<Landmine>() != null, 8f);
            // The button stays disabled while the placed mine exists.
            Assert.Contains("button Landmine Button (disabled)", game.Run("screen"));
            int kills = EnemyManager.getInstance().totalEnemyKilled;
            int bullets = WeaponManager.getInstance().bulletData.bulletCount;
            // Kills and bullets are taken before the mine goes; the mine's removal is waited for,
            // with half a second more after it.
            WaitUntil(game, () => UnityEngine.Object.FindObjectOfType<Landmine>() == null, 20f);
            game.Run("wait 0.5");
            Assert.True(EnemyManager.getInstance().totalEnemyKilled > kills, "the explosion killed");
            // No bullet spent (the ammo on the stairs the hero walks over adds some).
            Assert.True(WeaponManager.getInstance().bulletData.bulletCount >= bullets);
        }

        [Fact]
        public void Headshots_StartRage_WithMusicCameraAndBulletBar_ForItsTime()
        {
            using TestGame game = Started();
            // Shots at enemy heads for up to 40 s, until rage starts.
            Fight(game, () => MrPlayerStateManager.getInstance().isRage, 40f, head: true);
            game.Run("wait 0.6");
            string screen = game.Run("screen");
            // In rage the screen shows a music pitch of 1.20 and a camera size of 6.80.
            Assert.Contains("rage, music pitch 1.20", screen);
            Assert.Contains("size 6.80", screen);
            Assert.True(StatisticManager.getInstance().headshotData.headshotCount >= 3);
            // Six more seconds, 6.6 s after rage began, is past the rage time of just under 6.1 s
            // found in Rage_StartsAtTheHeadshotCount_AndLastsItsTime, so the pitch, the size of
            // 8.00 and the unlimited sign are back to normal.
            game.Run("wait 6");
            screen = game.Run("screen");
            Assert.DoesNotContain("rage", screen);
            Assert.Contains("size 8.00", screen);
            Assert.Contains("unlimited sign hidden", screen);
        }

        [Fact]
        public void SecondLevel_SpecialEnemiesWithHealthBars_ThenTheBossWithItsWaves()
        {
            using TestGame first = new TestGame();
            first.Run("wait 0.5");
            // A player who finished the first level, with bullets bought (both saved).
            LevelManager.getInstance().nextLevel();
            WeaponManager.getInstance().bulletData.addBullet(250);
            using TestGame game = first.Restart();
            game.Run("wait 1", "tap Start Button");
            System.Collections.Generic.HashSet<string> seen = new System.Collections.Generic.HashSet<string>();
            int bars = 0;
            // The condition also does the collecting: at each step it records the names of living
            // enemies and the most health bars seen at once.
            Fight(game, () =>
            {
                foreach (EnemyBase e in Living()) { seen.Add(e.name); }
                bars = Math.Max(bars, UnityEngine.Object.FindObjectsOfType<EnemyHealthBar>().Length);
                return Living().Any(e => e is EnemyBossSimple);
            }, 90f);
            Assert.True(bars > 0, "health bars shown");
            Assert.True(seen.Count >= 3, "kinds seen: " + string.Join(", ", seen));
            // Single also checks that only one living boss exists.
            EnemyBossSimple boss = Living().OfType<EnemyBossSimple>().Single();
            Assert.Contains("enemy Boss(Clone) at", game.Run("screen"));
            Assert.Equal(12, boss.healthStart);
            // A health of 12 makes the boss larger than its prefab's scale of 1.
            Assert.True(boss.transform.localScale.x > 1f);
            int before = EnemyManager.getInstance().totalEnemyKilled;
            Fight(game, () => MKGameDataManager.getInstance().isGameOver(), 90f);
            Assert.True(boss.isDie);
            // Besides the boss, at least one more enemy must have died after it appeared.
            Assert.True(EnemyManager.getInstance().totalEnemyKilled > before + 1, "the boss came with waves");
            Assert.Contains("text Title: Level complete", game.Run("wait 1", "screen"));
        }

        // *** rules

        static T Spawn<T>(TestGame game, GameObject prefab, float x = -40f) where T : EnemyBase
        {
            // Far to the side of the floor, walking slowly.
            T e = UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0f, 0f), Quaternion.identity).GetComponent<T>();
            // Every spawned enemy walks on floor (0, 0).
            e.init(FloorsManager.getInstance().getFloor(0, 0), 0.01f, null);
            // A short step of game time passes before the enemy is handed back.
            game.Run("wait 0.05");
            return e;
        }

        [Fact]
        public void Damage_HeadshotsMultiply_OneShotWeaponsKill_ShieldsTakeHitsFirst()
        {
            using TestGame game = Started();
            Start.GameAssets a = Start.GameAssets.Get();
            enemyWalkHealth e = Spawn<enemyWalkHealth>(game, a.EnemyHealth);
            int start = e.healthNow;
            // The health enemy starts with 2 or 3 health.
            Assert.InRange(start, 2, 3);
            // A body hit returns true and takes exactly 1.
            Assert.True(e.hit(1, false, e.GetComponent<BoxCollider2D>(), EnemyBase.HitType.BULLET, Vector2.right));
            Assert.Equal(start - 1, e.healthNow);
            // The same 1 damage on the headshot collider kills it, whether 1 or 2 health was left.
            e.hit(1, false, e.headshotCollider, EnemyBase.HitType.BULLET, Vector2.right);
            Assert.True(e.isDie);
            // A hit on a dead enemy returns false.
            Assert.False(e.hit(1, false, null, EnemyBase.HitType.BULLET, Vector2.right));

            enemyWalkHealth oneShot = Spawn<enemyWalkHealth>(game, a.EnemyHealth);
            // The one-shot flag kills even with 1 damage and no collider given.
            oneShot.hit(1, true, null, EnemyBase.HitType.BULLET, Vector2.right);
            Assert.True(oneShot.isDie);

            // A full-health shield carrier survives a killing headshot with 1 health left.
            EnemyWalkShield carrier = Spawn<EnemyWalkShield>(game, a.EnemyShield);
            carrier.hit(1, false, carrier.headshotCollider, EnemyBase.HitType.BULLET, Vector2.right);
            // The carrier is still at full health here, so it keeps 1 health instead of dying.
            Assert.Equal(1, carrier.healthNow);
            // Bullets wear the shield down one a hit, without hurting its carrier; a slash breaks it.
            EnemyWalkShield guarded = Spawn<EnemyWalkShield>(game, a.EnemyShield);
            // The shield's hit returns true, yet one bullet leaves it standing and the carrier at
            // 1 health.
            Assert.True(guarded.shield.hit(1, null, EnemyBase.HitType.BULLET, Vector2.right));
            Assert.False(guarded.shield.isDie);
            Assert.Equal(1, guarded.healthNow);
            guarded.shield.hit(1, null, EnemyBase.HitType.MELEE, Vector2.right);
            Assert.True(guarded.shield.isDie);
            // A melee hit kills the shield and deactivates its game object.
            Assert.False(guarded.shield.gameObject.activeSelf);
        }

        [Fact]
        public void Explosions_OfBarrelsAndDynamite_HurtTheEnemiesAround()
        {
            using TestGame game = Started();
            Start.GameAssets a = Start.GameAssets.Get();
            EnemyWalk near = Spawn<EnemyWalk>(game, a.Enemy);
            // The far enemy stands 10 units from the near one.
            EnemyWalk far = Spawn<EnemyWalk>(game, a.Enemy, -50f);
            Barrel barrel = UnityEngine.Object.Instantiate(a.Barrel, near.transform.position, Quaternion.identity).GetComponent<Barrel>();
            // The barrel sits on the near enemy, and a single point of damage sets it off.
            Assert.True(barrel.hit(1));
            game.Run("wait 0.2");
            Assert.True(near.isDie);
            Assert.False(far.isDie);
            // Unity's == on a destroyed object gives true, so this shows the barrel was destroyed.
            Assert.True(barrel == null);

            EnemyDynamite carrier = Spawn<EnemyDynamite>(game, a.EnemyDynamite);
            EnemyWalk neighbour = Spawn<EnemyWalk>(game, a.Enemy);
            // The carrier and its neighbour both stand at the default x of -40; one bullet on the
            // carrier is enough for its blast to kill the neighbour.
            carrier.hit(1, false, null, EnemyBase.HitType.BULLET, Vector2.right);
            game.Run("wait 0.2");
            Assert.True(neighbour.isDie);
        }

        [Fact]
        public void Bullets_OneSpentAndOneCreatedEventAShot_CountNeverBelowZero_AndSaved()
        {
            using TestGame game = Started();
            BulletData bullets = WeaponManager.getInstance().bulletData;
            int created = 0;
            // The listener counts each bullet-created event.
            bullets.addBulletCreatedListener(() => created++);
            WaitUntil(game, () => Living().Length > 0, 10f);
            game.Run("pointer 1080 1500", "down Attack Button", "wait 1", "up Attack Button", "wait 0.2");
            int shots = 50 - bullets.bulletCount;
            // One second of holding fire must spend at least three of the 50 bullets.
            Assert.True(shots >= 3);
            Assert.Equal(shots, created);
            // The count is written to PlayerPrefs after the shots, not only when the game ends.
            Assert.Equal(bullets.bulletCount, PlayerPrefs.GetInt("BulletManager.bulletCount", 0));
            bool wasEmpty = false;
            // The listener gets the new count and an empty flag; only the flag is kept.
            bullets.addSetBulletCountListener((c, e) => wasEmpty = e);
            bullets.addBullet(-999);
            // Taking more than are left stops the count at 0.
            Assert.Equal(0, bullets.bulletCount);
            bullets.addBullet(5);
            // The flag sent with the change from 0 to 5 is true and with the change from 5 to 10
            // false, so it marks a count that was empty before the change.
            Assert.True(wasEmpty);
            bullets.addBullet(5);
            Assert.False(wasEmpty);
        }

        [Fact]
        public void Rage_StartsAtTheHeadshotCount_AndLastsItsTime()
        {
            using TestGame game = Started();
            game.Run("wait 0.5");
            MrPlayerStateManager state = MrPlayerStateManager.getInstance();
            int starts = 0, ends = 0;
            state.addRageStartListener(() => starts++);
            state.addRageFinishListener(() => ends++);
            StatisticManager.getInstance().headshotData.addHeadshot();
            StatisticManager.getInstance().headshotData.addHeadshot();
            Assert.False(state.isRage);
            StatisticManager.getInstance().headshotData.addHeadshot();
            // Two headshots leave rage off; the third starts it.
            Assert.True(state.isRage);
            // Headshots in rage neither restart nor lengthen it.
            StatisticManager.getInstance().headshotData.addHeadshot();
            game.Run("wait 5.9");
            // Rage is still on after 5.9 s and off by 6.1 s.
            Assert.True(state.isRage);
            game.Run("wait 0.2");
            Assert.False(state.isRage);
            Assert.Equal(1, starts);
            // The fourth headshot neither started a second rage nor added a second finish.
            Assert.Equal(1, ends);
        }

        [Fact]
        public void Boss_IsTheLevelsOwn_SizedByItsHealth()
        {
            using TestGame game = Started();
            BossSettings bosses = Start.GameAssets.Get().Bosses;
            // The first level's boss data has no prefab.
            Assert.Null(bosses.getCurrentBossData().bossPrefab);
            Assert.Equal(1f, bosses.scaleData.getScale(3));
            // 1 + 0.6 * 12 / 25 = 1.288, compared to three decimals.
            Assert.Equal(1f + 0.6f * 12 / 25, bosses.scaleData.getScale(17), 3);
            Assert.Equal(1.6f, bosses.scaleData.getScale(40));
            LevelManager.getInstance().nextLevel();
            Assert.NotNull(bosses.getCurrentBossData().bossPrefab);
            // With no data for the level and no defaults, the boss keeps its prefab's health.
            bosses.bossDatas.Clear();
            bosses.bossDataDefaults = null;
            EnemyBossSimple plain = Spawn<EnemyBossSimple>(game, Start.GameAssets.Get().Boss);
            // Abs is taken because a flipped boss has a negative x scale.
            Assert.Equal(1, plain.healthStart);
            Assert.Equal(1f, Mathf.Abs(plain.transform.localScale.x));
        }
    }
}
