using UnityEngine;

public class ButtonAddBullets : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void downAdd(){
		InterfaceManager.getInstance().downRewardAddBullets(AdsManager.getInstance().isRewardVideoReady);
		if(AdsManager.getInstance().isRewardVideoReady) {AdsManager.getInstance().rewardVideoShow(this.rewardVideoComplete, this.rewardVideoDecline);}
	}

	private void rewardVideoComplete(){
		WeaponManager.getInstance().bulletData.addBullet(MKSingletonMB<MrSTASettingManager>.getInstance().adsManagerSetting.countAddBullets);
	}

	private void rewardVideoDecline(){

	}
}
