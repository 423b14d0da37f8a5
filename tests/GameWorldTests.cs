// The game's boot, floors, hero and enemies, through the start program's own scenes; then the
// rules they rest on (floor generation, entity states).
using System;
using System.Linq;
using System.Reflection;
using LorvaTor;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test runs on its own new game. The world tests go through the scenes, while the rule
    /// tests check the floor layout and entity move states directly.
    /// </summary>
    public class GameWorldTests
    {
        static TestGame NewGame() { return new TestGame(); }

        /// <summary>Tap to start on the welcome screen.</summary>
        static string StartGame(TestGame game)
        {
            return game.Run("wait 1", "tap Start Button");
        }

        static void WaitUntil(TestGame game, Func<bool> condition, float maxSeconds)
        {
            // The condition is polled every 0.1 s of game time, for about maxSeconds in total (10
            // s is about 100 waits), and is then asserted with a message.
            for (float t = 0f; t < maxSeconds && !condition(); t += 0.1f) { game.Run("wait 0.1"); }
            Assert.True(condition(), "condition not met within " + maxSeconds + " s");
        }

        /// <summary>
        /// This returns every EnemyBase currently in the scene.
        /// </summary>
        static EnemyBase[] Enemies() { return UnityEngine.Object.FindObjectsOfType<EnemyBase>(); }

        [Fact]
        public void GameBoot_PlaysMusic01_SetsLevelColourAndCamera()
        {
            using TestGame game = NewGame();
            string screen = game.Run("wait 0.5", "screen");
            Assert.Contains("sound music01 playing", screen);
            Camera cam = Camera.main;
            // The expected colour is the first level's background entry. Comparing through
            // ToString ignores float differences smaller than the printed precision.
            Color expected = UnityEngine.Object.FindObjectOfType<ColorCamera>().levelColorSetting.levelColorDatas[0].bacground;
            Assert.Equal(expected.ToString(), cam.backgroundColor.ToString());
            // MKCameraMinWidth widened the view to its minimum half width.
            Assert.True(cam.orthographicSize * cam.aspect >= 4.49f);
        }

        [Fact]
        public void World_FloorsWithStairsAmmoAndBarrels_CameraFollowsHero()
        {
            using TestGame game = NewGame();
            string screen = game.Run("wait 0.5", "screen");
            Assert.Contains("floor 0 at (0.00, 0.00): stairs of", screen);
            Assert.Contains("floor 3 at", screen);
            Assert.Contains("ammo Ammo(Clone)", screen);
            Assert.Contains("barrel Barrel(Clone)", screen);
            // The camera's start height is taken before play, so it can be checked that the camera
            // rose at least 1 unit once the hero reached floor 1.
            float camStart = Camera.main.transform.position.y;
            StartGame(game);
            WaitUntil(game, () => MrPlayer.getInstance().activeFloor != null && MrPlayer.getInstance().activeFloor.floorId == 1, 10f);
            game.Run("wait 2");
            Assert.True(Camera.main.transform.position.y > camStart + 1f, "the camera rose with the hero");

            // On a level longer than the 20 floors built at start, a cleared floor adds one on top.
            LevelManager.getInstance().nextLevel();
            LevelManager.getInstance().nextLevel();
            using TestGame longLevel = game.Restart();
            StartGame(longLevel);
            WaitUntil(longLevel, () => Enemies().Length > 0, 10f);
            Assert.DoesNotContain("floor 20 at", longLevel.Run("screen"));
            // A hit of 99 is used to clear the floor at once, which makes the extra floor appear.
            foreach (EnemyBase e in Enemies()) { e.hit(99, true, null, EnemyBase.HitType.BULLET, Vector2.right); }
            WaitUntil(longLevel, () => longLevel.Run("screen").Contains("floor 20 at"), 5f);
        }

        [Fact]
        public void Hero_ClimbsToAttackSpot_ThenClimbsOnWhenFloorIsCleared()
        {
            using TestGame game = NewGame();
            StartGame(game);
            MrPlayer hero = MrPlayer.getInstance();
            // The hero starts at (3, 0).
            Assert.Contains("player Hero at (3.00, 0.00)", game.Run("screen"));
            WaitUntil(game, () => Enemies().Length > 0, 10f);
            Floor floor1 = FloorsManager.getInstance().getFloor(0, 1);
            Assert.Equal(1, hero.activeFloor.floorId);
            // The attack spot is at x = -3 on a right-hand floor and at 3 otherwise, checked to
            // two decimals.
            Assert.Equal(floor1.isRight ? -3f : 3f, hero.transform.position.x, 2);
            Assert.Equal(floor1.transform.position.y, hero.transform.position.y, 1);

            game.Run("wait 0.1");
            foreach (EnemyBase e in Enemies()) { e.hit(99, true, null, EnemyBase.HitType.BULLET, Vector2.right); }
            // The wait ends only when the hero is on floor 2 and standing at |x| = 3, meaning it
            // has reached the new attack spot.
            WaitUntil(game, () => hero.activeFloor.floorId == 2 && Mathf.Abs(Mathf.Abs(hero.transform.position.x) - 3f) < 0.01f, 10f);
            Floor floor2 = FloorsManager.getInstance().getFloor(0, 2);
            Assert.Equal(floor2.isRight ? -3f : 3f, hero.transform.position.x, 2);
        }

        [Fact]
        public void Enemies_SpawnAroundHero_AndWalkToIt_DownTheStairs()
        {
            using TestGame game = NewGame();
            StartGame(game);
            WaitUntil(game, () => Enemies().Length > 0, 10f);
            game.Run("wait 0.1");
            MrPlayer hero = MrPlayer.getInstance();
            Assert.Contains("enemy Enemy(Clone)", game.Run("screen"));
            EnemyBase[] enemies = Enemies();
            // Every enemy spawns within one floor of the hero.
            Assert.All(enemies, e => Assert.InRange(e.activeFloor.floorId, hero.activeFloor.floorId - 1, hero.activeFloor.floorId + 1));
            EnemyBase above = enemies.FirstOrDefault(e => e.activeFloor.floorId > hero.activeFloor.floorId);
            Assert.NotNull(above);
            float distance = Vector3.Distance(above.transform.position, hero.transform.position);
            game.Run("wait 1");
            Assert.True(Vector3.Distance(above.transform.position, hero.transform.position) < distance, "the enemy came closer");
            // The enemy above either walks down to the hero's floor or is killed on the way, which
            // destroys it.
            WaitUntil(game, () => above == null || above.activeFloor.floorId == hero.activeFloor.floorId, 15f);
        }

        // *** rules

        [Fact]
        public void Floors_StackWithoutGaps_AlternateSides_AndStepsRise()
        {
            using TestGame game = NewGame();
            game.Run("wait 0.2");
            Floor previous = FloorsManager.getInstance().getFloor(0, 0);
            for (int id = 1; id <= 3; id++)
            {
                Floor floor = FloorsManager.getInstance().getFloor(0, id);
                // Each floor sits 0.01 below the top of the one beneath it; for example, a floor
                // at 0 with height 2 puts the next at 1.99.
                Assert.Equal(previous.transform.position.y + previous.height - 0.01f, floor.transform.position.y, 3);
                Assert.NotEqual(previous.isRight, floor.isRight);
                for (int i = 0; i < floor.stepsCount; i++)
                {
                    // Each step rises by exactly stepHeight and runs toward the floor's side.
                    Assert.Equal(floor.stairsStepSetting.stepHeight, floor.stairsSteps[i].stepUp.position.y - floor.stairsSteps[i].step01.position.y, 3);
                    Assert.Equal(floor.isRight, floor.stairsSteps[i].stepUp.position.x > floor.stairsSteps[i].step01.position.x);
                }
                previous = floor;
            }
            // The level has 3 floors: the one above them is hidden behind the background.
            Assert.False(FloorsManager.getInstance().getFloor(0, 4).gameObject.activeSelf);
        }

        [Fact]
        public void GotoPosition_MovesAtTheEntityVelocity_ThenCompletes()
        {
            using TestGame game = NewGame();
            Walker w = new GameObject("Walker").AddComponent<Walker>();
            // At 2 units per second, the walker is near x = 2 after 1 s and has not finished.
            // After 2.1 s in total it is at 4 and has completed once.
            w.velocity = 2f;
            game.Run("wait 0.1");
            w.GoTo(new Vector3(4f, 0f, 0f));
            game.Run("wait 1");
            Assert.Equal(2f, w.transform.position.x, 1);
            Assert.Equal(0, w.Completed);
            game.Run("wait 1.1");
            Assert.Equal(4f, w.transform.position.x, 3);
            Assert.Equal(1, w.Completed);
        }

        [Fact]
        public void GotoStairsUp_WalksEveryStepOfItsFloor_ToTheTop()
        {
            using TestGame game = NewGame();
            game.Run("wait 0.2");
            Floor floor = FloorsManager.getInstance().getFloor(0, 0);
            Walker w = new GameObject("Walker").AddComponent<Walker>();
            w.velocity = 5f;
            // The walker starts on the floor's first step, moving at speed 5.
            w.transform.position = floor.stairsSteps[0].step01.position;
            game.Run("wait 0.1");
            w.ClimbFrom(floor);
            game.Run("wait 1");
            Assert.Equal(0, w.Completed);
            // After 1 s some steps have started but not all, so the climb goes step by step.
            Assert.True(w.StepsStarted > 0 && w.StepsStarted < floor.stepsCount);
            game.Run("wait 5");
            Assert.Equal(1, w.Completed);
            Assert.Equal(floor.stepsCount, w.StepsStarted);
            // The climb ends at the top of the floor's last step, with one step-started callback
            // for each step.
            Assert.Equal(floor.stairsSteps[floor.stepsCount - 1].stepUp.position, w.transform.position);
        }

        [Fact]
        public void GotoStairsStep_ActivatedAgainWhileWalking_WalksOnlyTheNewRoute()
        {
            using TestGame game = NewGame();
            game.Run("wait 0.2");
            Floor floor = FloorsManager.getInstance().getFloor(0, 0), above = FloorsManager.getInstance().getFloor(0, 1);
            Walker w = new GameObject("Walker").AddComponent<Walker>();
            w.velocity = 5f;
            w.transform.position = floor.stairsSteps[0].step01.position;
            game.Run("wait 0.1");
            w.StepTo(floor, above, 2);
            game.Run("wait 0.5");
            // Activating the state a second time mid-walk still gives a single completion, at step
            // 2 of the floor above.
            w.StepTo(floor, above, 2);
            game.Run("wait 10");
            Assert.Equal(1, w.Completed);
            Assert.Equal(above.stairsSteps[2].stepUp.position, w.transform.position);
        }

        [Fact]
        public void Paths_RunThroughTheStairsPointsOnTheWay_AndStraightWhereNoneLie()
        {
            using TestGame game = NewGame();
            game.Run("wait 0.2");
            PathManager paths = PathManager.getInstance();
            Floor bottom = FloorsManager.getInstance().getFloor(0, 0), top = FloorsManager.getInstance().getLastFloor();
            Vector3 start = bottom.stairsSteps[0].step01.position, finish = FloorsManager.getInstance().getFloor(0, 2).transform.position;
            // The path from the first step to floor 2 passes through intermediate stairs points,
            // ends exactly at the finish, and never leaves the height range by more than 0.1.
            System.Collections.Generic.List<Vector3> up = paths.getPath(start, finish);
            Assert.True(up.Count > 2);
            Assert.Equal(finish, up[up.Count - 1]);
            Assert.All(up, p => Assert.InRange(p.y, start.y - 0.1f, finish.y + 0.1f));
            // Above the highest point and below the lowest, the way is straight.
            Vector3 rise = new Vector3(0f, 1f, 0f);
            // Starting 5 units above the highest stairs point, the path is just the finish point;
            // the same holds below the lowest point.
            Vector3 high = top.stairsSteps[top.stairsSteps.Count - 1].stepUp.position + 5f * rise;
            Assert.Equal(new[] { high + rise }, paths.getPath(high, high + rise));
            Vector3 low = start - 5f * rise;
            Assert.Equal(new[] { low - rise }, paths.getPath(low, low - rise));
        }

        /// <summary>A bare entity that runs the game's move states.</summary>
        public class Walker : EntityBase
        {
            /// <summary>
            /// Completed and StepsStarted count the callbacks from the move states.
            /// </summary>
            public int Completed;
            public int StepsStarted;
            /// <summary>
            /// These fields stay null until start() has run, which is why each test waits before
            /// its first call.
            /// </summary>
            EntityStateGotoPosition m_Go;
            EntityStateGotoStairsUp m_Up;
            EntityStateGotoStairsStep m_Step;

            protected override void start()
            {
                base.start();
                m_Go = new EntityStateGotoPosition(this, "go");
                m_Up = new EntityStateGotoStairsUp(this);
                m_Step = new EntityStateGotoStairsStep(this);
                mStates.Add(m_Go);
                mStates.Add(m_Up);
                mStates.Add(m_Step);
            }

            /// <summary>
            /// The target is set before the state is activated, so the state starts out with the
            /// new end position.
            /// </summary>
            public void GoTo(Vector3 p) { m_Go.endPosition = p; activateState(m_Go); }
            /// <summary>
            /// mActiveFloor is set first because the climb follows that floor's stairs.
            /// </summary>
            public void ClimbFrom(Floor f) { mActiveFloor = f; activateState(m_Up); }
            /// <summary>
            /// init gives the step state its target floor and step number before it is activated.
            /// </summary>
            public void StepTo(Floor from, Floor to, int step) { mActiveFloor = from; m_Step.init(to, step); activateState(m_Step); }
            /// <summary>
            /// These overrides do not call the base methods, so the only reaction to a callback is
            /// the counter.
            /// </summary>
            public override void stateCompleted(EntityStateBase s) { Completed++; }
            public override void stateStepStarted(EntityStateBase s) { StepsStarted++; }
        }
    }
}
