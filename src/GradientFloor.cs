/*
 * Keeps its own copy of the sprite's material and fades that copy's three gradient colors toward
 * white. setColors must run before setAlpha, because setAlpha interpolates from the colors saved
 * by setColors. setInvisible sets all three to white at once.
 */
using UnityEngine;

/// <summary> Класс градиента присоединенного к этажу. </summary>
public class GradientFloor : MonoBehaviour {
    /// <summary> Спрайт. </summary>
    public SpriteRenderer spriteRenderer;
    /// <summary> Цвета. </summary>
    private Color mColorTop;
    private Color mColorMid;
    private Color mColorBot;

    /////

    private void Awake() {
        // Assigning a new material as sharedMaterial means that later sharedMaterial edits change
        // only this object's copy. Gradient destroys this material when it replaces the object.
        spriteRenderer.sharedMaterial = new Material(spriteRenderer.material);
    }

    void Start() {

    }

	void Update () {
		
	}

    /// <summary> Установить цвета. </summary>
    public void setColors() {
        mColorTop = spriteRenderer.sharedMaterial.GetColor("_ColorTop");
        mColorMid = spriteRenderer.sharedMaterial.GetColor("_ColorMid");
        mColorBot = spriteRenderer.sharedMaterial.GetColor("_ColorBot");
    }

    /// <summary> Установить альфа-канал. </summary>
    public void setAlpha(float aT) {
        // aT 0 restores the saved colors and aT 1 gives white; Color.Lerp clamps aT.
        spriteRenderer.sharedMaterial.SetColor("_ColorTop", Color.Lerp(mColorTop, Color.white, aT));
        spriteRenderer.sharedMaterial.SetColor("_ColorMid", Color.Lerp(mColorMid, Color.white, aT));
        spriteRenderer.sharedMaterial.SetColor("_ColorBot", Color.Lerp(mColorBot, Color.white, aT));
    }

    /// <summary> Установить невидимость. </summary>
    public void setInvisible() {
        spriteRenderer.sharedMaterial.SetColor("_ColorTop", Color.white);
        spriteRenderer.sharedMaterial.SetColor("_ColorMid", Color.white);
        spriteRenderer.sharedMaterial.SetColor("_ColorBot", Color.white);
    }
}
