/*
 * Continue screen that shows the level manager's score and best score on Open and offers a
 * continue by reward video. ContinueWithDiamonds does nothing.
 */
using LorvaTor;
using UnityEngine;
using UnityEngine.UI;

public class Screen_Continue1 : MenuScreenBase
{
    public Text ScoreText;
    public Text HighScoreText;

    protected override void SetRefs()
    {
        base.SetRefs();

        ScoreText = transform.FindDeepChild("Score Text").GetComponent<Text>();
        HighScoreText = transform.FindDeepChild("HighScore Text").GetComponent<Text>();
    }

    public override void Open()
    {
        base.Open();
        ScoreText.text = LevelManager.Score.ToString();
        HighScoreText.text = LevelManager.HighScore.ToString();
    }

    public void ContinueWithVideo()
    {
        // The game continues only from inside the ad callback. The network name passed to it is
        // ignored.
        Managers.Instance.Global.Ads.ShowRewardVideo((string i_Network) =>
        {
            GameManager.OnGame_Continue();
        });
    }

    public void ContinueWithDiamonds()
    {

    }
}
