/*
 * IMediator implementation whose analytics and level callbacks do nothing. RestartLevel reloads
 * the scene at build index 0, and ShowReward answers at once.
 */
using System;
using Ignore;
using UnityEngine.SceneManagement;

public class MediatorProject : IMediator
{
    public MediatorProject()
    {
    }

    public void LogEvent(string i_EventCategory, string i_EventAction, string i_EventLabel, long i_Value)
    {
    }

    public void OnGame_AppLaunched(int i_GameLaunchCount, int i_CurrentLevel, int i_TotalAttempts, int i_TotalVideosWatched)
    {
    }

    public void OnGame_Continue()
    {
    }

    public void OnGame_OnGameOver()
    {
    }

    public void OnLevel_Complete(LevelData i_Level)
    {
    }

    public void OnLevel_Fail(LevelData i_Level)
    {
    }

    public void OnLevel_Start(LevelData i_Level)
    {
    }

    public void OpenStoreLink()
    {
    }

    public void RestartLevel()
    {
        // Build index 0 is reloaded, whatever scene is currently active.
        SceneManager.LoadScene(0);
    }

    public void ShowReward(Action<string> i_Callback)
    {
        // The callback runs synchronously with "None" before ShowReward returns; a null callback
        // is skipped.
        if (i_Callback != null)
        {
            i_Callback("None");
        }
    }
}
