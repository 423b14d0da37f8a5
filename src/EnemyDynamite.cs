/*
 * Walking enemy that carries a dynamite object in place of its shield sprite. If isDynamiteDie is
 * set, it detonates the dynamite as it dies.
 */
using UnityEngine;

public class EnemyDynamite : enemyWalkHealth
{
    public GameObject dynamitePrefab;
    public bool isDynamiteDie;

    private GameObject mDynamite;

    public override EnemyBase.EnemyType enemyType
    {
        get
        {
            return EnemyType.WALK_DYNAMITE;
        }
    }

    public override void init(Floor aFloor, float aVelocity, GameObject aMhSpritePrefab)
    {
        base.init(aFloor, aVelocity, aMhSpritePrefab);

        // The shield sprite is hidden, and the dynamite is parented to its transform so it follows
        // that slot.
        mhSprite.character.ShieldRenderer.enabled = false;

        mDynamite = GameObject.Instantiate(dynamitePrefab, mhSprite.character.ShieldRenderer.transform);
        mDynamite.transform.localPosition = Vector3.zero;
        mDynamite.transform.localScale = Vector3.one;
    }

    protected override void onDied(HitType aHitType, bool aIsHeadshot, Vector2 aHitDir)
    {
        if (isDynamiteDie)
        {
            // Triggered before the base death handling, which destroys this enemy on the headshot
            // path.
            mDynamite.GetComponent<Barrel>().hit(9999);
        }
        base.onDied(aHitType, aIsHeadshot, aHitDir);
    }
}
