// Stand-in for the game engine: plain 2D physics (axis-aligned boxes, gravity, impulses, push-out
// from bodiless or held solids, rays, circle overlaps, trigger and collision messages). Not the
// engine itself and no physics engine; written from the scripts' calls (see README).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4,
        FreezePosition = FreezePositionX | FreezePositionY, FreezeAll = FreezePosition | FreezeRotation
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };

        public static int NameToLayer(string layerName) =>
            ProjectSettings.Layers.TryGetValue(layerName, out int layer) ? layer : -1;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;

        /// <summary>The body's mass is 1.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
    }

    /// <summary>The 3D body only keeps the velocity that forces give it; its mass is 1.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D b) return b;
                return null;
            }
        }

        internal abstract Vector2 Extents { get; }
        internal Vector2 Center
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            }
        }
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            }
        }
    }

    /// <summary>Treated as the axis-aligned square around the circle.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Extents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
                return new Vector2(r, r);
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        internal float distance;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        const float Touch = 0.005f;
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear() => contacts.Clear();

        static IEnumerable<Collider2D> Colliders(int mask) =>
            Engine.ActiveObjects().Where(g => (mask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.Live);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -5)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D best = default;
            foreach (Collider2D c in Colliders(layerMask))
            {
                Vector2 min = c.Center - c.Extents, max = c.Center + c.Extents;
                float enter = 0, exit = distance;
                bool hit = true;
                for (int axis = 0; axis < 2 && hit; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, v = axis == 0 ? d.x : d.y;
                    float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                    if (Math.Abs(v) < 1e-8f) { hit = o >= lo && o <= hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    enter = Math.Max(enter, t1);
                    exit = Math.Min(exit, t2);
                    hit = enter <= exit;
                }
                if (hit && (!best || enter < best.distance))
                    best = new RaycastHit2D { collider = c, distance = enter };
            }
            return best;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -5) =>
            OverlapCircleAll(point, radius, layerMask).FirstOrDefault();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -5) =>
            Colliders(layerMask).Select(c => (c, d: Distance(c, point))).Where(x => x.d <= radius)
                .OrderBy(x => x.d).Select(x => x.c).ToArray();

        static float Distance(Collider2D c, Vector2 p)
        {
            Vector2 e = c.Extents, q = p - c.Center;
            float dx = Math.Max(Math.Abs(q.x) - e.x, 0), dy = Math.Max(Math.Abs(q.y) - e.y, 0);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>How far two boxes overlap on each axis (negative: apart).</summary>
        static Vector2 Overlap(Collider2D a, Collider2D b)
        {
            Vector2 d = a.Center - b.Center, e = a.Extents + b.Extents;
            return new Vector2(e.x - Math.Abs(d.x), e.y - Math.Abs(d.y));
        }

        internal static void Simulate(float dt)
        {
            var all = Colliders(-1).ToList();
            // Solid: a collider with no body, or one whose body is held in place on both axes.
            var statics = all.Where(c => !c.isTrigger &&
                (c.attachedRigidbody == null || c.attachedRigidbody.constraints.HasFlag(RigidbodyConstraints2D.FreezePosition))).ToList();
            // Each call adds gravity times gravityScale times dt to the velocity and then moves
            // the transform by that velocity. Unlike Unity's Rigidbody2D, there is no mass, drag,
            // rotation or sleeping here.
            foreach (Rigidbody2D body in Engine.ActiveObjects().SelectMany(g => g.components).OfType<Rigidbody2D>().Where(b => !b.destroyed).ToList())
            {
                Vector2 v = body.velocity + gravity * body.gravityScale * dt;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0;
                body.velocity = v;
                body.transform.position += (Vector3)(v * dt);
                // Only a BoxCollider2D on the body's own object is pushed out, and only from
                // solids. Unity resolves every collider shape of a dynamic body, including against
                // other dynamic bodies, but here those pass through one another.
                if (!(body.GetComponent<BoxCollider2D>() is BoxCollider2D box) || box.isTrigger || !box.Live || statics.Contains(box)) continue;
                foreach (Collider2D wall in statics)
                {
                    Vector2 o = Overlap(box, wall);
                    if (o.x <= 0 || o.y <= 0) continue;
                    Vector2 d = box.Center - wall.Center;
                    if (o.x < o.y)
                    {
                        float s = d.x >= 0 ? 1 : -1;
                        body.transform.position += new Vector3(s * o.x, 0, 0);
                        if (body.velocity.x * s < 0) body.velocity = new Vector2(0, body.velocity.y);
                    }
                    else
                    {
                        float s = d.y >= 0 ? 1 : -1;
                        body.transform.position += new Vector3(0, s * o.y, 0);
                        if (body.velocity.y * s < 0) body.velocity = new Vector2(body.velocity.x, 0);
                    }
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Every overlapping pair of live colliders on different objects is tracked, with or
            // without a body. So two colliders that have no Rigidbody2D still get enter and exit
            // messages, where Unity sends none unless a Rigidbody2D takes part.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject) continue;
                    Vector2 o = Overlap(a, b);
                    if (o.x >= -Touch && o.y >= -Touch) now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !contacts.Contains(p)).ToList())
                if (pair.Item1.Live && pair.Item2.Live) Touching(pair.Item1, pair.Item2, "Enter2D");
            foreach (var pair in contacts.Where(p => !now.Contains(p)).ToList())
                if (!pair.Item1.destroyed && !pair.Item2.destroyed) Touching(pair.Item1, pair.Item2, "Exit2D");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        /// <summary>OnTrigger… to both when either is a trigger, else OnCollision… with the other collider.</summary>
        static void Touching(Collider2D a, Collider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Send(a, "OnTrigger" + phase, b);
                Send(b, "OnTrigger" + phase, a);
            }
            else
            {
                Send(a, "OnCollision" + phase, new Collision2D { collider = b });
                Send(b, "OnCollision" + phase, new Collision2D { collider = a });
            }
        }

        static void Send(Collider2D to, string message, object arg)
        {
            foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!m.destroyed && m.started) Engine.Call(m, message, new[] { arg }, false);
        }
    }
}
