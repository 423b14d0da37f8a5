/*
 * Asset pairing a default sprite material with a blink material, a blink duration and an enable
 * flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName="BlinkSetting", menuName="data/BlinkSetting", order = 1)]
public class BlinkSetting : ScriptableObject
{
    public bool isWork;
    public Material spriteDefault;
    public Material blink;

    public float timeBlink;
}
