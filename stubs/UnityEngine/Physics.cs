// Stand-in for the Unity engine: rigid bodies, colliders and the ray cast. No collisions are simulated.
using System;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public enum ForceMode { Force, VelocityChange }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1;
        public Vector3 velocity;
        public Vector3 position => transform.position;

        // Force acts for one physics step; a kinematic body takes none
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            velocity += mode == ForceMode.Force ? force * (Time.fixedDeltaTime / mass) : force;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        // Distance along the ray to the collider, or null where the ray misses it
        internal virtual float? Hit(Ray ray) => null;
    }

    // Radius 0.5, scaled by the largest axis of localScale
    public class SphereCollider : Collider
    {
        internal override float? Hit(Ray ray)
        {
            Vector3 s = transform.localScale;
            float radius = 0.5f * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            N.Vector3 o = (ray.origin - transform.position).Numeric, d = N.Vector3.Normalize(ray.direction.Numeric);
            float b = N.Vector3.Dot(o, d), disc = b * b - N.Vector3.Dot(o, o) + radius * radius;
            if (disc < 0) return null;
            float near = -b - MathF.Sqrt(disc), far = -b + MathF.Sqrt(disc);
            return far < 0 ? null : Math.Max(near, 0);
        }
    }

    // Size 1, scaled by localScale and turned with the object
    public class BoxCollider : Collider
    {
        internal override float? Hit(Ray ray)
        {
            var back = N.Quaternion.Inverse(transform.rotation);
            N.Vector3 o = N.Vector3.Transform((ray.origin - transform.position).Numeric, back);
            N.Vector3 d = N.Vector3.Transform(N.Vector3.Normalize(ray.direction.Numeric), back);
            N.Vector3 half = N.Vector3.Abs(transform.localScale.Numeric) / 2;
            N.Vector3 t1 = (-half - o) / d, t2 = (half - o) / d, lo = N.Vector3.Min(t1, t2), hi = N.Vector3.Max(t1, t2);
            float near = Math.Max(lo.X, Math.Max(lo.Y, lo.Z)), far = Math.Min(hi.X, Math.Min(hi.Y, hi.Z));
            return near > far || far < 0 ? null : Math.Max(near, 0);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Rigidbody rigidbody;
    }

    public static class Physics
    {
        // The nearest enabled collider that the ray crosses within maxDistance
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (var collider in Engine.objects.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled))
            {
                if (collider.Hit(ray) is float distance && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = collider, rigidbody = collider.GetComponent<Rigidbody>() };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
