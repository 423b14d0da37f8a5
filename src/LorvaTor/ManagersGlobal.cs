/*
 * The managers of the boot scene, one field each. HUD is also set from code, by HUDManager once
 * the core loop starts.
 */
using System;
using Sirenix.OdinInspector;

namespace LorvaTor
{
    [Serializable]
    public class ManagersGlobal
    {
        [BoxGroup("Core")] public GameSceneManager Scene;
        [BoxGroup("Core")] public InputManager Input;
        [BoxGroup("Core")] public GameManager Game;
        [BoxGroup("Core")] public LevelManager Level;

        [BoxGroup("UI")] public MenuManager Menu;
        [BoxGroup("UI")] public HUDManager HUD;
        [BoxGroup("UI")] public SoundManager Sound;

        [BoxGroup("Data")] public StorageManager Storage;
        [BoxGroup("Data")] public PoolManager Pool;

        [BoxGroup("Services")] public AdsMediationManager Ads;
        [BoxGroup("Services")] public SocialManager Social;
        [BoxGroup("Services")] public iAPManager InAppPurchase;
        [BoxGroup("Services")] public NotificationsManager Notifications;
        [BoxGroup("Services")] public AnalyticsManager Analytics;
        [BoxGroup("Services")] public RemoteSettingsManager RemoteSettings;
    }
}
