// Stand-in for the Unity engine, not the engine itself: plain 2D physics (bodies move by their
// velocity, boxes report overlaps as trigger and collision messages, no collision response) and
// rays against 3D boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public ContactPoint2D[] contacts { get; internal set; }
    }

    internal static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody2D body in Host.Live<Rigidbody2D>())
            {
                body.velocity += new Vector2(0, -9.81f * body.gravityScale * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            List<BoxCollider2D> boxes = Host.Live<BoxCollider2D>().Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!Touching(a, b)) continue;
                    now.Add((a, b));
                    bool old = contacts.Contains((a, b)) || contacts.Contains((b, a));
                    // This stub sends only enter and stay messages for triggers and only enter for
                    // collisions, while Unity also sends the exit messages and OnCollisionStay2D.
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = old ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        Send(a.gameObject, message, b);
                        Send(b.gameObject, message, a);
                    }
                    else if (!old)
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", Hit(b, a));
                        Send(b.gameObject, "OnCollisionEnter2D", Hit(a, b));
                    }
                }
            }
            contacts = now;
        }

        static void Send(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
            {
                Host.Call(m, message, arg);
            }
        }

        static Collision2D Hit(BoxCollider2D other, BoxCollider2D self)
        {
            Vector2 a = other.transform.position, b = self.transform.position;
            // The one contact point is the midpoint between the two objects' positions in this
            // stub, unlike Unity, which reports points on the touching surfaces.
            return new Collision2D { gameObject = other.gameObject, contacts = new[] { new ContactPoint2D { point = (a + b) * 0.5f } } };
        }

        // Both still in play, one with a body, and the turned boxes overlap (separating axes).
        static bool Touching(BoxCollider2D a, BoxCollider2D b)
        {
            if (!a || !b || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return false;
            if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) return false;
            if (a.size.x <= 0 || a.size.y <= 0 || b.size.x <= 0 || b.size.y <= 0) return false;
            Vector2[] ca = Corners(a), cb = Corners(b);
            foreach (Vector2 axis in new[] { ca[0] - ca[1], ca[1] - ca[2], cb[0] - cb[1], cb[1] - cb[2] })
            {
                float minA = ca.Min(p => Vector2.Dot(p, axis)), maxA = ca.Max(p => Vector2.Dot(p, axis));
                float minB = cb.Min(p => Vector2.Dot(p, axis)), maxB = cb.Max(p => Vector2.Dot(p, axis));
                if (maxA <= minB || maxB <= minA) return false;
            }
            return true;
        }

        static Vector2[] Corners(BoxCollider2D box)
        {
            Vector2 p = box.transform.position;
            Vector2 x = box.transform.rotation * Vector3.right * (box.size.x / 2);
            Vector2 y = box.transform.rotation * Vector3.up * (box.size.y / 2);
            return new[] { p + x + y, p + x - y, p - x - y, p - x + y };
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        // Boxes are taken along the world axes; the nearest one hit within maxDistance wins.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (BoxCollider box in Host.Live<BoxCollider>())
            {
                Vector3 c = box.transform.position + box.center;
                // A ray that starts inside a box hits it at its own origin here, since near starts
                // at 0, unlike Unity, which does not report colliders that contain the ray's
                // origin.
                float near = 0, far = best;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 }, hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (d[i] == 0)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1;
                        continue;
                    }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far)
                {
                    best = near;
                    found = true;
                    hit.point = ray.origin + ray.direction * near;
                }
            }
            return found;
        }
    }
}
