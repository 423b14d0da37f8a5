/*
 * Counts down in unscaled time, offering to continue after a rewarded video. Timeout, close or
 * declining the ad ends the game and destroys the canvas. mButtonWork gates input so that only one
 * outcome begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CanvasContinue : MonoBehaviour {
	public float timeToContinue;
	public Text timeText;
	public ProgressBarUIBase progressBarUIBase;

	private bool mButtonWork;
	private float mTimeToContinueStart;

	void Start() {
		InterfaceManager.getInstance().continueMenuShown();

		mTimeToContinueStart = timeToContinue;

		progressBarUIBase.setProgress(1, false);
		mButtonWork = true;
	}

	void Update() {
		if (mButtonWork) {
			// Unscaled time keeps the countdown running while timeScale is zero.
			timeToContinue -= Time.unscaledDeltaTime;
			if (timeToContinue < 0) {
				timeText.text = "0";
				progressBarUIBase.setProgress(0, false);

				downClose();
				return;
			}

			progressBarUIBase.setProgress(timeToContinue / mTimeToContinueStart, false);
			// Starting from 10 seconds with 4.6 left, the bar shows 0.46 and the text shows 5,
			// since F0 rounds.
			timeText.text = timeToContinue.ToString("F0");
		}
	}

	public void downContinue() {
		if (mButtonWork) {
			mButtonWork = false;
			AdsManager.getInstance().rewardVideoShow(rewardVideoCompleteCallback, rewardVideoDeclineCallback);
		}
	}

	public void downClose() {
		if (mButtonWork) {
			mButtonWork = false;

			MKGameDataManager.getInstance().setGameOver(false);
			Destroy(gameObject);
		}
	}

	private void rewardVideoCompleteCallback() {
		InterfaceManager.getInstance().downRewardContinue();

		MrPlayerStateManager.getInstance().revived();

		Destroy(gameObject);
	}

	private void rewardVideoDeclineCallback() {
		// downClose checks mButtonWork, which downContinue cleared, so it is set back first.
		mButtonWork = true;
		downClose();
	}
}
