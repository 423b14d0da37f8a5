// Stand-in for the HeroEditor character asset's Firearm, plain: the firearm a character holds: its
// params, the transform at the muzzle, the trigger and reload mechanism (Fire) and the shots fired
// from the current magazine.
using System;
using Assets.HeroEditor.Common.Data;
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    [Serializable]
    public class Firearm {
        public FirearmParams Params;
        public Transform FireTransform;
        public FirearmFire Fire;
        public int AmmoShooted;

        public Firearm() {
            Fire = new FirearmFire(this);
        }
    }
}
