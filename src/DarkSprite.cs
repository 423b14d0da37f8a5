/*
 * Tints every SpriteRenderer under a root object by one brightness factor that depends on where a
 * gradient transform sits vertically among a list of reference points. init must be called before
 * the first Update, because Update reads the gradient transform and the sprite list that init
 * stores. init also saves each renderer's starting color. Each Update then computes a single
 * factor and scales every saved color's RGB by it, keeping the alpha.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> Класс яркости спрайтов. </summary>
public class DarkSprite : MonoBehaviour {
    /// <summary> Данные яркости.</summary>
    [System.Serializable]
    public class BrightnessData {
        /// <summary>Точка позиции яркости.</summary>
        public Transform point; //< Точка яркости.
        /// <summary>Яркость.</summary>
        public float brightness; //< Яркость.
    }

    /// <summary> Данные яркости для спрайта.</summary>
    private class DarkSpriteData {
        /// <summary> Спрайт.</summary>
        public SpriteRenderer spriteRenderer;
        /// <summary> Дефолтный цвет.</summary>
        public Color defaultColor;
        /// <summary> Новый цвет.</summary>
        public Color newColor;

        /// <summary> Конструктор яркости для спрайта.</summary>
        public DarkSpriteData(SpriteRenderer aSpriteRenderer) {
            // The default color is saved once, here, so each frame multiplies the original color
            // and the darkening does not build up over frames.
            spriteRenderer = aSpriteRenderer;
            defaultColor = spriteRenderer.color;
            newColor = defaultColor;
        }
    }

    /// <summary> Список данных яркости.</summary>
    public List<BrightnessData> brightnessDatas;
    /// <summary> Трансформ позиции градиента.</summary>
    private Transform mGradientPosition;
    /// <summary> Список данных свечения для спрайтов.</summary>
    private List<DarkSpriteData> mDarkSpriteDatas;

    /////

    private void Start () {
		
	}
	
	private void Update () {
        // -99 means that no point has been found yet; the check below treats any value under -1 as
        // "not found".
        float darkness = -99.0f;
        // The body runs exactly once: the break at its end leaves the loop on the first pass.
        do {
            if (brightnessDatas[0].point.position.y < mGradientPosition.transform.position.y) {
                darkness = brightnessDatas[0].brightness;
            }

            for (int i = 1; i < brightnessDatas.Count; i++) {
                if (brightnessDatas[i].point.position.y < mGradientPosition.transform.position.y) {
                    // The first point below the gradient, taken in list order, picks the pair. For
                    // points at y 10 (brightness 1) and y 0 (brightness 0.2) with the gradient at
                    // y 4, t = (10-4)/(10-0) = 0.6, giving 0.52. Mathf.Lerp clamps t to 0..1.
                    darkness = Mathf.Lerp(
                        brightnessDatas[i - 1].brightness,
                        brightnessDatas[i].brightness,
                        (brightnessDatas[i - 1].point.transform.position.y - mGradientPosition.transform.position.y) 
                        /
                        (brightnessDatas[i - 1].point.transform.position.y - brightnessDatas[i].point.transform.position.y));
                    break;
                }   
            }

            // When no point lies below the gradient, the last entry's brightness is used.
            if (darkness < -1) {
                darkness = brightnessDatas[brightnessDatas.Count - 1].brightness;
            }
            break;
        } while (true);

        foreach (DarkSpriteData dsd in mDarkSpriteDatas) {
            if (dsd != null && dsd.spriteRenderer != null) {
                // Only RGB is scaled, so the alpha stays at its default value.
                dsd.newColor.r = dsd.defaultColor.r * darkness;
                dsd.newColor.g = dsd.defaultColor.g * darkness;
                dsd.newColor.b = dsd.defaultColor.b * darkness;

                dsd.spriteRenderer.color = dsd.newColor;
            }
        }
    }

    /////

    public void init(Transform aGradientPosition, GameObject aRootGameObject) {
        mGradientPosition = aGradientPosition;

        mDarkSpriteDatas = new List<DarkSpriteData>();
        // With no arguments, GetComponentsInChildren includes the root itself but skips inactive
        // objects.
        SpriteRenderer[] darkSprites = aRootGameObject.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer ss in darkSprites) {
            mDarkSpriteDatas.Add(new DarkSpriteData(ss));
        }
    }
}
