/*
 * Marks the upgrade button when the headshot total can pay for an upgrade, and opens the upgrade
 * canvas on press. OnEnable hides the arrow and the first-time objects; Start then checks
 * affordability. The first time, as recorded in PlayerPrefs, it shows the arrow blink plus the
 * back, front and blink pulse, otherwise only the arrow blink unless showOnlyFirst is set. Both
 * coroutines reschedule themselves until this GameObject is deactivated or destroyed.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ButtonUpgradeOpen : MonoBehaviour {
	private const string IS_FIRST = "ButtonUpgradeOpen.isFirst02";

	public bool showOnlyFirst;
	public GameObject canvasUpgradePrefab;
	public BlinkData blinkData;
	public FirstBlinkData firstBlinkData;

	void Start() {
		if (haveBuyUpgrade()) {
			// The flag defaults to 1 and is cleared here, so the first-time effect appears only
			// once for the stored preferences.
			if (PlayerPrefs.GetInt(IS_FIRST, 1) == 1) {
				PlayerPrefs.SetInt(IS_FIRST, 0);
				blinkData.arrow.SetActive(true);
				StartCoroutine(animationBlinkCoroutine());
				firstBlinkData.back.SetActive(true);
				firstBlinkData.front.SetActive(true);
				StartCoroutine(animationFirstBlinkCoroutine());
			} else {
				if (!showOnlyFirst) {
					blinkData.arrow.SetActive(true);
					StartCoroutine(animationBlinkCoroutine());
				}
			}
		}
	}

	private void OnEnable() {
		blinkData.image.color = new Color(1, 1, 1, 0);
		blinkData.arrow.SetActive(false);

		firstBlinkData.back.SetActive(false);
		firstBlinkData.front.SetActive(false);
	}

	public void down() {
		InterfaceManager.getInstance().downUpgradeWindowOpen();
		Instantiate(canvasUpgradePrefab);
	}

	private bool haveBuyUpgrade() {
		WeaponUpgradeSettings.WeaponData activeWeaponData = WeaponSettingManager.getInstance().getWeaponDataActive();
		// The button counts as affordable when the active weapon's magazine can still be upgraded
		// and its next level costs no more than the headshot total.
		if (activeWeaponData.firearmSetting.magazineData.isCanUpgrade() && StatisticManager.getInstance().headshotData.headshotTotalCount >= activeWeaponData.firearmSetting.magazineData.getNextLevelCost()) {
			return true;
		}

		foreach(WeaponUpgradeSettings.WeaponData weaponData in WeaponSettingManager.getInstance().weaponUpgradeSettings.weaponDatas) {
			// Only the first unopened weapon in the list is checked, and its result is returned
			// without looking further.
			if (!weaponData.isOpen()) {
				return StatisticManager.getInstance().headshotData.headshotTotalCount >= weaponData.firearmSetting.upgradeLevelData.getNextLevelCost();
			}
		}

		return false;
	}

	private IEnumerator animationBlinkCoroutine() {
		yield return new WaitForSeconds(blinkData.time);

		if (blinkData.image.color.a < 0.01f) {
			blinkData.image.color = new Color(1, 1, 1, blinkData.alpha);
		} else {
			blinkData.image.color = new Color(1, 1, 1, 0);
		}

		StartCoroutine(animationBlinkCoroutine());
	}

	private IEnumerator animationFirstBlinkCoroutine() {
		yield return new WaitForSeconds(firstBlinkData.time);
		firstBlinkData.blink.SetActive(!firstBlinkData.blink.activeSelf);
		StartCoroutine(animationFirstBlinkCoroutine());
	}


	[Serializable]
	public class BlinkData {
		public float time;
		public float alpha;
		public Image image;
		public GameObject arrow;
	}

	[Serializable]
	public class FirstBlinkData {
		public float time;
		public GameObject blink;
		public GameObject back;
		public GameObject front;
	}
}
