// Stand-in for the HeroEditor character asset's Character, plain: the renderers of a character's
// parts (the host wires the ones its prefab has), its melee weapon and its firearm, whose trigger
// (Firearm.Fire) it runs each frame.
using System.Collections.Generic;
using HeroEditor.Common.Enums;
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    public class Character : CharacterBase {
        public SpriteRenderer HeadRenderer;
        public SpriteRenderer EarsRenderer;
        public SpriteRenderer HairRenderer;
        public SpriteRenderer BeardRenderer;
        public SpriteRenderer HelmetRenderer;
        public SpriteRenderer GlassesRenderer;
        public SpriteRenderer MaskRenderer;
        public SpriteRenderer EarringsRenderer;
        public SpriteRenderer CapeRenderer;
        public SpriteRenderer BackRenderer;
        public SpriteRenderer ShieldRenderer;
        public SpriteRenderer PrimaryMeleeWeaponRenderer;
        public SpriteRenderer PrimaryMeleeWeaponTrailRenderer;
        public SpriteRenderer SecondaryMeleeWeaponRenderer;
        public SpriteRenderer SecondaryMeleeWeaponTrailRenderer;
        public List<SpriteRenderer> EyesRenderers = new List<SpriteRenderer>();
        public List<SpriteRenderer> EyebrowsRenderers = new List<SpriteRenderer>();
        public List<SpriteRenderer> MouthRenderers = new List<SpriteRenderer>();
        public List<SpriteRenderer> BodyRenderers = new List<SpriteRenderer>();
        public List<SpriteRenderer> ArmorRenderers = new List<SpriteRenderer>();
        public List<SpriteRenderer> BowRenderers = new List<SpriteRenderer>();
        public List<SpriteRenderer> FirearmsRenderers = new List<SpriteRenderer>();

        public MeleeWeapon MeleeWeapon;
        public Firearm Firearm = new Firearm();

        bool HoldsFirearm { get { return WeaponType == WeaponType.Firearms1H || WeaponType == WeaponType.Firearms2H; } }

        /// <summary>The firearm renderers show Firearms (in order) while a firearm is held; the primary
        /// melee renderer shows PrimaryMeleeWeapon.</summary>
        public override void Initialize() {
            for (int i = 0; i < FirearmsRenderers.Count; i++) {
                if (FirearmsRenderers[i] == null) { continue; }
                bool shown = HoldsFirearm && Firearms != null && i < Firearms.Count;
                FirearmsRenderers[i].sprite = shown ? Firearms[i] : null;
            }
            if (PrimaryMeleeWeaponRenderer != null) { PrimaryMeleeWeaponRenderer.sprite = PrimaryMeleeWeapon; }
        }

        void Update() {
            if (Firearm != null && Firearm.Fire != null) { Firearm.Fire.Run(HoldsFirearm, Time.deltaTime); }
        }
    }
}
