/*
 * Asset listing decor prefabs, with a flag for whether they may appear on the first floor.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName="DecorOption", menuName="data/DecorOption", order = 1)]
public class DecorOption : ScriptableObject
{
    public List<GameObject> decorPrefabs;

    public bool canSpawnInFirstFloor;
}
