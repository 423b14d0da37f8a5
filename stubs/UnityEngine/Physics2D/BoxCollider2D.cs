// Stand-in for Unity's UnityEngine.BoxCollider2D, plain: a box of the given size around its offset,
// scaled by the object's lossyScale; kept axis-aligned (rotation is ignored).
using System;

namespace UnityEngine {
    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1f, 1f);

        internal override void GetWorldBox(out Vector2 center, out Vector2 halfSize) {
            base.GetWorldBox(out center, out halfSize);
            Vector3 s = transform.lossyScale;
            halfSize = new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f);
        }
    }
}
