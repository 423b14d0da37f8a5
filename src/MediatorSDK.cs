/*
 * Implements IMediator by forwarding calls to the global managers. Analytics events and level
 * start, complete and fail go to Global.Analytics, continue and game over go to Global.Game, and
 * restart reloads the main scene through Global.Scene. Reward requests go to Global.Ads, and the
 * store link opens through GameSettings.Instance.About. ShowReward first checks the manager chain;
 * if any link is missing, it logs a troubleshooting event instead.
 */
using LorvaTor;
using System;

public class MediatorSDK : IMediator
{
    private string gameLaunchDetailsFormat => "GameLaunch: {0} CurrentLevel: {1} TotalAttempts: {2} TotalVideosWatched: {3}";

    public void LogEvent(string i_EventCategory, string i_EventAction, string i_EventLabel, long i_Value)
    {
        Managers.Instance.Global.Analytics.LogEvent(i_EventCategory, i_EventAction, i_EventLabel, i_Value);
    }

    public void OnGame_AppLaunched(int i_GameLaunchCount, int i_CurrentLevel, int i_TotalAttempts, int i_TotalVideosWatched)
    {
        // For example, counts 5, 2, 9 and 1 give the label "GameLaunch: 5 CurrentLevel: 2
        // TotalAttempts: 9 TotalVideosWatched: 1", logged with category GameLaunch and value 0.
        string label = string.Format(gameLaunchDetailsFormat, i_GameLaunchCount, i_CurrentLevel, i_TotalAttempts, i_TotalVideosWatched);
        Managers.Instance.Global.Analytics.LogEvent("GameLaunch", label, "None", 0);
    }

    public void OnGame_Continue()
    {
        Managers.Instance.Global.Game.OnGame_Continue();
    }

    public void OnGame_OnGameOver()
    {
        Managers.Instance.Global.Game.OnGame_OnGameOver();
    }

    public void OnLevel_Complete(LevelData i_Level)
    {
        Managers.Instance.Global.Analytics.OnLevel_Complete(i_Level);
    }

    public void OnLevel_Fail(LevelData i_Level)
    {
        Managers.Instance.Global.Analytics.OnLevel_Fail(i_Level);
    }

    public void OnLevel_Start(LevelData i_Level)
    {
        Managers.Instance.Global.Analytics.OnLevel_Start(i_Level);
    }

    public void RestartLevel()
    {
        Managers.Instance.Global.Scene.ReloadMainScene();
    }

    public void ShowReward(Action<string> i_Callback)
    {
        if (Managers.Instance == null || Managers.Instance.Global == null || Managers.Instance.Global.Ads == null)
        {
            // Logs only when analytics is reachable. On this path i_Callback is never invoked.
            if (Managers.Instance != null && Managers.Instance.Global != null && Managers.Instance.Global.Analytics != null)
                Managers.Instance.Global.Analytics.LogEvent("TroubleShoot", string.Format("ManagersInstance: {0} Global: {1} Global: {2}", Managers.Instance != null, Managers.Instance.Global != null, Managers.Instance.Global.Ads != null), "None", 0);
            return;
        }

        Managers.Instance.Global.Ads.ShowRewardVideo(i_Callback);
    }

    public void OpenStoreLink()
    {
        GameSettings.Instance.About.OpenAppStoreURL();
    }
}
