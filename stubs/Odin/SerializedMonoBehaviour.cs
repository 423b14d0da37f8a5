// Stand-in for Odin Inspector's Sirenix.OdinInspector.SerializedMonoBehaviour, plain: a MonoBehaviour whose extra
// (Odin-serialized) fields live as ordinary object state here, so it adds nothing to UnityEngine.MonoBehaviour.
using UnityEngine;

namespace Sirenix.OdinInspector {
    public abstract class SerializedMonoBehaviour : MonoBehaviour {
    }
}
