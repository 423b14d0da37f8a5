/*
 * Holds the player's saved state: launch and attempt counters, tutorial flag, scores, level, gift
 * time, notification consent, coins, diamonds and audio and vibration settings. Every property
 * setter goes through SetValue. SetValue stores the value and then tells Storage through
 * OnStorage_DataValueChanged, so each assignment is reported. The serialization and inspector
 * attributes sit on the properties, not on the private backing fields.
 */
using System;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using Sirenix.Utilities;
using LorvaTor;

[Serializable]
public class StorageDataBase
{
    #region Properties
    #region Game Flow
    private int m_GameLaunch = default;
    [BoxGroup("Game Loop")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public int GameLaunch { get => m_GameLaunch; set => SetValue(ref m_GameLaunch, value); }



    private bool m_IsTutorialFinished = default;
    [BoxGroup("Game Loop")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public bool IsTutorialFinished { get => m_IsTutorialFinished; set => SetValue(ref m_IsTutorialFinished, value); }


    private int m_SessionAttempts = default;
    [BoxGroup("Game Loop")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public int SessionAttempts { get => m_SessionAttempts; set => SetValue(ref m_SessionAttempts, value); }


    private int m_TotalSessionAttempts = default;
    [BoxGroup("Game Loop")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public int TotalSessionAttempts { get => m_TotalSessionAttempts; set => SetValue(ref m_TotalSessionAttempts, value); }

    private int m_TotalVideosWatched = default;
    [BoxGroup("Ads")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public int TotalVideosWatched { get => m_TotalVideosWatched; set => SetValue(ref m_TotalVideosWatched, value); }
    #endregion Game Flow


    #region Progression
    private float m_HighScore = default;
    [BoxGroup("Level")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public float HighScore { get => m_HighScore; set => SetValue(ref m_HighScore, value); }

    private float m_CurrentScore = default;
    /// <summary>
    /// Unlike the other properties, this one has no serialization or inspector attributes, yet its
    /// setter still reports a change.
    /// </summary>
    public float CurrentScore { get => m_CurrentScore; set => SetValue(ref m_CurrentScore, value); }


    private int m_CurrentLevel = default;
    [BoxGroup("Level")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public int CurrentLevel { get => m_CurrentLevel; set => SetValue(ref m_CurrentLevel, value); }
    #endregion Progression


    #region Notifications
    /// <summary>
    /// Starts at the local clock time when the object is built.
    /// </summary>
    private DateTime m_GiftTime = DateTime.Now;
    [SerializeField]
    [ShowInInspector]
    [OdinSerialize]
    [BoxGroup("Notifications")]
    public DateTime GiftTime { get => m_GiftTime; set => SetValue(ref m_GiftTime, value); }


    /// <summary>
    /// Notifications start allowed and, like vibration, are the only settings whose default is
    /// true.
    /// </summary>
    private bool m_IsNotificationAllowed = true;
    [SerializeField]
    [ShowInInspector]
    [OdinSerialize]
    [BoxGroup("Notifications")]
    public bool IsNotificationAllowed { get => m_IsNotificationAllowed; set => SetValue(ref m_IsNotificationAllowed, value); }
    #endregion Notifications


    #region Store
    /// <summary>
    /// SetValue does no range check, so a negative coin count is stored as given.
    /// </summary>
    private int m_Coins = default;
    [BoxGroup("Store")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public int Coins { get => m_Coins; set => SetValue(ref m_Coins, value); }


    private int m_Diamonds = default;
    [BoxGroup("Store")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public int Diamonds { get => m_Diamonds; set => SetValue(ref m_Diamonds, value); }
    #endregion Store


    #region Settings
    private bool m_IsMusicMuted = default;
    [BoxGroup("Settings")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public bool IsMusicMuted { get => m_IsMusicMuted; set => SetValue(ref m_IsMusicMuted, value); }


    private bool m_IsSFXMuted = default;
    [BoxGroup("Settings")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public bool IsSFXMuted { get => m_IsSFXMuted; set => SetValue(ref m_IsSFXMuted, value); }


    private bool m_IsVibrationOn = true;
    [BoxGroup("Settings")]
    [ShowInInspector, SerializeField, OdinSerialize]
    public bool IsVibrationOn { get => m_IsVibrationOn; set => SetValue(ref m_IsVibrationOn, value); }
    #endregion Settings

    #endregion Properties





    /// <summary>
    /// Field initializers assign the backing fields directly and do not go through SetValue, so
    /// building an instance reports no change.
    /// </summary>
    public StorageDataBase() {
    }

    /// <summary>
    /// No equality check is made, so Coins = Coins still sends a notification. Example: Coins += 5
    /// reads once and calls SetValue once, giving one notification. A setter needs
    /// Singleton&lt;Managers&gt;.Instance and its Global.Storage to be in place when it runs.
    /// </summary>
    protected void SetValue<T>(ref T i_Variable, T i_Value) {
        i_Variable = i_Value;
        Singleton<Managers>.Instance.Global.Storage.OnStorage_DataValueChanged();
    }
}
