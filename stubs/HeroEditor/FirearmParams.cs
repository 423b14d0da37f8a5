// Stand-in for the HeroEditor character asset's Assets.HeroEditor.Common.Data.FirearmParams, plain:
// the data of one firearm: its name and kind, the magazine, the rate of fire, the projectile it
// shoots and how fast, and how long a reload takes. FirearmFire fires by these.
using System;
using HeroEditor.Common.Enums;
using UnityEngine;

namespace Assets.HeroEditor.Common.Data {
    [Serializable]
    public class FirearmParams {
        public string Name;
        public WeaponType weaponType = WeaponType.Firearms1H;
        /// <summary>Shots before a reload; 0 or less: no reload is ever needed.</summary>
        public int MagazineCapacity;
        /// <summary>Shots per minute while the fire button is held.</summary>
        public float FireRateInMinute = 600f;
        /// <summary>Instantiated at the firearm's FireTransform for each shot (needs a Rigidbody2D, one is added otherwise).</summary>
        public GameObject ProjectilePrefab;
        /// <summary>Speed of the projectile in world units per second, along the barrel.</summary>
        public float ProjectileSpeed = 20f;
        /// <summary>Seconds (scaled game time) a reload takes.</summary>
        public float ReloadTime = 1f;
    }
}
