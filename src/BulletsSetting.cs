/*
 * Asset holding the default bullet count as a single inspector value.
 */
using UnityEngine;

[CreateAssetMenu(fileName="BulletsSetting", menuName="data/BulletsSetting", order = 1)]
public class BulletsSetting : ScriptableObject
{
    public int bulletCountDefault;
}
