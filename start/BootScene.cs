// The boot scene, as the project's first scene holds it: LifeCycleManager, and Managers with every
// framework manager, each on its own object, wired into Managers.Global as the inspector would; then
// the framework's screens and services (FrameworkScreens).
using LorvaTor;
using UnityEngine;

namespace Start
{
    public static class BootScene
    {
        public static void Build()
        {
            new GameObject("LifeCycleManager").AddComponent<LifeCycleManager>();
            GameObject root = new GameObject("Managers");
            Managers managers = root.AddComponent<Managers>();
            ManagersGlobal g = managers.Global;
            g.Scene = Add<GameSceneManager>(root);
            g.Input = Add<InputManager>(root);
            g.Game = Add<LorvaTor.GameManager>(root);
            g.Level = Add<LorvaTor.LevelManager>(root);
            g.Menu = Add<MenuManager>(root);
            // The scene's choice of continue screen (the inspector field), Screen_Continue2 unless the start names another.
            string continueScreen = System.Environment.GetEnvironmentVariable("GAME_CONTINUE_SCREEN");
            if (!string.IsNullOrEmpty(continueScreen)) { g.Menu.ContinueScreenName = continueScreen; }
            g.HUD = Add<HUDManager>(root);
            g.Sound = Add<SoundManager>(root);
            g.Storage = Add<StorageManager>(root);
            g.Pool = Add<PoolManager>(root);
            g.Ads = Add<AdsMediationManager>(root);
            g.Social = Add<SocialManager>(root);
            g.InAppPurchase = Add<iAPManager>(root);
            g.Notifications = Add<NotificationsManager>(root);
            g.Analytics = Add<LorvaTor.AnalyticsManager>(root);
            g.RemoteSettings = Add<RemoteSettingsManager>(root);
            FrameworkScreens.Build(g);
        }

        internal static T Add<T>(GameObject parent) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }
    }
}
