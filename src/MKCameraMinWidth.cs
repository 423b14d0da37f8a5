/*
 * Keeps the main orthographic camera's visible half-width between minWidth and maxWidth by
 * rescaling orthographicSize at Start, and again in the editor when UpdateCameraAspect is ticked
 * or AlwaysUpdate is on.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MKCameraMinWidth : MonoBehaviour {
    public float minWidth;
    public float maxWidth;

    public bool UpdateCameraAspect = false;
    public bool AlwaysUpdate = false;

    // Sử dụng cho việc khởi tạo
    void Start () {
        updateResulutions();
    }
	
    void updateResulutions() {
        // The half-width in world units is the orthographic size times the aspect ratio: size 5 on
        // a 1:2 screen gives 2.5, and a minWidth of 4 then sets the size to 5*4/2.5 = 8, so the
        // half-width becomes exactly 4.
        float width = (Camera.main.orthographicSize) * (Screen.width / (float)Screen.height);
        if(width < minWidth) {
            Camera.main.orthographicSize = (Camera.main.orthographicSize * minWidth) / width;
        } else if (width > maxWidth) {
            Camera.main.orthographicSize = (Camera.main.orthographicSize * maxWidth) / width;
        }
    }

	// Cập nhật được gọi mỗi khung hình
	void Update () {
        if(Application.isEditor) {
            if (UpdateCameraAspect || AlwaysUpdate) {
                // Cleared after one run, so ticking it in the inspector works as a one-shot
                // button.
                UpdateCameraAspect = false;
                updateResulutions();
            }
        }
	}
}
