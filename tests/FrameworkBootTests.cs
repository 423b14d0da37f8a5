// App launch, analytics and remote settings, through the start program's own scenes.
using LorvaTor;
using Xunit;

namespace Tests
{
    public class FrameworkBootTests
    {
        [Fact]
        public void AppLaunch_LoadsMainSceneAdditively_ThenRunsInitInOrder()
        {
            using TestGame game = new TestGame();
            // Half a second after launch the Game scene is loaded additively beside Boot, is the
            // active scene and has finished init.
            string state = game.Run("wait 0.5", "state");
            Assert.Contains("loaded scenes: Boot, Game", state);
            Assert.Contains("active scene: Game", state);
            Assert.Contains("framework init: True", state);
            Assert.Contains("game state: Idle", state);
            Assert.Contains("HUDRefs", state);
            Assert.Same(Managers.Instance.Global.HUD.HUDRefs, UnityEngine.Object.FindObjectOfType<HUDRefs>());
            // The launch event's count starts at 1 and goes up to 2 in the restarted game, so the
            // count is kept across restarts.
            Assert.Contains("design \"GameLaunch:GameLaunch: 1 ", game.Output);
            using TestGame second = game.Restart();
            Assert.Contains("design \"GameLaunch:GameLaunch: 2 ", second.Run("wait 0.5"));
        }

        [Fact]
        public void Analytics_GameEventsReachTheServiceThroughMediator()
        {
            using TestGame game = new TestGame();
            string output = game.Run("wait 1", "tap Start Button", "wait 0.5");
            Assert.Contains("[GameAnalytics] design \"GameStart:CurrentLevel: 1 ", output);
            Assert.Contains("[GameAnalytics] progression Start \"1\"", output);
        }

        [Fact]
        public void RemoteSettings_NoAnswer_TimeoutPathStartsAdsAfterTimeoutSeconds()
        {
            using TestGame game = new TestGame();
            // Without a settings file the service completes offline after one second, yet ads do
            // not start then; the start shows up only between 11.5 and 12.5 s.
            Assert.DoesNotContain("[HeyZap] start", game.Run("wait 11.5"));
            Assert.Contains("[HeyZap] start", game.Run("wait 1"));
        }

        [Fact]
        public void RemoteSettings_Answer_UpdatePathTakesRemoteFlagsAndShowsBanner()
        {
            using TestGame game = new TestGame("{\"IsBannerEnabled\": true, \"IsAdsDebugEnabled\": true}");
            // With an answer, ads start and the banner shows within five seconds, and both flags
            // are read from the file.
            string output = game.Run("wait 5");
            Assert.Contains("[HeyZap] start", output);
            Assert.Contains("[HeyZap] banner shown", output);
            GameRemoteSettings flags = Managers.Instance.Global.RemoteSettings.GameRemoteSettings;
            Assert.True(flags.IsBannerEnabled);
            Assert.True(flags.IsAdsDebugEnabled);
        }
    }
}
