/*
 * Places the camera so the bottom of its view sits at BottomPos. This runs once at start and, in
 * the editor, every frame while not playing or when AlwaysUpdate is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraStartPosBottom : MonoBehaviour
{
    public float BottomPos;
    public bool AlwaysUpdate = false;

    private void Start()
    {
        updatePosition();
    }

    public void Update()
    {
        if (Application.isEditor && (!Application.isPlaying || AlwaysUpdate))
        {
            updatePosition();
        }
    }

    private void updatePosition()
    {
        // Orthographic size is half the visible height, so the centre is bottom plus size; x and z
        // are set to 0.
        transform.position = new Vector3(0, BottomPos + Camera.main.orthographicSize, 0);
    }
}
