/*
 * Enables the aim button only while bullets remain and at least one weapon is opened. The check is
 * repeated on bullet count changes and firearm pickups through listeners that Start adds and
 * OnDestroy removes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAim : MonoBehaviour {

	private Button mButton;

	private void Start () {
		this.mButton = this.GetComponent<Button>();

		this.updateInteractable();

		WeaponManager.getInstance().bulletData.addSetBulletCountListener(this.setBulletCountCallback);

		WeaponSettingManager.getInstance().addFireArmPickupListener(this.fireArmPickupCallback);
	}

	private void OnDestroy() {
		WeaponManager.getInstance().bulletData.removeSetBulletCountListener(this.setBulletCountCallback);

		WeaponSettingManager.getInstance().removeFireArmPickupListener(this.fireArmPickupCallback);
	}

	private void Update () {}

	public void downAim(){
		InterfaceManager.getInstance().aimActivate();
	}

	private void updateInteractable(){
		// Both conditions must hold, so 0 bullets disables the button even when weapons are
		// opened.
		this.mButton.interactable = WeaponManager.getInstance().bulletData.bulletCount > 0 && WeaponSettingManager.getInstance().weaponUpgradeSettings.getOpenedWeaponDatas().Count > 0;
	}

	private void setBulletCountCallback(int aBulletCount, bool aWasEmpty){
		this.updateInteractable();
	}

	private void fireArmPickupCallback(MrPlayerNameWeapons.FirearamData aFirearamData){
		this.updateInteractable();
	}
}
