/*
 * Flies a headshot sprite from its spawn point to a UI target, then records a headshot in
 * statistics and destroys itself. Start converts the target into world space and derives the
 * flight time from distance divided by speed. It also fades and scales the sprite in with DOTween.
 * Update recomputes the target every frame and moves the sprite along an eased path.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> Класс эффекта попадания в голову. </summary>
public class HeadshotEffect : MonoBehaviour {
    public SpriteRenderer spriteRenderer;
    /// <summary> Конечная позиция. </summary>
    public RectTransform endPosition;
    /// <summary> Скорость. Переменная имеет единицы измерения : Unity units per second. </summary>
    public MKRangeValue velocity;
    /// <summary> Время анимации появления.</summary>
    public MKRangeValue timeAnimationShow;

    private Vector3 mBeginPosition;
    private Vector3 mEndPosition;
    private float mTimeAnimationNow;
    private float mTimeAnimation;

    /////

    private void Start() {
        mBeginPosition = transform.position;

        mEndPosition = Vector3.zero;
        // The RectTransform's position is used as a screen point and projected through Camera.main
        // onto the rectangle's plane.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(
            endPosition,
            (Vector2)endPosition.transform.position,
            Camera.main,
            out mEndPosition);

        // Example: a distance of 6 units at a speed of 3 gives 2 seconds.
        mTimeAnimation = (mEndPosition - mBeginPosition).magnitude / velocity.value;

        float showTime = timeAnimationShow.value;

        Color colorStart = spriteRenderer.color;
        float alphaFinish = colorStart.a;
        colorStart.a = 0;
        spriteRenderer.color = colorStart;

        // Starts from zero alpha and zero scale and tweens back to the values set in the editor.
        spriteRenderer.DOFade(alphaFinish, showTime);

        float scale = transform.transform.localScale.x;
        transform.transform.localScale = Vector3.zero;
        transform.DOScale(scale, showTime);
    }

    private void Update () {
        mTimeAnimationNow += Time.deltaTime;
        // The headshot is recorded only when the flight finishes.
        if (mTimeAnimationNow > mTimeAnimation) {
            StatisticManager.getInstance().headshotData.addHeadshot();
            Destroy(gameObject);
        } else {
            RectTransformUtility.ScreenPointToWorldPointInRectangle(
                endPosition,
                (Vector2)endPosition.transform.position,
                Camera.main,
                out mEndPosition);

            transform.position = new Vector3(
                Mathf.Lerp(mBeginPosition.x, mEndPosition.x, ease(mTimeAnimationNow / mTimeAnimation)),
                Mathf.Lerp(mBeginPosition.y, mEndPosition.y, ease(mTimeAnimationNow / mTimeAnimation)),
                0);
        }
	}

    /// <summary> Ease-функция.</summary>
    private float ease(float aT) {
        // Quadratic ease-in: at half the time, a quarter of the distance has been covered.
        return (aT * aT);
    }
}
