/*
 * Plays a reward video when pressed, and on completion reports the reward and adds the configured
 * bullet amount; declining does nothing.
 */
using UnityEngine;

public class ButtonAddBullets : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void downAdd(){
		if(AdsManager.getInstance().isRewardVideoReady) {AdsManager.getInstance().rewardVideoShow(this.rewardVideoComplete, this.rewardVideoDecline);}
	}

	private void rewardVideoComplete(){
		InterfaceManager.getInstance().downRewardAddBullets(true);
		WeaponManager.getInstance().bulletData.addBullet(MKSingletonMB<MrSTASettingManager>.getInstance().adsManagerSetting.countAddBullets);
	}

	private void rewardVideoDecline(){

	}
}
