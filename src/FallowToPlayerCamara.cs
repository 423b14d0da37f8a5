/*
 * Makes the camera follow the player upward, keeping it at least a set height above the player and
 * never above maxYPos. That height is larger while a banner shows, and banner events shift the
 * camera by the difference.
 */
using UnityEngine;
using DG.Tweening;

public class FallowToPlayerCamara : MonoBehaviour
{
    public float maxDelta;
    public float maxDeltaBanner;
    public float fallowDamping;

    public float maxYPos;

    private float mMaxDeltaNow;

    private void Start()
    {
        // Picks the margin from the banner state at start; if a banner is already up,
        // bannerShowCallback also moves the camera up.
        if (AdsManager.getInstance().isBannerShow)
        {
            this.bannerShowCallback();
        }
        else
        {
            mMaxDeltaNow = maxDelta;
        }

        AdsManager.getInstance().addBannerShowListener(bannerShowCallback);
        AdsManager.getInstance().addBannerHideListener(bannerHideCallback);
    }

    private void OnDestroy()
    {
        AdsManager.getInstance().removeBannerShowListener(bannerShowCallback);
        AdsManager.getInstance().removeBannerHideListener(bannerHideCallback);
    }

    private void Update()
    {
        // Catches up only when the camera is closer than the margin above the player, so it never
        // follows a falling player down; damping scales the per-frame lerp.
        if (transform.position.y - MrPlayer.getInstance().transform.position.y < mMaxDeltaNow)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, MrPlayer.getInstance().transform.position.y + mMaxDeltaNow, transform.position.z), Time.deltaTime * fallowDamping);
        }

        // The cap is applied after the follow, so it always wins.
        if (transform.position.y > maxYPos)
        {
            transform.position = new Vector3(transform.position.x, maxYPos, transform.position.z);
        }
    }

    private void bannerHideCallback()
    {
        mMaxDeltaNow = maxDelta;
        // With maxDelta 3 and maxDeltaBanner 4, the camera moves 1 unit down here over 0.3 s, and
        // 1 unit up when the banner shows.
        transform.DOMoveY(transform.position.y - (maxDeltaBanner - maxDelta), 0.3f);
    }

    private void bannerShowCallback()
    {
        mMaxDeltaNow = maxDeltaBanner;
        transform.DOMoveY(transform.position.y + (maxDeltaBanner - maxDelta), 0.3f);
    }
}
