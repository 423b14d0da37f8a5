/*
 * Enables the weapon-switch button only when more than one weapon is open and bullets remain, and
 * forwards presses to InterfaceManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSwitchGun : MonoBehaviour {
	private int mFirearamsCount;

	void Start() {
		// The opened-weapon count is read only here, so later checks use the value from Start.
		mFirearamsCount = WeaponSettingManager.getInstance().weaponUpgradeSettings.getOpenedWeaponDatas().Count;

		if (mFirearamsCount <= 1) {
			GetComponent<Button>().interactable = false;
		}

		setBulletCountCallback(WeaponManager.getInstance().bulletData.bulletCount, false);
		WeaponManager.getInstance().bulletData.addSetBulletCountListener(setBulletCountCallback);

		WeaponSettingManager.getInstance().addFireArmPickupListener(fireArmPickupCallback);
	}

	void OnDestroy() {
		WeaponManager.getInstance().bulletData.removeSetBulletCountListener(setBulletCountCallback);
		WeaponSettingManager.getInstance().removeFireArmPickupListener(fireArmPickupCallback);
	}

	void Update() {
	}

	public void downSwitch() {
		InterfaceManager.getInstance().switchWeaponDown();
	}

	private void setBulletCountCallback(int aBulletCount, bool aWasEmpty) {
		// Re-enabling after an empty magazine also needs more than one weapon. A count of zero or
		// less disables the button regardless, since that check runs last.
		if (aWasEmpty && mFirearamsCount > 1) {
			GetComponent<Button>().interactable = true;
		}

		if (aBulletCount <= 0) {
			GetComponent<Button>().interactable = false;
		}
	}

	private void fireArmPickupCallback(MrPlayerNameWeapons.FirearamData firearamData) {
	}
}
