// Stand-in for the HeroEditor character asset's MeleeWeapon, plain: the melee weapon of a character,
// with the transform at its cutting edge.
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    public class MeleeWeapon : MonoBehaviour {
        public Transform Edge;
    }
}
