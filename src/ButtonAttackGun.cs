/*
 * Keeps the gun attack button's interactable state in step with the shared bullet count,
 * subscribing in Start and unsubscribing in OnDestroy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonAttackGun : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	void Start() {
		WeaponManager.getInstance().bulletData.addSetBulletCountListener(setBulletCountCallback);
		// Calling the callback once with wasEmpty false can only disable the button, so starting
		// with zero bullets leaves it off.
		setBulletCountCallback(WeaponManager.getInstance().bulletData.bulletCount, false);
	}

	void OnDestroy() {
		WeaponManager.getInstance().bulletData.removeSetBulletCountListener(setBulletCountCallback);
	}

	public void OnPointerDown(PointerEventData eventData) {
		if (WeaponManager.getInstance().bulletData.bulletCount > 0) {
		}
	}

	public void OnPointerUp(PointerEventData eventData) {
		if (WeaponManager.getInstance().bulletData.bulletCount > 0) {
		}
	}

	private void setBulletCountCallback(int bulletCount, bool wasEmpty) {
		if (wasEmpty) {
			GetComponent<Button>().interactable = true;
		}

		// This check runs after the re-enable, so a callback with wasEmpty true and zero bullets
		// still leaves the button disabled.
		if (bulletCount <= 0) {
			GetComponent<Button>().interactable = false;
		}
	}
}
