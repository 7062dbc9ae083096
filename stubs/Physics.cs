// Stand-in for the Unity engine (not the engine): plain sphere physics for rays, overlaps and contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
        internal float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest collider the ray crosses within distance; colliders the ray starts inside are passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            var d = direction.normalized;
            bool found = false;
            foreach (var c in World.Colliders())
            {
                var center = c.transform.position;
                var oc = origin - center;
                float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - c.Radius * c.Radius;
                if (cc <= 0) continue;
                float disc = b * b - cc;
                if (disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0 || t > distance || (found && t >= hitInfo.distance)) continue;
                var point = origin + d * t;
                hitInfo = new RaycastHit { point = point, normal = (point - center).normalized, collider = c, distance = t };
                found = true;
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray.origin, ray.direction, out hitInfo, distance);

        /// <summary>Every collider that touches the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var list = new List<Collider>();
            foreach (var c in World.Colliders())
                if (Vector3.Distance(c.transform.position, position) <= radius + c.Radius) list.Add(c);
            return list.ToArray();
        }

        static bool Related(GameObject a, GameObject b)
        {
            for (var t = a.transform; t != null; t = t.parentTransform) if (t.gameObject == b) return true;
            for (var t = b.transform; t != null; t = t.parentTransform) if (t.gameObject == a) return true;
            return false;
        }

        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() => touching.Clear();

        /// <summary>Moves the rigidbodies, then reports each new contact once to both sides.</summary>
        internal static void Step()
        {
            foreach (var g in World.objects.ToArray())
                if (g.inScene && g.activeInHierarchy && g.rigidbody != null) g.rigidbody.Move();
            var colliders = World.Colliders();
            var bodies = colliders.ConvertAll(c => c.attachedRigidbody);
            var now = new HashSet<(Collider, Collider)>();
            var news = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (bodies[i] == null && bodies[j] == null) continue;
                    if (Related(a.gameObject, b.gameObject)) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.Radius + b.Radius) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) news.Add((a, b));
                }
            touching.Clear();
            touching.UnionWith(now);
            // Only the Enter messages are sent; staying in contact or separating sends nothing,
            // where Unity also sends Stay and Exit messages.
            foreach (var (a, b) in news)
            {
                var ra = (a.attachedRigidbody?.gameObject ?? a.gameObject);
                var rb = (b.attachedRigidbody?.gameObject ?? b.gameObject);
                if (a.isTrigger || b.isTrigger)
                {
                    World.Send(ra, "OnTriggerEnter", new object[] { b });
                    World.Send(rb, "OnTriggerEnter", new object[] { a });
                }
                else
                {
                    World.Send(ra, "OnCollisionEnter", new object[] { new Collision(b) });
                    World.Send(rb, "OnCollisionEnter", new object[] { new Collision(a) });
                }
            }
        }
    }
}
