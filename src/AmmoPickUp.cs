/*
 * Ammo that a floor places on its stairs: the hero walking over it gets the current level's bullet
 * count, and it is gone.
 */
using UnityEngine;

public class AmmoPickUp : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D aOther) {
		if (aOther.CompareTag("player")) {
			WeaponManager.getInstance().bulletData.addBullet(LevelManager.getInstance().currentLevelData.ammoData.bulletCount.getValue());
			Destroy(gameObject);
		}
	}
}
