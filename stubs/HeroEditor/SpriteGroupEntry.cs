// Stand-in for the HeroEditor character asset's HeroEditor.Common.SpriteGroupEntry, plain: a named
// item (a weapon) and the sprites it is drawn with.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HeroEditor.Common {
    [Serializable]
    public class SpriteGroupEntry {
        public string Name;
        public List<Sprite> Sprites = new List<Sprite>();
    }
}
