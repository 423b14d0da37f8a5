/*
 * Shows the sword's hit cooldown on the slash button as a gray radial overlay and forwards presses
 * to InterfaceManager, firing pressed and normal triggers on an optional icon animator. The three
 * swordHitData listeners registered in Start drive the overlay. OnDestroy removes them only while
 * the sword and its GameObject are still present.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAttackSlash : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public Animator iconAnimator;
	public GrayRadialImage grayRadialImage;

	private Sword mSword;

	void Start() {
		mSword = MrPlayer.getInstance().sword;

		grayRadialImage.deltaAngle = 270;
		grayRadialImage.progress = 0;

		mSword.swordHitData.addCooldownUpdatedListener(cooldownUpdatedCallback);
		mSword.swordHitData.addHitDisabledListener(hitDisabledCallback);
		mSword.swordHitData.addHitEnabledListener(hitEnabledCallback);
	}

	void OnDestroy() {
		if (mSword != null && mSword.gameObject != null) {
			mSword.swordHitData.removeCooldownUpdatedListener(cooldownUpdatedCallback);
			mSword.swordHitData.removeHitDisabledListener(hitDisabledCallback);
			mSword.swordHitData.removeHitEnabledListener(hitEnabledCallback);
		}
	}

	public void OnPointerDown(PointerEventData aEventData) {
		InterfaceManager.getInstance().slashDown();
		if (iconAnimator != null) {
			iconAnimator.SetTrigger("pressed");
		}
	}

	public void OnPointerUp(PointerEventData aEventData) {
		if (iconAnimator != null) {
			iconAnimator.SetTrigger("normal");
		}
	}

	private void hitEnabledCallback() {
		grayRadialImage.progress = 0f;
	}

	private void hitDisabledCallback() {
		grayRadialImage.progress = 1f;
	}

	private void cooldownUpdatedCallback(float aProgress) {
		// The overlay shrinks as the cooldown advances: at progress 0.25 it covers 0.75.
		grayRadialImage.progress = 1f - aProgress;
	}
}
