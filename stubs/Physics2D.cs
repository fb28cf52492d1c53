// A stand-in for the Unity engine's 2D physics, not the engine: top-down bodies with no gravity
// and no collision response (solid bodies overlap); colliders are circles; overlapping pairs get
// the trigger and collision messages the scripts declare.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Advances every active body once per Step, then sweeps circle bounds sorted by left edge to
    /// find overlapping pairs, keyed by the two collider ids, and sends Enter, Stay or Exit to both
    /// colliders and to their bodies.
    /// </summary>
    public enum ForceMode2D { Impulse }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { value = mask }; }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float drag;
        bool hasMovePos, hasMoveRot;
        Vector2 movePos;
        float moveRot;

        public Vector2 position { get { return transform.position; } }
        public float rotation { get { return transform.eulerAngles.z; } }
        public void MovePosition(Vector2 position) { movePos = position; hasMovePos = true; }
        public void MoveRotation(float angle) { moveRot = angle; hasMoveRot = true; }

        /// <summary>
        /// The mode is ignored and the force is added to velocity as it is, while Unity's Impulse
        /// divides it by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity = velocity + force; }

        /// <summary>
        /// Torque is added straight to angular velocity, with no inertia or time step, unlike
        /// Unity.
        /// </summary>
        public void AddTorque(float torque) { angularVelocity += torque; }

        internal void Integrate(float dt)
        {
            Transform t = transform;
            Vector3 p = t.position;
            Vector2 next = hasMovePos ? movePos : new Vector2(p.x, p.y) + velocity * dt;
            t.position = new Vector3(next.x, next.y, p.z);
            hasMovePos = false;
            velocity = velocity * (1f / (1f + dt * drag));
            if (hasMoveRot || angularVelocity != 0f)
                t.rotation = Quaternion.Euler(0, 0, hasMoveRot ? moveRot : rotation + angularVelocity * dt);
            hasMoveRot = false;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual float LocalRadius { get { return 0.5f; } }
        internal virtual Vector2 LocalCenter { get { return Vector2.zero; } }

        internal Vector2 WorldCenter { get { return transform.TransformPoint(LocalCenter); } }
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return LocalRadius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y)); }
        }

        internal Rigidbody2D Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentT)
                {
                    Rigidbody2D rb = t.go.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float LocalRadius { get { return radius; } }
    }

    /// <summary>Treated as the circle around its points.</summary>
    public sealed class PolygonCollider2D : Collider2D
    {
        public Vector2[] points;

        internal override Vector2 LocalCenter
        {
            get
            {
                Vector2 c = Vector2.zero;
                foreach (Vector2 p in points) c = c + p;
                return c * (1f / points.Length);
            }
        }

        internal override float LocalRadius
        {
            get
            {
                Vector2 c = LocalCenter;
                float r = 0f;
                foreach (Vector2 p in points) r = System.Math.Max(r, Vector2.Distance(p, c));
                return r;
            }
        }
    }

    public class Collision2D
    {
        internal Collider2D other;
        public GameObject gameObject { get { Rigidbody2D rb = other.Body; return rb != null ? rb.gameObject : other.gameObject; } }
    }

    public static class Physics2D
    {
        internal class Contact { public Collider2D a, b; public bool trigger; }
        internal static Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

        static List<Collider2D> LiveColliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (Component c in Engine.comps)
                if (c is Collider2D col && !col.destroyed && col.enabled && col.go.activeInHierarchy) list.Add(col);
            return list;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D c in LiveColliders())
                if (((1 << c.go.layer) & layerMask) != 0 && Vector2.Distance(c.WorldCenter, point) < c.WorldRadius + radius) return c;
            return null;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            List<Collider2D> hits = new List<Collider2D>();
            foreach (Collider2D c in LiveColliders())
                if (Vector2.Distance(c.WorldCenter, point) < c.WorldRadius + radius) hits.Add(c);
            return hits.ToArray();
        }

        struct Entry { public Collider2D col; public Rigidbody2D body; public Vector2 center; public float r; }

        internal static void Step(float dt)
        {
            foreach (Component c in Engine.comps.ToArray())
                if (c is Rigidbody2D rb && !rb.destroyed && rb.go.activeInHierarchy) rb.Integrate(dt);

            List<Entry> entries = new List<Entry>();
            foreach (Collider2D c in LiveColliders())
                entries.Add(new Entry { col = c, body = c.Body, center = c.WorldCenter, r = c.WorldRadius });
            entries.Sort((p, q) => (p.center.x - p.r).CompareTo(q.center.x - q.r));

            Dictionary<long, Contact> now = new Dictionary<long, Contact>();
            List<KeyValuePair<Contact, string>> events = new List<KeyValuePair<Contact, string>>();
            for (int i = 0; i < entries.Count; i++)
            {
                Entry a = entries[i];
                for (int j = i + 1; j < entries.Count && entries[j].center.x - entries[j].r <= a.center.x + a.r; j++)
                {
                    Entry b = entries[j];
                    if (a.body == null && b.body == null) continue;
                    if (a.body == b.body) continue;
                    float rr = a.r + b.r;
                    if ((a.center - b.center).sqrMagnitude >= rr * rr) continue;
                    bool first = a.col.id < b.col.id;
                    long key = first ? ((long)a.col.id << 32) | (uint)b.col.id : ((long)b.col.id << 32) | (uint)a.col.id;
                    Contact c;
                    if (contacts.TryGetValue(key, out c)) events.Add(new KeyValuePair<Contact, string>(c, "Stay"));
                    else
                    {
                        c = new Contact { a = first ? a.col : b.col, b = first ? b.col : a.col, trigger = a.col.isTrigger || b.col.isTrigger };
                        events.Add(new KeyValuePair<Contact, string>(c, "Enter"));
                    }
                    now[key] = c;
                }
            }
            foreach (KeyValuePair<long, Contact> old in contacts)
                if (!now.ContainsKey(old.Key)) events.Add(new KeyValuePair<Contact, string>(old.Value, "Exit"));
            contacts = now;
            foreach (KeyValuePair<Contact, string> e in events)
            {
                SendSide(e.Key.a, e.Key.b, e.Key.trigger, e.Value);
                SendSide(e.Key.b, e.Key.a, e.Key.trigger, e.Value);
            }
        }

        static void SendSide(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (self.destroyed || !self.go.activeInHierarchy) return;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            object arg = trigger ? (object)other : new Collision2D { other = other };
            Deliver(self.go, message, arg);
            Rigidbody2D body = self.Body;
            if (body != null && body.go != self.go) Deliver(body.go, message, arg);
        }

        static void Deliver(GameObject g, string message, object arg)
        {
            // Disabled scripts get no message here, whereas Unity also sends collision and trigger
            // messages to disabled MonoBehaviours.
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.enabled && g.activeInHierarchy) Engine.Send(mb, message, arg);
        }
    }
}
