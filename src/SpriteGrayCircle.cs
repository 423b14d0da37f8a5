/*
 * Feeds a circular progress shader on a sprite with its direction, angle range, fill and the
 * sprite's UV center. Awake gives the renderer its own material copy. It then pushes the
 * serialized values back through the setters, so the copy matches the inspector. OnDestroy
 * destroys that copy.
 */
using UnityEngine;

public class SpriteGrayCircle : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    /// <summary>
    /// Hidden serialized backing fields keep values between sessions. Only the setters clamp them
    /// and write them to the material.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private bool mClockwise;
    [HideInInspector]
    [SerializeField]
    private float mDeltaAngle;
    [HideInInspector]
    [SerializeField]
    private float mProgress;
    public bool clockwise
    {
        get { return mClockwise; }
        set
        {
            mClockwise = value;
            // -1 runs the shader clockwise, 1 the other way.
            spriteRenderer.sharedMaterial.SetFloat("_KofAngle", mClockwise ? -1 : 1);
        }
    }

    public float deltaAngle
    {
        get { return mDeltaAngle; }
        set
        {
            // Clamped to plus or minus 360 degrees, then passed in radians: 180 becomes π.
            if (value > 360)
            {
                value = 360;
            }
            else if (value < -360)
            {
                value = -360;
            }
            mDeltaAngle = value;
            spriteRenderer.sharedMaterial.SetFloat("_AngleDelta", mDeltaAngle * Mathf.Deg2Rad);
        }
    }

    public float progress
    {
        get { return mProgress; }
        set
        {
            // Clamped to 0..1; 1.4 is stored as 1.
            if (value > 1)
            {
                value = 1;
            }
            else if (value < 0)
            {
                value = 0;
            }
            mProgress = value;
            spriteRenderer.sharedMaterial.SetFloat("_Progress", mProgress);
        }
    }

    private void Awake()
    {
        // Copying before any SetFloat makes later sharedMaterial writes change only this
        // renderer's copy, not the asset other sprites share.
        spriteRenderer.material = new Material(spriteRenderer.sharedMaterial);
        updateTextureData();
        clockwise = mClockwise;
        deltaAngle = mDeltaAngle;
        progress = mProgress;
    }

    private void OnDestroy()
    {
        // Destroys the copy made in Awake.
        Destroy(spriteRenderer.sharedMaterial);
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void updateTextureData()
    {
        // set center
        Texture2D texture = spriteRenderer.sprite.texture;
        // The sprite's rect centre in UV space, so atlas-packed sprites work too. A rect at x 64,
        // width 32 in a 256-wide texture gives (64+16)/256 = 0.3125. Call again after changing the
        // sprite.
        Rect rect = spriteRenderer.sprite.textureRect;
        spriteRenderer.sharedMaterial.SetFloat("_UVCenterX", (rect.x + rect.width * 0.5f) / texture.width);
        spriteRenderer.sharedMaterial.SetFloat("_UVCenterY", (rect.y + rect.height * 0.5f) / texture.height);
    }
}
