// Stand-in for the HeroEditor character asset's LayerManager, plain: src only holds a reference to
// one (the sprite sorting it does is drawing, which the stand-in does not do).
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    public class LayerManager : MonoBehaviour {
    }
}
