// Stand-in for Unity's UnityEngine.RectTransformUtility, plain: screen point to the world point on a rect's plane.
namespace UnityEngine {
    public static class RectTransformUtility {
        // Casts a ray through the screen point (along the camera's forward axis for an orthographic camera, or
        // along +z from the point itself when cam is null) onto the plane of the rect; false when they are parallel.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint) {
            worldPoint = Vector2.zero;
            Vector3 origin;
            Vector3 direction;
            if (cam == null) {
                origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
                direction = Vector3.forward;
            } else {
                origin = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
                direction = cam.transform.rotation * Vector3.forward;
            }
            Vector3 normal = rect.rotation * Vector3.forward;
            float denominator = Dot(direction, normal);
            if (Mathf.Abs(denominator) < 1e-6f) {
                return false;
            }
            float distance = Dot(rect.position - origin, normal) / denominator;
            worldPoint = origin + direction * distance;
            return true;
        }

        private static float Dot(Vector3 a, Vector3 b) {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }
    }
}
