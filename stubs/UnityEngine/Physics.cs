// A stand-in for the Unity engine, written from what src/ calls: colliders of the two shapes that
// the scene uses, rays and the raycast; the frame loop in Host runs the trigger checks.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 center
        {
            get { return transform.position; }
        }

        /// <summary>The point of the shape nearest to the given one.</summary>
        internal abstract Vector3 ClosestPoint(Vector3 point);

        /// <summary>Where along the ray it first meets the shape, if it does.</summary>
        internal abstract bool Cast(Ray ray, out float distance);

        /// <summary>Overlap of two colliders of which one at least is a sphere.</summary>
        internal static bool Touch(Collider a, Collider b)
        {
            SphereCollider sphere = b as SphereCollider ?? a as SphereCollider;
            Collider other = sphere == b ? a : b;
            // Two boxes never touch here, while the engine also tests box against box.
            return sphere != null && (other.ClosestPoint(sphere.center) - sphere.center).magnitude <= sphere.scaledRadius;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float scaledRadius
        {
            get { Vector3 s = transform.localScale; return radius * MathF.Max(MathF.Abs(s.x), MathF.Max(MathF.Abs(s.y), MathF.Abs(s.z))); }
        }

        internal override Vector3 ClosestPoint(Vector3 point)
        {
            Vector3 offset = point - center;
            return offset.magnitude <= scaledRadius ? point : center + offset.normalized * scaledRadius;
        }

        internal override bool Cast(Ray ray, out float distance)
        {
            Vector3 offset = ray.origin - center;
            float along = Vector3.Dot(offset, ray.direction);
            float outside = Vector3.Dot(offset, offset) - scaledRadius * scaledRadius;
            float discriminant = along * along - outside;
            distance = MathF.Max(0, -along - MathF.Sqrt(MathF.Max(0, discriminant)));
            // A ray that starts inside a sphere or a box hits it at distance 0 here. In the
            // engine, a raycast misses any collider that contains its origin.
            return discriminant >= 0 && (outside <= 0 || along < 0);
        }
    }

    /// <summary>Its object's box of the given size, scaled by localScale and turned as LookAt turned
    /// it.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        float HalfSize(int axis)
        {
            Vector3 scale = transform.localScale;
            return MathF.Abs(axis == 0 ? size.x * scale.x : axis == 1 ? size.y * scale.y : size.z * scale.z) / 2;
        }

        internal override Vector3 ClosestPoint(Vector3 point)
        {
            Vector3 closest = center;
            for (int axis = 0; axis < 3; axis++)
            {
                Vector3 direction = transform.Axis(axis);
                closest += direction * Mathf.Clamp(Vector3.Dot(point - center, direction), -HalfSize(axis), HalfSize(axis));
            }
            return closest;
        }

        internal override bool Cast(Ray ray, out float distance)
        {
            float near = 0, far = float.PositiveInfinity;
            distance = 0;
            for (int axis = 0; axis < 3; axis++)
            {
                Vector3 direction = transform.Axis(axis);
                float start = Vector3.Dot(ray.origin - center, direction), speed = Vector3.Dot(ray.direction, direction);
                float half = HalfSize(axis);
                if (MathF.Abs(speed) < 1e-6f)
                {
                    if (MathF.Abs(start) > half)
                        return false;
                    continue;
                }
                float enter = (-half - start) / speed, leave = (half - start) / speed;
                near = MathF.Max(near, MathF.Min(enter, leave));
                far = MathF.Min(far, MathF.Max(enter, leave));
            }
            distance = near;
            return near <= far;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, Mathf.Infinity);
        }

        /// <summary>The nearest active collider on the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider collider in Host.Active<Collider>())
            {
                float distance;
                if (collider.Cast(ray, out distance) && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                    hitInfo.point = ray.origin + ray.direction * distance;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
