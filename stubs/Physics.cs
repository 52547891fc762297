// Stand-in for the Unity engine: plain physics. Every collider is a sphere of the stand-in's own radius
// around its object's position; rigidbodies move by their velocity each fixed step, with no gravity.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        /// <summary>The stand-in's own: the radius of the sphere the collider is.</summary>
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            touching.Clear();
            ignored.Clear();
        }

        static Collider[] Colliders() => Engine.Active().SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToArray();

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
            else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
        }

        /// <summary>The nearest non-trigger collider that the ray enters; one it starts inside is passed.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default;
            var d = direction.normalized;
            // Trigger colliders are always skipped here, while Unity's Raycast hits triggers
            // unless Physics.queriesHitTriggers is turned off.
            foreach (var c in Colliders().Where(c => !c.isTrigger))
            {
                var o = origin - c.transform.position;
                float b = Vector3.Dot(o, d), inside = Vector3.Dot(o, o) - c.radius * c.radius, disc = b * b - inside;
                if (inside <= 0 || disc < 0) continue;
                float t = -b - MathF.Sqrt(disc);
                if (t < 0 || t > maxDistance) continue;
                maxDistance = t;
                var point = origin + d * t;
                hit = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = t, collider = c };
            }
            return hit.collider != null;
        }

        /// <summary>Moves the bodies, then tells both objects of each pair of colliders that starts to overlap.</summary>
        internal static void Step()
        {
            foreach (var body in Engine.Active().SelectMany(go => go.components.OfType<Rigidbody>()).ToArray())
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            var colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    // Only enter messages are sent, and for any overlapping pair. Unity also sends
                    // stay and exit messages, and it needs a Rigidbody on at least one of the two
                    // objects.
                    if (touching.Contains((a, b)) || ignored.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.Receive("OnTriggerEnter", b);
                        b.gameObject.Receive("OnTriggerEnter", a);
                    }
                    else
                    {
                        a.gameObject.Receive("OnCollisionEnter", new Collision { collider = b });
                        b.gameObject.Receive("OnCollisionEnter", new Collision { collider = a });
                    }
                }
            touching = now;
        }
    }
}
