/*
 * Explosive barrel on a floor step (tag "barrel"); the dynamite an enemy carries is one too. Hits
 * take its health down, and when none is left it explodes once, like Landmine: an Explosion02 that
 * hurts enemies as a BARREL hit, the barrel explosion event (camera shake), then it is destroyed.
 */
using UnityEngine;

public class Barrel : MonoBehaviour
{
	/// <summary>Explosion prefab, with an Explosion02.</summary>
	public GameObject explosionPrefab;
	/// <summary>Where the explosion appears; the barrel's own position if null.</summary>
	public Transform explosionPoint;
	/// <summary>Damage the explosion deals to each enemy it touches.</summary>
	public int explosionDamage = 1;
	/// <summary>Damage the barrel takes before it explodes.</summary>
	public int health = 1;

	private int mHealth;
	private bool mIsWork;

	private void Awake()
	{
		mHealth = health;
		mIsWork = true;
	}

	/// <summary>Returns false once the barrel has exploded, so a bullet flies on.</summary>
	public bool hit(int aDamage)
	{
		if (!mIsWork)
		{
			return false;
		}

		mHealth -= aDamage;
		if (mHealth <= 0)
		{
			explode();
		}
		return true;
	}

	private void explode()
	{
		mIsWork = false;
		if (explosionPrefab != null)
		{
			Explosion02 explosion = Instantiate(explosionPrefab, explosionPoint != null ? explosionPoint.position : transform.position, Quaternion.identity)
				.GetComponent<Explosion02>();
			if (explosion != null)
			{
				explosion.init(explosionDamage, EnemyBase.HitType.BARREL);
			}
		}
		ActiveGameObjectsManager.getInstance().barrelExplosion(this);
		Destroy(gameObject);
	}
}
