// Stand-in for the Unity engine's physics: every collider is a sphere at its object's position,
// bodies move by their velocity, contacts and rays are tested against the scene's colliders. No solver.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse = 1 }

    public struct LayerMask { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual float Radius { get { return 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }
    }

    /// <summary>
    /// A capsule is tested as a sphere of radius 0.5 here, unlike Unity, which uses the capsule's
    /// own radius and height.
    /// </summary>
    public class CapsuleCollider : Collider { }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        static (int, int) Pair(Collider a, Collider b) { return a.id < b.id ? (a.id, b.id) : (b.id, a.id); }

        public static void IgnoreCollision(Collider collider1, Collider collider2) { Engine.ignored.Add(Pair(collider1, collider2)); }

        static Collider[] Colliders() { return Engine.Active<Collider>().Where(c => c.enabled).ToArray(); }

        /// <summary>Moves the bodies, then reports each pair of colliders that begins to overlap.</summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Active<Rigidbody>())
                if (!body.isKinematic) body.transform.position += body.velocity * Time.deltaTime;
            Collider[] all = Colliders();
            var touching = new HashSet<(int, int)>();
            var begun = new List<Collider[]>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody bodyA = a.GetComponentInParent<Rigidbody>(), bodyB = b.GetComponentInParent<Rigidbody>();
                    if ((bodyA == null && bodyB == null) || bodyA == bodyB || Engine.ignored.Contains(Pair(a, b))) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.Radius + b.Radius) continue;
                    touching.Add(Pair(a, b));
                    if (!Engine.contacts.Contains(Pair(a, b))) begun.Add(new[] { a, b });
                }
            }
            // Only contacts that begin are reported; no Stay or Exit messages are sent, unlike
            // Unity.
            Engine.contacts = touching;
            foreach (Collider[] pair in begun)
            {
                Collider a = pair[0], b = pair[1];
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
                    Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision(b));
                    Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision(a));
                }
            }
        }

        /// <summary>The nearest collider on the given layers; one that the ray starts inside is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = ~(1 << 2))
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 toCenter = c.transform.position - origin;
                float r = c.Radius, along = Vector3.Dot(toCenter, d), miss = toCenter.sqrMagnitude - along * along;
                if (toCenter.sqrMagnitude < r * r || miss > r * r) continue;
                float distance = along - (float)System.Math.Sqrt(r * r - miss);
                if (distance < 0 || distance > maxDistance || distance >= hitInfo.distance) continue;
                hitInfo = new RaycastHit { collider = c, point = origin + d * distance, distance = distance };
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);
        }
    }
}
