/*
 * Offers two ways to gain bullets, spending stored headshots or watching a reward video, and keeps
 * its labels and buttons in step with the current state. Both purchase paths end in buySucces,
 * which adds the configured bullet amount to the weapon and then refreshes all three nested data
 * groups through updatePanel. Start refreshes once and subscribes to headshot count changes, and
 * OnDestroy removes the same callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AddBulletsPanel : MonoBehaviour {

	#region DATA

	[Serializable]
	public class HeadshotBuyData{
		public Button			button;
		public int				headshotCount;
		public Text				text01;
		public Text				text02;

		public void update(){
			// The button is enabled only when the stored total reaches the price, so a total of 4
			// against a price of 5 disables it.
			button.interactable = StatisticManager.getInstance().headshotData.headshotTotalCount >= headshotCount;
			string count = string.Empty+headshotCount;

			if(text01 != null) {text01.text = count;}
			if(text02 != null) {text02.text = count;}

		}
	}

	[Serializable]
	public class BulletData{

		public Text				text01;
		public Text				text02;

		public int		bulletsCount{
			get{return MKSingletonMB<MrSTASettingManager>.getInstance().adsManagerSetting.countAddBullets;}
		}

		public void update(){
			// The amount is read from the ads settings on every refresh, so a setting of 20 shows
			// as "x20".
			var text = "x"+bulletsCount;

			if(text01 != null) {text01.text = text;}
			if(text02 != null) {text02.text = text;}

		}
	}

	[Serializable]
	public class RewardBuyData{
		public Button			button;

		public void update(){
			button.interactable = AdsManager.getInstance().isRewardVideoReady;
		}
	}

	#endregion


	public BulletData					bulletData;
	public HeadshotBuyData				headshotBuyData;
	public RewardBuyData				rewardBuyData;

	private void Start(){
		this.updatePanel();

		StatisticManager.getInstance().headshotData.addHeadshotCountUpdatedListener(this.headshotCountUpdatedCallback);
	}

	private void OnDestroy(){
		StatisticManager.getInstance().headshotData.removeHeadshotCountUpdatedListener(this.headshotCountUpdatedCallback);
	}

	public void downRewardBuy(){
		// Readiness is checked again at press time because the button state is set only when the
		// panel refreshes.
		if(AdsManager.getInstance().isRewardVideoReady) {AdsManager.getInstance().rewardVideoShow(this.rewardBuySucces, null);}
	}

	private void rewardBuySucces(){
		InterfaceManager.getInstance().downRewardAddBullets(true);
		this.buySucces();
	}

	public void downHeadshotBuy(){
		// This repeats the button's check so that a button left enabled cannot spend below the
		// price.
		if(StatisticManager.getInstance().headshotData.headshotTotalCount >= headshotBuyData.headshotCount){
			StatisticManager.getInstance().headshotData.headshotTotalCount -= headshotBuyData.headshotCount;

			this.buySucces();

			MKAudioManager.getInstance().playSound("ammoBuy01");
		}
	}

	private void buySucces(){
		// Both paths grant the same amount from settings, then refresh so the buttons reflect the
		// new totals.
		WeaponManager.getInstance().bulletData.addBullet(this.bulletData.bulletsCount);

		this.updatePanel();
	}

	private void updatePanel(){
		this.bulletData.update();
		this.headshotBuyData.update();
		this.rewardBuyData.update();
	}

	private void headshotCountUpdatedCallback(int aHeadshotCount, int aHeadshotTotalCount, bool aIsHeadshot){
		this.updatePanel();
	}
}
