// Stand-in for Unity's 2D physics engine, plain: once per fixed step it moves each Rigidbody2D by its
// velocity, then finds the collider pairs that start to touch and sends OnTriggerEnter2D(other) to
// both objects, as Unity does. A pair counts when both colliders are enabled on active objects, at
// least one of them is a trigger and at least one is attached to a Rigidbody2D (on its object or a
// parent), and not both to the same one. Shapes are axis-aligned boxes; a body's move during the
// step is swept, so a fast projectile does not pass through a target between two steps. A pair
// that stays touching does not fire again until it separates (or one collider is disabled).
using System;
using System.Collections.Generic;

namespace UnityEngine {
    internal static class Physics2D {
        static readonly List<Collider2D> s_Colliders = new List<Collider2D>();
        static readonly List<Rigidbody2D> s_Bodies = new List<Rigidbody2D>();
        static HashSet<long> s_Touching = new HashSet<long>();

        static Physics2D() {
            EngineHooks.FixedStep += Step;
            EngineHooks.Reset += Clear;
        }

        internal static void Register(Collider2D c) { s_Colliders.Add(c); }

        internal static void Register(Rigidbody2D rb) { s_Bodies.Add(rb); }

        static void Clear() {
            s_Colliders.Clear();
            s_Bodies.Clear();
            s_Touching.Clear();
        }

        static bool IsLive(Component c) {
            return c.gameObject != null && !c.gameObject.m_IsAsset && c.gameObject.activeInHierarchy;
        }

        struct Shape {
            public Collider2D collider;
            public Rigidbody2D body;
            public Vector2 center;
            public Vector2 halfSize;
            public Vector2 move;
        }

        static void Step() {
            s_Colliders.RemoveAll(c => !Object.IsAlive(c));
            s_Bodies.RemoveAll(b => !Object.IsAlive(b));

            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody2D rb in s_Bodies) {
                rb.m_StepMove = Vector2.zero;
                if (!IsLive(rb)) { continue; }
                rb.m_StepMove = rb.velocity * dt;
                rb.transform.position += (Vector3)rb.m_StepMove;
            }

            List<Shape> shapes = new List<Shape>();
            foreach (Collider2D c in s_Colliders) {
                if (!c.enabled || !IsLive(c)) { continue; }
                Shape s = new Shape { collider = c, body = c.GetComponentInParent<Rigidbody2D>() };
                c.GetWorldBox(out s.center, out s.halfSize);
                s.move = s.body != null ? s.body.m_StepMove : Vector2.zero;
                shapes.Add(s);
            }

            HashSet<long> touching = new HashSet<long>();
            List<KeyValuePair<Collider2D, Collider2D>> entered = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < shapes.Count; i++) {
                for (int j = i + 1; j < shapes.Count; j++) {
                    Shape a = shapes[i], b = shapes[j];
                    if (a.body == null && b.body == null) { continue; }
                    if (ReferenceEquals(a.body, b.body)) { continue; }
                    if (!a.collider.isTrigger && !b.collider.isTrigger) { continue; }
                    if (!Touches(a, b)) { continue; }
                    long key = Key(a.collider, b.collider);
                    touching.Add(key);
                    if (!s_Touching.Contains(key)) { entered.Add(new KeyValuePair<Collider2D, Collider2D>(a.collider, b.collider)); }
                }
            }
            s_Touching = touching;

            foreach (KeyValuePair<Collider2D, Collider2D> pair in entered) {
                if (Object.IsAlive(pair.Key) && Object.IsAlive(pair.Value)) { pair.Key.gameObject.SendMessage("OnTriggerEnter2D", pair.Value); }
                if (Object.IsAlive(pair.Key) && Object.IsAlive(pair.Value)) { pair.Value.gameObject.SendMessage("OnTriggerEnter2D", pair.Key); }
            }
        }

        static long Key(Collider2D a, Collider2D b) {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) { int t = x; x = y; y = t; }
            return ((long)x << 32) | (uint)y;
        }

        /// <summary>Whether box a, moving by a.move this step, met box b, moving by b.move (a slab test
        /// of a's centre path, relative to b, against b grown by a's half size).</summary>
        static bool Touches(Shape a, Shape b) {
            Vector2 end = a.center - b.center;
            Vector2 d = a.move - b.move;
            Vector2 start = end - d;
            Vector2 e = a.halfSize + b.halfSize;
            float tEnter = 0f, tExit = 1f;
            for (int axis = 0; axis < 2; axis++) {
                float p = axis == 0 ? start.x : start.y;
                float v = axis == 0 ? d.x : d.y;
                float ext = axis == 0 ? e.x : e.y;
                if (Math.Abs(v) < 1e-9f) {
                    if (p <= -ext || p >= ext) { return false; }
                    continue;
                }
                float t1 = (-ext - p) / v, t2 = (ext - p) / v;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tEnter = Math.Max(tEnter, t1);
                tExit = Math.Min(tExit, t2);
                if (tEnter >= tExit) { return false; }
            }
            return true;
        }
    }
}
