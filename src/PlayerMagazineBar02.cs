/*
 * Shows the magazine as a row of bullet icons under bulletIconTransform, keeping mAmmos in step
 * with the icons it creates. Icons are rebuilt on weapon switch or upgrade. Each bullet-count
 * change hides the icons past the rounds left. Each fired bullet outside rage launches a flying
 * copy of the last visible icon. During rage, two coroutines call each other to pulse the icons
 * and the unlimited sprite until rage ends. Listeners are added in Start and removed in OnDestroy.
 */
using DG.Tweening;
using HeroEditor.Common;
using HeroEditor.Common.Enums;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMagazineBar02 : MonoBehaviour
{
    /// <summary>
    /// Upper limit on icons drawn. A 40-round magazine with maxAmmoDraw 10 gets 10 icons.
    /// </summary>
    public int maxAmmoDraw;
    public GameObject bulletAmmoPrefab;
    public float deltaPosBulletAmmo;
    public AnimationData animationData;
    public SpriteRenderer unlimitedSprite;
    public Transform bulletIconTransform;
 
    private MrPlayer mMrPlayer;
    /// <summary>
    /// Magazine capacity at the last rebuild, or -99 before the first one.
    /// </summary>
    private int mOldMagazineCapacity;
    private List<GameObject> mAmmos;

    void Start()
    {
        mAmmos = new List<GameObject>();
        mOldMagazineCapacity = -99;
        animationData.isAnimation = false;
        mMrPlayer = MrPlayer.getInstance();

        // The unlimited sprite starts fully transparent and only shows during the rage pulse.
        unlimitedSprite.color = new Color(1, 1, 1, 0);

        WeaponManager.getInstance().bulletData.addSetBulletCountListener(setBulletCountCallback);
        WeaponManager.getInstance().bulletData.addBulletCreatedListener(bulletCreatedCallback);
        WeaponManager.getInstance().addWeaponSwitchListener(weaponSwitchCallback);
        WeaponSettingManager.getInstance().addWeaponUpgradedListener(weaponUpgradedCallback);
        MrPlayerStateManager.getInstance().addRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().addRageFinishListener(rageFinishCallback);
    }

    void OnDestroy()
    {
        WeaponManager.getInstance().bulletData.removeSetBulletCountListener(setBulletCountCallback);
        WeaponManager.getInstance().bulletData.removeBulletCreatedListener(bulletCreatedCallback);
        WeaponManager.getInstance().removeWeaponSwitchListener(weaponSwitchCallback);
        WeaponSettingManager.getInstance().removeWeaponUpgradedListener(weaponUpgradedCallback);
        MrPlayerStateManager.getInstance().removeRageStartListener(rageStartCallback);
        MrPlayerStateManager.getInstance().removeRageFinishListener(rageFinishCallback);
    }

    void Update()
    {
    }

    void createAmmoIcon()
    {
        mOldMagazineCapacity = mMrPlayer.mhSprite.character.Firearm.Params.MagazineCapacity;
        int max = mOldMagazineCapacity;
        if (max > maxAmmoDraw)
        {
            max = maxAmmoDraw;
        }
        // This centres the row on the parent. With 5 icons and delta 0.2, x runs 0.4, 0.2, 0,
        // -0.2, -0.4.
        float posStartX = ((float)max - 1) / 2 * deltaPosBulletAmmo;
        for (int i = 0; i < max; i++)
        {
            GameObject ammoIcon = Instantiate(bulletAmmoPrefab, bulletIconTransform);
            ammoIcon.transform.localScale = Vector3.one;
            ammoIcon.transform.localPosition = new Vector3(posStartX - deltaPosBulletAmmo * i, 0, 0);
            mAmmos.Add(ammoIcon);
        }
    }

    /// <summary>
    /// Fades everything in over timeToAlpha and holds for timeAlpha. It then hands over to the
    /// fade-out, unless the object is inactive, where starting a coroutine would fail.
    /// </summary>
    IEnumerator animationAlpha1()
    {
        foreach (var ammo in mAmmos)
        {
            ammo.GetComponent<SpriteRenderer>().DOFade(1, animationData.timeToAlpha);
        }
        unlimitedSprite.DOFade(1, animationData.timeToAlpha);
        yield return new WaitForSeconds(animationData.timeToAlpha + animationData.timeAlpha);
        if (gameObject.activeSelf)
        {
            StartCoroutine(animationAlpha0());
        }
    }

    IEnumerator animationAlpha0()
    {
        // The pulse continues only while rage holds the flag. Once it is cleared, this branch
        // fades just the unlimited sprite, leaving the icons at full alpha from the last fade-in.
        if (animationData.isAnimation)
        {
            foreach (var ammo in mAmmos)
            {
                ammo.GetComponent<SpriteRenderer>().DOFade(0, animationData.timeToAlpha);
            }
            unlimitedSprite.DOFade(0, animationData.timeToAlpha);
            yield return new WaitForSeconds(animationData.timeToAlpha + animationData.timeAlpha);
            if (gameObject.activeSelf)
            {
                StartCoroutine(animationAlpha1());
            }
        }
        else
        {
            unlimitedSprite.DOFade(0, animationData.timeToAlpha);
        }
    }

    void updateAmmoVisable(int aBulletCount)
    {
        int capacity = mMrPlayer.mhSprite.character.Firearm.Params.MagazineCapacity;
        // Despite its name, this is the rounds left in the magazine, capped by the bullets left.
        // Magazine 12 with 5 shot and 4 bullets gives 4.
        int ammoShooted = capacity - mMrPlayer.mhSprite.character.Firearm.AmmoShooted;
        if (aBulletCount < ammoShooted)
        {
            ammoShooted = aBulletCount;
        }

        for (int i = 0; i < mAmmos.Count; i++)
        {
            // Icon i stays visible while i is below the rounds left, so the first-created icons
            // remain. Rounds beyond the drawn icons do not show.
            mAmmos[i].SetActive(ammoShooted > i);
        }
    }

    /// <summary>
    /// Serializable so the timings can be set in the inspector. isAnimation is runtime-only and
    /// hidden.
    /// </summary>
    [System.Serializable]
    public class AnimationData
    {
        public float timeToAlpha;
        public float timeAlpha;

        [HideInInspector]
        public bool isAnimation;
    }

    private void setBulletCountCallback(int aBulletCount, bool aWasEmpty)
    {
        updateAmmoVisable(aBulletCount);
        
    }

    private void weaponSwitchCallback(WeaponType aWeaponType)
    {
        // Melee leaves an empty row. Firearms rebuild the row and sync it to the current bullet
        // count. Other weapon types leave the row as it is.
        switch (aWeaponType)
        {
            case WeaponType.Melee1H:
                {
                    bulletIconTransform.removeAllChild();
                    mAmmos.Clear();
                    break;
                }
            case WeaponType.Firearms1H:
            case WeaponType.Firearms2H:
                {
                    bulletIconTransform.removeAllChild();
                    mAmmos.Clear();
                    createAmmoIcon();
                    updateAmmoVisable(WeaponManager.getInstance().bulletData.bulletCount);
                    break;
                }
        }
    }

    private void bulletCreatedCallback()
    {
        // No flying icon appears during rage. The loop keeps the last active icon in the list,
        // which is the leftmost visible one.
        if (!MrPlayerStateManager.getInstance().isRage)
        {
            Transform ammoTransform = null;
            foreach (var ammo in mAmmos)
            {
                if (ammo.activeSelf)
                {
                    ammoTransform = ammo.transform;
                }
            }

            if (ammoTransform != null)
            {
                // The flying copy is created at the icon's world position with no parent. It is
                // launched upward through FlyPart when that component exists.
                var flyingAmmo = Instantiate(bulletAmmoPrefab, ammoTransform.position, Quaternion.identity);
                flyingAmmo.transform.localScale = Vector3.one;
                var flyPart = flyingAmmo.GetComponent<FlyPart>();
                if (flyPart != null)
                {
                    flyPart.init(Vector2.up);
                    flyPart.enabled = true;
                }
            }
        }
    }

    private void weaponUpgradedCallback()
    {
        // Rebuilds only when icons exist, so an upgrade while holding melee does not draw a row.
        if (mAmmos.Count > 0)
        {
            bulletIconTransform.removeAllChild();
            mAmmos.Clear();
            createAmmoIcon();
            updateAmmoVisable(WeaponManager.getInstance().bulletData.bulletCount);
        }
    }

    private void rageStartCallback()
    {
        // The flag is set before the loop starts so it keeps cycling. StopAllCoroutines prevents a
        // second loop from an earlier rage running alongside.
        animationData.isAnimation = true;
        StopAllCoroutines();
        if (gameObject.activeSelf)
        {
            StartCoroutine(animationAlpha0());
        }
        
        Animator animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetBool("unlimited", true);
        }
    }

    private void rageFinishCallback()
    {
        // Clearing the flag ends the pulse at the next fade-out step instead of cutting it at
        // once.
        animationData.isAnimation = false;
        Animator animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetBool("unlimited", false);
        }
    }
}
