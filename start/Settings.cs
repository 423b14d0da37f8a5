// The project's settings assets (Odin GlobalConfig and ScriptableObjects), with their values set in
// code, as the assets in the Unity project would hold them.
using Sirenix.Utilities;

namespace Start
{
    public static class Settings
    {
        public const string MainSceneName = "Game";

        public static void Apply()
        {
            GameSettings game = GlobalConfig<GameSettings>.Instance;
            game.SceneSelection.AdditiveScene = MainSceneName;
            game.General.GameName = "Game";
            game.General.BundleIdentifier = "com.example.game";
            game.AdsMediation.UnityIDAndroid = "1234567";
            game.AdsMediation.UnityIDIOS = "1234568";
        }
    }
}
