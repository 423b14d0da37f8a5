/*
 * Continue screen with a countdown bar. After the open animation, the bar's width tweens to zero
 * over ProgressBarDuration seconds and then closes the screen. When closing ends, PressedClose
 * decides the outcome: false continues the game after a watched video, while true, from the close
 * button or the timeout, ends it.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.Utilities;

public class Screen_Continue2 : MenuScreenBase
{
    [NotNull]
    public Button AdsVideoButton;
    [NotNull]
    public Image ProgressBar;

    public float ProgressBarDuration = 5;
    private bool PressedClose = false;

    protected override void SetRefs()
    {
        base.SetRefs();

        AdsVideoButton = transform.FindDeepChild("Ads Video Button").GetComponent<Button>();
        ProgressBar = transform.FindDeepChild("Progress Bar").GetComponent<Image>();
    }

    protected override void GamePlayReset()
    {
        base.GamePlayReset();

        PressedClose = false;
        AdsVideoButton.onClick.RemoveAllListeners();
        AdsVideoButton.onClick.AddListener(ContinueWithVideo);
        CloseButton.onClick.AddListener(() => 
        {
            PressedClose = true;
            PauseProgressBar();
        });
    }

    protected override void OnScreenOpenEnd()
    {
        base.OnScreenOpenEnd();

        // SetUpdate(true) runs the tween on unscaled time, so the bar keeps shrinking while the
        // game's time scale is 0.
        ProgressBar.rectTransform.DOSizeDelta(new Vector2(0, ProgressBar.rectTransform.sizeDelta.y), ProgressBarDuration).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() => 
        {
            PressedClose = true;
            Close();
        });
    }

    protected override void OnScreenCloseEnd()
    {
        base.OnScreenCloseEnd();

        if (!PressedClose)
            GameManager.OnGame_Continue();
        else
            GameManager.OnGame_OnGameOver();
    }

    public void NoContinue()
    {
        GameManager.OnGame_OnGameOver();
    }

    public void ContinueWithVideo()
    {
        // Pausing keeps the countdown from closing the screen during the video. Closing from the
        // ad callback leaves PressedClose false, so the game continues.
        PauseProgressBar();

        Managers.Instance.Global.Ads.ShowRewardVideo(
        (string i_Network) =>
        {
            Close();
        });
    }

    private void PauseProgressBar()
    {
        ProgressBar.DOPause();
        ProgressBar.rectTransform.DOPause();
    }
}
