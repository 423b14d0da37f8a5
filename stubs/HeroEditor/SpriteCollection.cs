// Stand-in for the HeroEditor character asset's HeroEditor.Common.SpriteCollection, plain: a data
// asset listing the weapon sprite groups by kind; the start program fills it.
using System.Collections.Generic;
using UnityEngine;

namespace HeroEditor.Common {
    public class SpriteCollection : ScriptableObject {
        public List<SpriteGroupEntry> Firearms1H = new List<SpriteGroupEntry>();
        public List<SpriteGroupEntry> Firearms2H = new List<SpriteGroupEntry>();
        public List<SpriteGroupEntry> MeleeWeapon1H = new List<SpriteGroupEntry>();
    }
}
