/*
 * Asset for a button tint blink: its duration, alpha and an enable flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName="ButtonBlinkTintSetting", menuName="data/ButtonBlinkTintSetting", order = 1)]
public class ButtonBlinkTintSetting : ScriptableObject
{
    public float Time;
    public float Alpha;

    public bool IsWork;
}
