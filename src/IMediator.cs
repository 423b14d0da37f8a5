/*
 * Single entry point for analytics events, launch stats, continue and game over, level start,
 * complete and fail, restart, rewarded ads with a string callback, and store links.
 */
using System;

public interface IMediator
{
    void LogEvent(string i_EventCategory, string i_EventAction, string i_EventLabel, long i_Value);

    void OnGame_AppLaunched(int i_GameLaunchCount, int i_CurrentLevel, int i_TotalAttempts, int i_TotalVideosWatched);

    void OnGame_Continue();

    void OnGame_OnGameOver();

    void OnLevel_Start(LevelData i_Level);

    void OnLevel_Complete(LevelData i_Level);

    void OnLevel_Fail(LevelData i_Level);

    void RestartLevel();

    void ShowReward(Action<string> i_Callback);

    void OpenStoreLink();
}
