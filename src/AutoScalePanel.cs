/*
 * Scales this element down uniformly so that it never exceeds its parent's width, and resets the
 * scale when it fits.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoScalePanel : MonoBehaviour{

	private void Start() {
		this.scalePanel();
	}

	private void Update() {}

	public void scalePanel() {
		RectTransform rtChild  = GetComponent<RectTransform>();
		RectTransform rtParent = transform.parent.GetComponent<RectTransform>();

		if (rtChild != null && rtParent != null) {
			if (rtChild.rect.width > rtParent.rect.width) {
				// A child 800 wide in a parent 400 wide gets a scale of 0.5 on x and y, while z
				// stays 1.
				rtChild.localScale = new Vector3(rtParent.rect.width / rtChild.rect.width, rtParent.rect.width / rtChild.rect.width, 1.0f);

			}else{
				rtChild.localScale = Vector3.one;
			}
		}
	}
}
