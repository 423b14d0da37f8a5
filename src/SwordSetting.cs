/*
 * Asset of sword settings: hit count, cooldown time and a magazine prefab.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SwordSetting", menuName = "data/SwordSetting", order = 1)]
public class SwordSetting : ScriptableObject {

    public int hitCount;
    public float cooldownTime;
    public GameObject magazinePrefab;
}
