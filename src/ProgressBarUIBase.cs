/*
 * UI twin of ProgressBarBase for canvases: a 0..1 bar that scales its progression child along x.
 * setProgress shows a value at once, or moves to it at progressVelocity per second. The move runs
 * in unscaled time, since the bar is shown while the game is paused (the continue countdown runs at
 * timeScale 0).
 */
using System.Collections;
using UnityEngine;

public class ProgressBarUIBase : MonoBehaviour
{
	public Transform progression;
	public float progressVelocity;

	private float mProcentNow = 1;

	private Coroutine mProgressCoroutine;

	public void setProgress(float aValue01, bool aAnimated)
	{
		aValue01 = Mathf.Clamp01(aValue01);

		if (mProgressCoroutine != null)
		{
			StopCoroutine(mProgressCoroutine);
			mProgressCoroutine = null;
		}

		if (aAnimated && progressVelocity > 0 && gameObject.activeInHierarchy)
		{
			mProgressCoroutine = StartCoroutine(updateProgressCoroutine(aValue01));
		}
		else
		{
			updateProgress(aValue01);
		}
	}

	private IEnumerator updateProgressCoroutine(float aProcent)
	{
		float oldProcent = mProcentNow;
		float time = Mathf.Abs(mProcentNow - aProcent) / progressVelocity;
		float timeNow = 0;
		while (timeNow < time)
		{
			updateProgress(Mathf.Lerp(oldProcent, aProcent, timeNow / time));
			yield return null;
			timeNow += Time.unscaledDeltaTime;
		}
		updateProgress(aProcent);
		mProgressCoroutine = null;
	}

	private void updateProgress(float aProcent)
	{
		mProcentNow = aProcent;
		progression.localScale = new Vector3(aProcent, 1, 1);
	}
}
