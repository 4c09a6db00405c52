// Plain stand-in of the Unity engine (written from the callers in src/): minimal 2D physics, Rigidbody2D moved by velocity and gravity, box and circle colliders, Physics2D.Raycast, and the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's 2D physics with axis-aligned shapes. Step moves every live Rigidbody2D,
    /// then pushes dynamic solid colliders out along the shorter axis of overlap. It then compares
    /// the pairs touching within ContactOffset against s_Touching from the last step to send Enter
    /// and Exit messages. Raycast tests each live collider with Cast and sorts the hits by
    /// distance.
    /// </summary>
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    // A dynamic body falls by gravity and moves by its velocity each physics step, and is pushed
    // out of the solid colliders that are not its own; a kinematic body only moves by its velocity.
    // The mass is 1.
    public sealed class Rigidbody2D : Component
    {
        [SerializeField]
        bool m_IsKinematic;
        [SerializeField]
        float m_GravityScale = 1f;
        Vector2 m_Force;

        public Vector2 velocity { get; set; }

        public bool isKinematic
        {
            get => m_IsKinematic;
            set => m_IsKinematic = value;
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse)
                velocity += force;
            else
                m_Force += force;
        }

        internal void Move(float dt)
        {
            if (!m_IsKinematic)
                velocity += (Physics2D.Gravity * m_GravityScale + m_Force) * dt;
            m_Force = Vector2.zero;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public struct Bounds
    {
        internal Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        internal Vector3 center { get; }
        public Vector3 extents { get; }
        internal Vector3 min => center - extents;
        internal Vector3 max => center + extents;
    }

    // The 3D collider, only as a type that is looked for.
    public class Collider : Component
    {
    }

    public abstract class Collider2D : Behaviour
    {
        [SerializeField]
        bool m_IsTrigger;
        [SerializeField]
        Vector2 m_Offset;

        public Vector2 offset
        {
            get => m_Offset;
            set => m_Offset = value;
        }

        internal bool isTrigger => m_IsTrigger;

        internal Rigidbody2D attachedRigidbody => gameObject.GetComponentInParent<Rigidbody2D>();

        internal Vector2 center => transform.TransformPoint(m_Offset);

        internal Vector2 scale => new Vector2(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));

        // World axis-aligned bounds; rotation is ignored.
        public abstract Bounds bounds { get; }

        // The distance along the ray to the shape, or -1 when it misses.
        internal virtual float Cast(Vector2 origin, Vector2 direction)
        {
            Bounds b = bounds;
            float near = 0f, far = float.MaxValue;
            for (int axis = 0; axis < 2; axis++)
            {
                float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                float lo = axis == 0 ? b.min.x : b.min.y, hi = axis == 0 ? b.max.x : b.max.y;
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi)
                        return -1f;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1f;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField]
        Vector2 m_Size = Vector2.one;

        public Vector2 size
        {
            get => m_Size;
            set => m_Size = value;
        }

        public override Bounds bounds => new Bounds(center, Vector2.Scale(m_Size, scale));
    }

    public sealed class CircleCollider2D : Collider2D
    {
        [SerializeField]
        float m_Radius = 0.5f;

        internal float worldRadius => m_Radius * Mathf.Max(scale.x, scale.y);

        public override Bounds bounds => new Bounds(center, Vector2.one * (2f * worldRadius));

        internal override float Cast(Vector2 origin, Vector2 direction)
        {
            Vector2 m = origin - center;
            float b = m.x * direction.x + m.y * direction.y;
            float c = m.sqrMagnitude - worldRadius * worldRadius;
            if (c <= 0f)
                return 0f;
            float discriminant = b * b - c;
            return b > 0f || discriminant < 0f ? -1f : -b - (float)Math.Sqrt(discriminant);
        }
    }

    // Filters by layer when a layer mask is set; trigger colliders are left out.
    public struct ContactFilter2D
    {
        bool m_UseLayerMask;
        int m_LayerMask;

        public void SetLayerMask(int layerMask)
        {
            m_LayerMask = layerMask;
            m_UseLayerMask = true;
        }

        internal bool Accepts(Collider2D collider) =>
            !collider.isTrigger && (!m_UseLayerMask || (m_LayerMask & 1 << collider.gameObject.layer) != 0);
    }

    public struct RaycastHit2D
    {
        internal RaycastHit2D(Collider2D collider, Vector2 point, float distance)
        {
            this.collider = collider;
            this.point = point;
            this.distance = distance;
        }

        public Collider2D collider { get; }
        internal Vector2 point { get; }
        internal float distance { get; }
    }

    public struct ContactPoint2D
    {
        internal ContactPoint2D(Vector2 point) => this.point = point;

        public Vector2 point { get; }
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other, ContactPoint2D[] contacts)
        {
            gameObject = other;
            this.contacts = contacts;
        }

        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; }
    }

    public static class Physics2D
    {
        const float ContactOffset = 0.01f;
        static readonly Dictionary<(Collider2D, Collider2D), bool> s_Touching = new Dictionary<(Collider2D, Collider2D), bool>();

        internal static readonly Vector2 Gravity = new Vector2(0f, -9.81f);

        // The hits, nearest first, as many as results holds; a ray that starts inside a collider
        // hits it at distance 0.
        public static int Raycast(Vector2 origin, Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance)
        {
            Vector2 dir = ((Vector3)direction).normalized;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D collider in PlayerLoop.Live<Collider2D>())
            {
                if (!contactFilter.Accepts(collider))
                    continue;
                float d = collider.Cast(origin, dir);
                if (d >= 0f && d <= distance)
                    hits.Add(new RaycastHit2D(collider, origin + dir * d, d));
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            int count = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < count; i++)
                results[i] = hits[i];
            return count;
        }

        internal static void Reset() => s_Touching.Clear();

        // One step: bodies move, dynamic ones are pushed out of solid colliders, then the pairs that
        // start or stop touching get their Enter and Exit messages (pairs with a body only).
        internal static void Step(float dt)
        {
            foreach (Rigidbody2D body in PlayerLoop.Live<Rigidbody2D>())
                body.Move(dt);
            List<Collider2D> colliders = PlayerLoop.Live<Collider2D>();
            var bodies = new Dictionary<Collider2D, Rigidbody2D>();
            foreach (Collider2D c in colliders)
                bodies[c] = c.attachedRigidbody;
            // Only static or kinematic colliders push a dynamic body out; two dynamic bodies pass
            // through each other, while in Unity they collide.
            foreach (Collider2D c in colliders)
                if (bodies[c] != null && !bodies[c].isKinematic && !c.isTrigger)
                    foreach (Collider2D other in colliders)
                        if (!other.isTrigger && bodies[other] != bodies[c] && (bodies[other] == null || bodies[other].isKinematic))
                            PushOut(bodies[c], c, other);

            var touching = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A kinematic body touching a static or kinematic collider gets collision
                    // messages here; Unity reports such contacts only for triggers unless
                    // useFullKinematicContacts is set.
                    if ((bodies[a] != null || bodies[b] != null) && bodies[a] != bodies[b] && Overlap(a, b, ContactOffset))
                        touching[(a, b)] = a.isTrigger || b.isTrigger;
                }
            // There are no Stay messages: Unity sends OnTriggerStay2D and OnCollisionStay2D each
            // step while a pair keeps touching, but this stub sends only Enter and Exit.
            foreach (var pair in new List<(Collider2D, Collider2D)>(s_Touching.Keys))
                if (!touching.ContainsKey(pair))
                {
                    bool trigger = s_Touching[pair];
                    s_Touching.Remove(pair);
                    Notify(pair.Item1, pair.Item2, trigger, "Exit");
                }
            foreach (var pair in touching)
                if (!s_Touching.ContainsKey(pair.Key))
                {
                    s_Touching[pair.Key] = pair.Value;
                    Notify(pair.Key.Item1, pair.Key.Item2, pair.Value, "Enter");
                }
        }

        static void PushOut(Rigidbody2D body, Collider2D c, Collider2D other)
        {
            Bounds a = c.bounds, b = other.bounds;
            if (!Overlap(c, other, 0f))
                return;
            float right = b.max.x - a.min.x, left = a.max.x - b.min.x, up = b.max.y - a.min.y, down = a.max.y - b.min.y;
            float x = right < left ? right : -left, y = up < down ? up : -down;
            Vector2 v = body.velocity;
            if (Math.Abs(x) < Math.Abs(y))
            {
                body.transform.position += new Vector3(x, 0f, 0f);
                if (v.x * x < 0f)
                    body.velocity = new Vector2(0f, v.y);
            }
            else
            {
                body.transform.position += new Vector3(0f, y, 0f);
                if (v.y * y < 0f)
                    body.velocity = new Vector2(v.x, 0f);
            }
        }

        static bool Overlap(Collider2D a, Collider2D b, float margin)
        {
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
                return ((Vector3)(ca.center - cb.center)).magnitude < ca.worldRadius + cb.worldRadius + margin;
            if (a is CircleCollider2D || b is CircleCollider2D)
            {
                CircleCollider2D circle = a as CircleCollider2D ?? (CircleCollider2D)b;
                Bounds box = (a is CircleCollider2D ? b : a).bounds;
                Vector2 p = circle.center;
                var closest = new Vector2(Mathf.Clamp(p.x, box.min.x, box.max.x), Mathf.Clamp(p.y, box.min.y, box.max.y));
                return ((Vector3)(p - closest)).magnitude < circle.worldRadius + margin;
            }
            Bounds ba = a.bounds, bb = b.bounds;
            return ba.min.x < bb.max.x + margin && bb.min.x < ba.max.x + margin && ba.min.y < bb.max.y + margin && bb.min.y < ba.max.y + margin;
        }

        // OnTrigger<phase>2D(the other collider) or OnCollision<phase>2D(Collision2D) to both objects
        // (and to the object of the body, when the collider sits on a child).
        static void Notify(Collider2D a, Collider2D b, bool trigger, string phase)
        {
            Vector2 point = ContactPoint(a, b);
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self == null || other == null)
                    continue;
                object argument = trigger ? (object)other
                    : new Collision2D(other.gameObject, new[] { new ContactPoint2D(point) });
                string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
                PlayerLoop.Send(self.gameObject, message, argument);
                Rigidbody2D body = self.attachedRigidbody;
                if (body != null && body.gameObject != self.gameObject)
                    PlayerLoop.Send(body.gameObject, message, argument);
            }
        }

        /// <summary>
        /// This gives one point at the middle of the overlap of the two bounds; Unity computes the
        /// contact points from the actual shapes and can give more than one.
        /// </summary>
        static Vector2 ContactPoint(Collider2D a, Collider2D b)
        {
            if (a == null || b == null)
                return a != null ? a.center : b != null ? b.center : Vector2.zero;
            Bounds ba = a.bounds, bb = b.bounds;
            return new Vector2((Math.Max(ba.min.x, bb.min.x) + Math.Min(ba.max.x, bb.max.x)) / 2f,
                (Math.Max(ba.min.y, bb.min.y) + Math.Min(ba.max.y, bb.max.y)) / 2f);
        }
    }
}
