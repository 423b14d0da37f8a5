/*
 * While rage lasts, zooms the main camera and moves this transform toward the player, then undoes
 * both when rage finishes. Rage start and finish events each start a coroutine that moves a focus
 * fraction between 0 and the configured focus, while DOTween animates the orthographic size.
 * Update turns that fraction into a local offset toward the player.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class CameraRageEffect : MonoBehaviour
{
    public RageSetting rageSetting;

    private float mCameraOrthoSizeDefault;

    private bool mIsFocusToPlayer;
    private float mFocusToPlayer;

    private void Start()
    {
        // A negative value means the default size has not been captured yet; it is recorded on the
        // first rage start, so later zooms scale from the original size rather than a zoomed one.
        mCameraOrthoSizeDefault = -99;

        mIsFocusToPlayer = false;
        mFocusToPlayer = 0;

        MrPlayerStateManager.getInstance().addRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().addRageFinishListener(rageFinishCallback);
    }

    private void OnDestroy()
    {
        MrPlayerStateManager.getInstance().removeRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().removeRageFinishListener(rageFinishCallback);
    }

    private void Update()
    {
        if (mIsFocusToPlayer)
        {
            // The offset is a fraction of the vector from the parent to the player; with focus 0.3
            // and the player 5 units above, the camera moves 1.5 units up.
            Vector3 lVector = MrPlayer.getInstance().transform.position - transform.parent.position;
            lVector *= mFocusToPlayer;

            transform.localPosition = lVector;
        }
    }

    private IEnumerator updateProgressCoroutine(float aFocusToPlayerStart, float aFocusToPlayerFinish, float aTime)
    {
        float lTimeNow = 0;

        while (true)
        {
            // Interpolates from start to finish over aTime; the step that passes aTime snaps to
            // the exact finish value.
            lTimeNow += Time.deltaTime;

            if (lTimeNow > aTime)
            {
                mFocusToPlayer = aFocusToPlayerFinish;

                // A near-zero finish ends the follow and recentres, so zooming out leaves no
                // leftover offset.
                if (mFocusToPlayer < 0.001f)
                {
                    mIsFocusToPlayer = false;

                    this.transform.localPosition = Vector3.zero;
                }

                break;
            }

            mFocusToPlayer = Mathf.Lerp(aFocusToPlayerStart, aFocusToPlayerFinish, lTimeNow / aTime);

            yield return null;
        }
    }

    private void rageStartCallback()
    {
        if (mCameraOrthoSizeDefault < 0)
        {
            mCameraOrthoSizeDefault = Camera.main.orthographicSize;
        }

        if (rageSetting.camera.isWork)
        {
            mIsFocusToPlayer = true;
            StartCoroutine(updateProgressCoroutine(0, rageSetting.camera.focus, rageSetting.animationTimeOn));
            Camera.main.DOOrthoSize(rageSetting.camera.scale * mCameraOrthoSizeDefault, rageSetting.animationTimeOn);
        }
    }

    private void rageFinishCallback()
    {
        if (rageSetting.camera.isWork)
        {
            // Reverses the start: focus eases back to 0, which then clears the follow flag, while
            // the size returns to the captured default.
            StartCoroutine(updateProgressCoroutine(rageSetting.camera.focus, 0, rageSetting.animationTimeOff));
            Camera.main.DOOrthoSize(mCameraOrthoSizeDefault, rageSetting.animationTimeOff);
        }
    }
}
