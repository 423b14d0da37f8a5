/*
 * Counts down to a persisted gift deadline and switches between a waiting state and a claimable
 * state on each core-loop update. OnCoreLoop_Update works out the time left from the stored
 * GiftTime. While time remains, it refreshes the countdown text and progress fraction. Once the
 * deadline passes, it marks the gift ready a single time. ClaimGift, when allowed, moves the
 * deadline MinutesToAdd ahead, schedules a notification and returns the gift to the waiting state.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

public class GiftBase : LorvaTor.LifeCycleAttacher, LorvaTor.ICoreLoopEvents
{
    [PropertyOrder(-20)] [ReadOnly] public bool IsGiftEnabled;
    protected TimeSpan deltaTime;

    [BoxGroup("Time")] [ShowInInspector] [ReadOnly] [Header("Progress")] [Tooltip("Percentage from 0 - 1")]
    protected float m_ProgressPercentage;

    [BoxGroup("Time")] [ShowInInspector] [ReadOnly]
    protected string m_TimeRemainingText;

    [BoxGroup("Time")] public float MinutesToAdd = 60f;

    [PropertyOrder(-10)]
    [ReadOnly]
    [ShowInInspector]
    [BoxGroup("Time")]
    private DateTime GiftTime
    {
        get => StorageManager.StorageData.GiftTime;
        set => StorageManager.StorageData.GiftTime = value;
    }

    #region LifeCycle

    public virtual void OnCoreLoop_Awake()
    {
    }

    public virtual void OnCoreLoop_Start()
    {
    }

    public virtual void OnCoreLoop_End()
    {
    }

    public virtual void OnCoreLoop_Update()
    {
        // GiftTime minus now, so this stays positive until the deadline and turns zero or negative
        // after it.
        deltaTime = GiftTime - DateTime.Now;

        if (deltaTime.TotalMinutes > 0d)
            WaitingForGift();
        else if (!IsGiftEnabled) GiftReady();
    }

    public virtual void OnCoreLoop_FixedUpdate()
    {
    }

    #endregion

    protected virtual void WaitingForGift()
    {
        // Uses the Minutes and Seconds components as mm:ss, e.g. 12 minutes 5 seconds left gives
        // "12:05".
        m_TimeRemainingText = $"{deltaTime.Minutes.ToString("00")}:{deltaTime.Seconds.ToString("00")}";
        // Fraction of the wait already elapsed: with MinutesToAdd 60 and 15 minutes left, (60 -
        // 15) / 60 = 0.75.
        m_ProgressPercentage = (float) ((MinutesToAdd - deltaTime.TotalMinutes) / MinutesToAdd);
    }

    protected virtual void GiftReady()
    {
        IsGiftEnabled = true;
        m_TimeRemainingText = "CLAIM!";
        m_ProgressPercentage = 1f;
    }

    public void ClaimGift()
    {
        // Both a ready gift and a finished tutorial are needed; otherwise the call does nothing.
        if (IsGiftEnabled && StorageManager.StorageData.IsTutorialFinished)
            GrantGift();
    }


    public void GrantGift()
    {
        ResetGiftTime();
    }

    public virtual void ResetGiftTime()
    {
        GiftTime = DateTime.Now.AddMinutes(MinutesToAdd);
        SetNotification();
        // Clearing the flag lets the next update after the new deadline call GiftReady again.
        IsGiftEnabled = false;
    }

    private void SetNotification()
    {
        if (StorageManager.StorageData.IsNotificationAllowed)
        {
            StorageManager.StorageData.IsNotificationAllowed = true;
            // Passes the wait plus 0.25, e.g. 60.25 for a 60-minute wait.
            NotificationsManager.ScheduleGift(MinutesToAdd + 0.25f);
        }
    }

    #region Debug

    [BoxGroup("Debug")]
    private void Grant()
    {
        GrantGift();
    }

    [BoxGroup("Debug")]
    private void SetHalfTime()
    {
        // Puts the deadline half a wait away, so with MinutesToAdd 60 the progress reads about
        // 0.5.
        GiftTime = DateTime.Now.AddMinutes(MinutesToAdd * 0.5f);
    }

    [BoxGroup("Debug")]
    private void ResetTimer()
    {
        // A deadline of now makes the next update find no time left and mark the gift ready if it
        // is not already.
        GiftTime = DateTime.Now;
    }

    #endregion
}
