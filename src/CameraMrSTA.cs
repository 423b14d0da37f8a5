/*
 * Defines Start, OnDestroy and a screen-id callback, all with empty bodies, so the component does
 * nothing at runtime.
 */
using UnityEngine;

public class CameraMrSTA : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnDestroy()
    {
    }

    private void screenIdUpdateCallback(int aScreenId)
    {
    }
}
