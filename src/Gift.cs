/*
 * Shows the gift's countdown on screen. On each base-class state change, it copies the base
 * class's progress value into the Image fill and the remaining-time text into the Text. The glow
 * is off after Awake and after ResetGiftTime, and turns on only when GiftReady runs.
 */
using LorvaTor;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Gift : GiftBase
{
    [NotNull]
    public Text Text;
    [NotNull]
    public Image Progress;
    [NotNull]
    public Image Glow;

    public override void OnCoreLoop_Awake()
    {
        base.OnCoreLoop_Awake();
        Glow.enabled = false;
    }

    protected override void WaitingForGift()
    {
        base.WaitingForGift();
        UpdateReferences();
    }

    protected override void GiftReady()
    {
        base.GiftReady();
        UpdateReferences();

        Glow.enabled = true;
    }

    private void UpdateReferences()
    {
        Progress.fillAmount = m_ProgressPercentage;
        Text.text = m_TimeRemainingText;
    }

    public override void ResetGiftTime()
    {
        base.ResetGiftTime();
        Glow.enabled = false;
    }
}
