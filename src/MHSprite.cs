/*
 * Drives a HeroEditor character's Animator through the bool parameters Idle, Run, Crouch and
 * DieBack and the int parameter Dead. Each public method sets the flags for one pose.
 */
using Assets.HeroEditor.Common.CharacterScripts;
using HeroEditor.Common;
using UnityEngine;

public class MHSprite : MonoBehaviour
{
    public Character character;
    void Start()
    {
        init();
    }
    void Update()
    {
    }
    private void init()
    {
    }
    public void crouchAnimation()
    {
        // Only Crouch is set, so Run and Idle keep whatever values they had.
        character.Animator.SetBool("Crouch", true);
    }
    public void runAnimation()
    {
        character.Animator.SetBool("Idle", false);
        character.Animator.SetBool("Run", true);
        character.Animator.SetBool("Crouch", false);
    }
    public void idleAnimation()
    {
        character.Animator.SetBool("Run", false);
        character.Animator.SetBool("Idle", true);
        character.Animator.SetBool("Crouch", false);
    }
    public void dieAnimation()
    {
        // Idle is left unchanged here.
        character.Animator.SetBool("Crouch", false);
        character.Animator.SetBool("Run", false);
        character.Animator.SetBool("DieBack", true);
        character.Animator.SetInteger("Dead", 1);
    }
}
