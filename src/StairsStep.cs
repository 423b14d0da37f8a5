/*
 * Holds inspector references to one stair step's two sprites and two transforms.
 */
using UnityEngine;

public class StairsStep : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    public SpriteRenderer backSpriteRenderer;

    public Transform stepUp;
    public Transform step01;

    private void Start()
    {

    }
}
