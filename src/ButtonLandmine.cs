/*
 * Shows landmine readiness on its button: landmineData listeners toggle interactability and drive
 * a gray radial cooldown overlay, and down forwards presses to InterfaceManager. Start syncs
 * interactable from isReady before subscribing. The overlay's progress is left untouched until the
 * first callback arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLandmine : MonoBehaviour {
	public GrayRadialImage grayRadialImage;

	void Start() {
		updateButtonState();
		grayRadialImage.deltaAngle = 270;
		WeaponManager.getInstance().landmineData.addLandmineReadyListener(landmineReadyCallback);
		WeaponManager.getInstance().landmineData.addLandmineNotReadyListener(landmineNotReadyCallback);
		WeaponManager.getInstance().landmineData.addLandmineProgressListener(landmineProgressCallback);
	}

	void OnDestroy() {
		WeaponManager.getInstance().landmineData.removeLandmineReadyListener(landmineReadyCallback);
		WeaponManager.getInstance().landmineData.removeLandmineNotReadyListener(landmineNotReadyCallback);
		WeaponManager.getInstance().landmineData.removeLandmineProgressListener(landmineProgressCallback);
	}

	public void down() {
		InterfaceManager.getInstance().lanmineDown();
	}

	private void updateButtonState() {
		Button button = GetComponent<Button>();
		if (button != null) {
			// Without a Button component on this object, only the overlay changes.
			button.interactable = WeaponManager.getInstance().landmineData.isReady;
		}
	}

	private void landmineReadyCallback() {
		updateButtonState();
		grayRadialImage.progress = 0f;
	}

	private void landmineNotReadyCallback() {
		updateButtonState();
		grayRadialImage.progress = 1f;
	}

	private void landmineProgressCallback(float aProgress, bool aIsReady) {
		// aIsReady is ignored here; interactability changes only through the ready and not-ready
		// callbacks.
		grayRadialImage.progress = 1f - aProgress;
	}
}
