using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary> Класс мины. </summary>
public class Landmine : MonoBehaviour {
    /// <summary>Префаб взрыва.</summary>
    public GameObject explosionPrefab;
    /// <summary>Точка появления взрыва. Если null, то в точке мины.</summary>
    public Transform explosionPoint;
    /// <summary>Урон.</summary>
    public int explosionDamage;
    /// <summary> Время до взрыва.</summary>
    public float timeToExplosion;

    /// <summary>Работает мина? Нужно для того, чтобы взорваться один раз.</summary>
    private bool mIsWork;

    //////

    private void Start () {
        mIsWork = true;
    }
	
	private void Update () {
		
	}

    private IEnumerator explosionCoroutine() {
        yield return new WaitForSeconds(timeToExplosion);
        Explosion02 explosion = GameObject.Instantiate(explosionPrefab, explosionPoint != null ? explosionPoint.position : transform.position, Quaternion.identity)
            .GetComponent<Explosion02>();
        if (explosion != null) {
            explosion.init(explosionDamage, EnemyBase.HitType.LANDMINE);
        }
        ActiveGameObjectsManager.getInstance().lanmineExplosion(this);
        Destroy(gameObject);
    }

    /// <summary> Срабатывание мины. </summary>
    public void OnTriggerEnter2D(Collider2D aOther) {
        if (aOther.CompareTag("enemy") && mIsWork) {
            mIsWork = false;
            StartCoroutine(explosionCoroutine());
        }
    }
}
