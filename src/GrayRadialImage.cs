/*
 * UI twin of SpriteGrayCircle for uGUI buttons: a gray radial cooldown overlay drawn by the radial
 * gray material on an Image. deltaAngle (clamped to +-360) and progress (clamped to 0..1) go to the
 * same material properties. Awake gives the Image its own copy of the material, so each button keeps
 * its own progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrayRadialImage : MonoBehaviour
{
	public Image image;
	public bool clockwise;
	[HideInInspector]
	[SerializeField]
	private float mDeltaAngle;
	[HideInInspector]
	[SerializeField]
	private float mProgress;

	public float deltaAngle
	{
		get { return mDeltaAngle; }
		set
		{
			if (value > 360)
			{
				value = 360;
			}
			else if (value < -360)
			{
				value = -360;
			}
			mDeltaAngle = value;
			image.material.SetFloat("_AngleDelta", mDeltaAngle * Mathf.Deg2Rad);
		}
	}

	public float progress
	{
		get { return mProgress; }
		set
		{
			if (value > 1)
			{
				value = 1;
			}
			else if (value < 0)
			{
				value = 0;
			}
			mProgress = value;
			image.material.SetFloat("_Progress", mProgress);
		}
	}

	private void Awake()
	{
		image.material = new Material(image.material);
		updateTextureData();
		image.material.SetFloat("_KofAngle", clockwise ? -1 : 1);
		deltaAngle = mDeltaAngle;
		progress = mProgress;
	}

	private void updateTextureData()
	{
		// The shader turns around the sprite's centre in texture UV space.
		if (image.sprite == null)
		{
			return;
		}
		Texture2D texture = image.sprite.texture;
		Rect rect = image.sprite.textureRect;
		image.material.SetFloat("_UVCenterX", (rect.x + rect.width * 0.5f) / texture.width);
		image.material.SetFloat("_UVCenterY", (rect.y + rect.height * 0.5f) / texture.height);
	}
}
