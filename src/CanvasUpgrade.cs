/*
 * The upgrade window: buys, with headshots, the next magazine level of the active weapon and the
 * next level of the first weapon not yet open (its last level opens it), at the costs that
 * FirearmSetting defines. Closing it returns to the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasUpgrade : MonoBehaviour {
	public Text magazineText;
	public Text weaponText;

	void Start() {
		updateTexts();
	}

	/// <summary>
	/// Tries to buy one magazine level for the weapon that is active now. The weaponUpgraded and
	/// analytics calls run only when the purchase goes through, but the labels are redrawn either
	/// way.
	/// </summary>
	public void downMagazineUpgrade() {
		WeaponUpgradeSettings.WeaponData weaponData = WeaponSettingManager.getInstance().getWeaponDataActive();
		if (buy(weaponData.firearmSetting.magazineData)) {
			WeaponSettingManager.getInstance().weaponUpgraded(weaponData);
			AnalyticsManager.getInstance().MagazineUpgradeLevel(false, weaponData.firearmSetting.name, weaponData.firearmSetting.magazineData);
		}
		updateTexts();
	}

	public void downWeaponUpgrade() {
		WeaponUpgradeSettings.WeaponData weaponData = getWeaponDataToOpen();
		// By this point buy has already raised the level. If no further level is possible, the
		// weapon has just reached its last level and is opened, so the next getWeaponDataToOpen
		// moves on to the following weapon.
		if (weaponData != null && buy(weaponData.firearmSetting.upgradeLevelData)) {
			if (!weaponData.firearmSetting.upgradeLevelData.isCanUpgrade()) {
				weaponData.setOpen();
			}
			WeaponSettingManager.getInstance().weaponUpgraded(weaponData);
			AnalyticsManager.getInstance().WeaponUpgradeLevel(false, weaponData.firearmSetting.name, weaponData.firearmSetting.upgradeLevelData);
		}
		updateTexts();
	}

	public void downClose() {
		InterfaceManager.getInstance().downUpgradeWindowClose();
		Destroy(gameObject);
	}

	/// <summary>
	/// Returns false with nothing changed when aData is at its top level or the headshot total is
	/// below the cost. For example, 10 headshots against a cost of 7 leave 3, and the level rises
	/// by one.
	/// </summary>
	private bool buy(FirearmSetting.UpgradeBaseData aData) {
		int cost = aData.getNextLevelCost();
		if (!aData.isCanUpgrade() || StatisticManager.getInstance().headshotData.headshotTotalCount < cost) {
			return false;
		}
		StatisticManager.getInstance().headshotData.headshotTotalCount -= cost;
		aData.level++;
		return true;
	}

	/// <summary>
	/// Returns the first weapon in list order that is not open, or null once all are open.
	/// </summary>
	private WeaponUpgradeSettings.WeaponData getWeaponDataToOpen() {
		foreach (WeaponUpgradeSettings.WeaponData weaponData in WeaponSettingManager.getInstance().weaponUpgradeSettings.weaponDatas) {
			if (!weaponData.isOpen()) {
				return weaponData;
			}
		}
		return null;
	}

	/// <summary>
	/// Rebuilds both labels from the current data, so they track headshots spent and levels gained.
	/// </summary>
	private void updateTexts() {
		FirearmSetting active = WeaponSettingManager.getInstance().getWeaponDataActive().firearmSetting;
		magazineText.text = active.name + " magazine " + active.magazineData.getMagazineCapacity() + (active.magazineData.isCanUpgrade() ? ", next " + active.magazineData.getNextLevelCost() + " headshots" : ", max");

		WeaponUpgradeSettings.WeaponData next = getWeaponDataToOpen();
		weaponText.text = next == null ? "all weapons open" : next.firearmSetting.name + " " + next.firearmSetting.upgradeLevelData.level + "/" + next.firearmSetting.upgradeLevelData.levelMax + ", next " + next.firearmSetting.upgradeLevelData.getNextLevelCost() + " headshots";
	}
}
