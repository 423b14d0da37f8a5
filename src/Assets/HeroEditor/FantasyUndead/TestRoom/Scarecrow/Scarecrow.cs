/*
 * Plays this object's Impact animation when a Character strikes near it. Start finds an active
 * Character in the scene and subscribes to the custom events of the AnimationEvents component on
 * that Character's Animator. OnDestroy removes the same handler, so the Character stops calling
 * into a destroyed object.
 */
using Assets.HeroEditor.Common.CharacterScripts;
using DG.Tweening;
using UnityEngine;

namespace Assets.HeroEditor.FantasyUndead.TestRoom.Scarecrow
{
    public class Scarecrow : MonoBehaviour
    {
        public Animator Animator;
        public Character Character;

        public void Start()
        {
            Character = FindObjectOfType<Character>();

            if (Character != null)
            {
                Character.Animator.GetComponent<AnimationEvents>().OnCustomEvent += OnAnimationEvent;
            }
        }

        public void OnDestroy()
        {
            if (Character != null)
            {
                Character.Animator.GetComponent<AnimationEvents>().OnCustomEvent -= OnAnimationEvent;
            }
        }

        private void OnAnimationEvent(string eventName)
        {
            // Only Hit events count, and only within 1.5 world units of the weapon edge. For
            // example, 1.2 triggers the impact and 1.6 does not.
            if (eventName == "Hit" && Vector2.Distance(Character.MeleeWeapon.Edge.position, transform.position) < 1.5f)
            {
                Animator.SetTrigger("Impact");
            }
        }
    }
}
