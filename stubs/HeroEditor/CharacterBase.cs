// Stand-in for the HeroEditor character asset's CharacterBase, plain: what a character wears and
// holds (the weapon kind and sprites) and its Animator.
using System.Collections.Generic;
using HeroEditor.Common.Enums;
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    public class CharacterBase : MonoBehaviour {
        public Animator Animator;
        public WeaponType WeaponType;
        public Sprite PrimaryMeleeWeapon;
        public List<Sprite> Firearms = new List<Sprite>();

        /// <summary>Puts the equipment's sprites on the character's renderers.</summary>
        public virtual void Initialize() {
        }

        /// <summary>Gives the Animator the weapon kind, as the int parameter "WeaponType".</summary>
        public void UpdateAnimationParams() {
            if (Animator != null) { Animator.SetInteger("WeaponType", (int)WeaponType); }
        }

        /// <summary>Starts the Animator afresh from its default state.</summary>
        public void ResetAnimation() {
            if (Animator != null) { Animator.Rebind(); }
        }
    }
}
