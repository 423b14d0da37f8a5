/*
 * Empty component, used here as the element type of LevelManagerLocal.Levels.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
}
