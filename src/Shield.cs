/*
 * Takes hits for a host EnemyBase set by init, with health read from health.value in Start. Each
 * hit lowers shield health and sends a zero-damage hit to the enemy. At zero health the shield
 * sprite moves into a flying debris prefab or is hidden, and the shield object is turned off.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
    public MKRangeIntValue health;
    public GameObject deadShieldPrefab;
    private int mHealth;
    private EnemyBase mEnemyBase;

    public bool isDie { get { return mHealth <= 0; } }

    // Start is called before the first frame update
    void Start()
    {
        mHealth = health.value;
    }

    public void init(EnemyBase aEnemyBase) {
        mEnemyBase = aEnemyBase;
    }

    public bool hit(int aDamage, Collider2D aCollider2D, EnemyBase.HitType aHitType, Vector2 aHitDir) {
        if (isDie || mEnemyBase == null) {
            return false;
        }
        if (mEnemyBase.isDie) {
            return false;
        }
        // Melee and barrel hits break the shield at once, because health is zeroed before the
        // damage is subtracted.
        if (aHitType == EnemyBase.HitType.MELEE || aHitType == EnemyBase.HitType.BARREL) {
            mHealth = 0;
        }
        mHealth -= aDamage;
        mEnemyBase.hit(0, false, aCollider2D, aHitType, aHitDir);
        if (isDie) {
            if (deadShieldPrefab != null) {
                GameObject i_gameObject = Instantiate(deadShieldPrefab, mEnemyBase.mhSprite.character.ShieldRenderer.transform.position, mEnemyBase.mhSprite.character.ShieldRenderer.transform.rotation);
                // Reparenting the shield renderer under the debris and zeroing its local transform
                // makes the debris carry the visible shield.
                mEnemyBase.mhSprite.character.ShieldRenderer.transform.parent = i_gameObject.transform;
                mEnemyBase.mhSprite.character.ShieldRenderer.transform.localPosition = Vector3.zero;
                mEnemyBase.mhSprite.character.ShieldRenderer.transform.localRotation = Quaternion.identity;
                i_gameObject.GetComponent<FlyPart>().init(aHitDir);
            }else{
                mEnemyBase.mhSprite.character.ShieldRenderer.gameObject.SetActive(false);
            }
            gameObject.SetActive(false);
        }
        return true;
    }
}
