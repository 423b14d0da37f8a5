/*
 * Public methods either destroy the host object or only deactivate it.
 */
using UnityEngine;

public class MKDestroyer : MonoBehaviour
{
    void Start()
    {
    }

    public void destroyGameObject()
    {
        // Unity defers the actual destruction until the current frame ends.
        Destroy(gameObject);
    }

    public void deactivate()
    {
        gameObject.SetActive(false);
    }

}
