// Stand-in for Unity's UnityEngine.Collider2D, plain: a 2D shape on a GameObject that the physics
// stand-in (Physics2D) tests for overlaps; isTrigger makes a touch send OnTriggerEnter2D.
namespace UnityEngine {
    public class Collider2D : Behaviour {
        public bool isTrigger;
        public Vector2 offset;

        public Collider2D() { Physics2D.Register(this); }

        /// <summary>The world-space axis-aligned box of the shape (rotation ignored): centre and half size.</summary>
        internal virtual void GetWorldBox(out Vector2 center, out Vector2 halfSize) {
            Vector3 s = transform.lossyScale;
            center = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            halfSize = Vector2.zero;
        }
    }
}
