/*
 * Shows the weapon's bullet count as text and follows its changes from Start until OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletCount : MonoBehaviour {

	public Text bulletText;


	// Use this for initialization
	void Start () {
		if(this.bulletText == null) this.bulletText = this.GetComponent<Text>();
		WeaponManager.getInstance().bulletData.addSetBulletCountListener(this.setBulletCountCallback);
		// The callback is called once directly so the label is correct before the first change
		// event arrives.
		this.setBulletCountCallback(WeaponManager.getInstance().bulletData.bulletCount, false);
	}

	private void OnDestroy(){
		WeaponManager.getInstance().bulletData.removeSetBulletCountListener(this.setBulletCountCallback);
	}

	private void setBulletCountCallback(int aBulletCount, bool aWasEmpty){
		if(this.bulletText != null) this.bulletText.text = string.Empty+aBulletCount;
	}
}
