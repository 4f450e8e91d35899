// Stand-in for the game engine: plain 2D physics with boxes only. Bodies move by their velocity and
// fall under gravity, stop against solid colliders, and overlaps call the trigger and collision
// messages on both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal void Bounds(out float minX, out float minY, out float maxX, out float maxY)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position;
            float cx = c.x + offset.x * s.x, cy = c.y + offset.y * s.y;
            float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
            minX = cx - hx; maxX = cx + hx; minY = cy - hy; maxY = cy + hy;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Gravity is fixed here and points down the y axis for every body, whereas Unity reads it
        /// from the settable Physics2D.gravity, whose default is this value.
        /// </summary>
        const float Gravity = -9.81f;
        const float Touch = 0.01f;
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Colliders()
        {
            List<BoxCollider2D> list = new List<BoxCollider2D>();
            foreach (GameObject go in Engine.Live())
                foreach (Component c in go.components)
                    if (c is BoxCollider2D b) list.Add(b);
            return list;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b, float slack)
        {
            a.Bounds(out float ax0, out float ay0, out float ax1, out float ay1);
            b.Bounds(out float bx0, out float by0, out float bx1, out float by1);
            return ax0 < bx1 + slack && bx0 < ax1 + slack && ay0 < by1 + slack && by0 < ay1 + slack;
        }

        static bool Solid(BoxCollider2D c)
        {
            Rigidbody2D body = c.GetComponent<Rigidbody2D>();
            // Only colliders with no body or a kinematic body block movement, so two non-kinematic
            // bodies pass through each other here, whereas Unity makes them collide.
            return !c.isTrigger && (body == null || body.isKinematic);
        }

        internal static void Step(float dt)
        {
            if (dt <= 0) return;
            List<BoxCollider2D> colliders = Colliders();
            foreach (GameObject go in Engine.Live())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null) continue;
                if (!body.isKinematic) body.velocity.y += Gravity * body.gravityScale * dt;
                BoxCollider2D own = go.GetComponent<BoxCollider2D>();
                bool blocks = own != null && !own.isTrigger && !body.isKinematic;
                Move(go.transform, body, own, blocks ? colliders : null, body.velocity.x * dt, 0);
                Move(go.transform, body, own, blocks ? colliders : null, 0, body.velocity.y * dt);
            }
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            colliders = Colliders();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    if (Overlap(a, b, Touch)) now.Add((a, b));
                }
            foreach ((BoxCollider2D a, BoxCollider2D b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                bool first = !contacts.Contains((a, b));
                string message = trigger ? (first ? "OnTriggerEnter2D" : "OnTriggerStay2D") : (first ? "OnCollisionEnter2D" : "OnCollisionStay2D");
                Send(a, b, message, trigger);
            }
            // Pairs that stop touching get an exit message only when neither is a trigger, so
            // OnTriggerExit2D is never sent, unlike Unity, which sends it when a trigger overlap
            // ends.
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts)
                if (!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger && a && b)
                    Send(a, b, "OnCollisionExit2D", false);
            contacts = now;
        }

        static void Send(BoxCollider2D a, BoxCollider2D b, string message, bool trigger)
        {
            Engine.Send(a.gameObject, message, trigger ? (object)b : new Collision2D { collider = b });
            if (a && b) Engine.Send(b.gameObject, message, trigger ? (object)a : new Collision2D { collider = a });
        }

        static void Move(Transform t, Rigidbody2D body, BoxCollider2D own, List<BoxCollider2D> colliders, float dx, float dy)
        {
            t.position = t.position + new Vector3(dx, dy, 0);
            if (colliders == null) return;
            foreach (BoxCollider2D other in colliders)
            {
                if (other.gameObject == t.gameObject || !Solid(other) || !Overlap(own, other, 0)) continue;
                own.Bounds(out float x0, out float y0, out float x1, out float y1);
                other.Bounds(out float ox0, out float oy0, out float ox1, out float oy1);
                Vector3 p = t.position;
                if (dx > 0) { p.x -= x1 - ox0; body.velocity.x = 0; }
                else if (dx < 0) { p.x += ox1 - x0; body.velocity.x = 0; }
                else if (dy > 0) { p.y -= y1 - oy0; body.velocity.y = 0; }
                else { p.y += oy1 - y0; body.velocity.y = 0; }
                t.position = p;
            }
        }

        /// <summary>
        /// Returns the first box in scene order that the circle reaches, whereas Unity returns the
        /// one with the lowest z when several colliders qualify.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (BoxCollider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.Bounds(out float x0, out float y0, out float x1, out float y1);
                float dx = point.x - Math.Clamp(point.x, x0, x1), dy = point.y - Math.Clamp(point.y, y0, y1);
                if (dx * dx + dy * dy <= radius * radius) return c;
            }
            return null;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                c.Bounds(out float x0, out float y0, out float x1, out float y1);
                float enter = 0, leave = 1;
                if (!Slab(start.x, end.x - start.x, x0, x1, ref enter, ref leave)) continue;
                if (!Slab(start.y, end.y - start.y, y0, y1, ref enter, ref leave)) continue;
                if (enter < nearest) { nearest = enter; hit.collider = c; }
            }
            return hit;
        }

        static bool Slab(float from, float d, float min, float max, ref float enter, ref float leave)
        {
            if (Math.Abs(d) < 1e-7f) return from >= min && from <= max;
            float a = (min - from) / d, b = (max - from) / d;
            enter = Math.Max(enter, Math.Min(a, b));
            leave = Math.Min(leave, Math.Max(a, b));
            return enter <= leave;
        }
    }
}
