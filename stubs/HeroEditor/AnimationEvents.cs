// Stand-in for the HeroEditor character asset's AnimationEvents, plain: sits on the object of the
// character's Animator; a clip's animation event calls CustomEvent(name) (the host sets that up with
// Animator.AddClipEvent(parameter, time, "CustomEvent", name)), which raises OnCustomEvent(name).
using System;
using UnityEngine;

namespace Assets.HeroEditor.Common.CharacterScripts {
    public class AnimationEvents : MonoBehaviour {
        public event Action<string> OnCustomEvent;

        public void CustomEvent(string eventName) {
            if (OnCustomEvent != null) { OnCustomEvent(eventName); }
        }
    }
}
