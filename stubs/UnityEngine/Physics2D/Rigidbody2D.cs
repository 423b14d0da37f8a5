// Stand-in for Unity's UnityEngine.Rigidbody2D, plain: a body that the physics stand-in (Physics2D)
// moves by its velocity each fixed step (no gravity, no forces); colliders on its object or its
// children take part in trigger contacts through it.
namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;

        /// <summary>How far the last fixed step moved the body (used to catch fast bodies passing through).</summary>
        internal Vector2 m_StepMove;

        public Rigidbody2D() { Physics2D.Register(this); }
    }
}
