/*
 * Base behaviour for decor sprites. init finds the SpriteRenderer if it is not assigned, flips it
 * at random when isCanFlip is set, and applies one uniform scale drawn from the scale range.
 * Unity's Start forwards to the virtual start, so subclasses can hook setup there.
 */
using UnityEngine;

using Dreamteck.Splines;
using Dreamteck;

public class DecorBackgroundBase : MonoBehaviour {

    public SpriteRenderer spriteRenderer;

    public MKRangeValue scale;

    public bool isCanFlip;

    // Use this for initialization
    void Start() {
        start();
    }

    protected virtual void start() {

    }

    public virtual void init(Floor aFloor, bool aIsHang, int aOrderBackground, int aOrderForeground) {
        if (spriteRenderer == null) {
            spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }
        // There is a 50% chance of a horizontal flip.
        if (isCanFlip && UnityEngine.Random.value > 0.5f) {
            spriteRenderer.flipX = true;
        }

        float s = scale.value;
        transform.localScale = new Vector3(s, s, s);      
    }
}
