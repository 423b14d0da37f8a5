// Stand-in for Unity's UnityEngine.Camera, plain: an orthographic 2D camera at its transform. Camera.main is the
// first enabled camera tagged "MainCamera" among live objects; the pixel size comes from Screen.
namespace UnityEngine {
    public sealed class Camera : Behaviour {
        private float m_OrthographicSize = 5f;
        private Color m_BackgroundColor = new Color(0.192156866f, 0.3019608f, 0.474509805f, 0f);

        public static Camera main {
            get {
                foreach (Camera camera in FindObjectsOfType<Camera>()) {
                    if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera")) {
                        return camera;
                    }
                }
                return null;
            }
        }

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return pixelHeight == 0 ? 1f : pixelWidth / (float)pixelHeight; } }

        // Screen pixels (origin bottom-left) to world; z is the distance along the camera's forward axis.
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float halfHeight = m_OrthographicSize;
            float halfWidth = m_OrthographicSize * aspect;
            float nx = pixelWidth == 0 ? 0f : position.x / pixelWidth * 2f - 1f;
            float ny = pixelHeight == 0 ? 0f : position.y / pixelHeight * 2f - 1f;
            Vector3 local = new Vector3(nx * halfWidth, ny * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }
}
