// Stand-in for the Unity engine's 2D physics (UnityEngine): box colliders, ray casts and circle overlaps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public virtual Bounds bounds => new Bounds(transform.position + (Vector3)offset, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        /// <summary>
        /// The box ignores the object's rotation here, where Unity's bounds cover the rotated box.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds(transform.position + (Vector3)offset, new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), 0));
            }
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Only enabled BoxCollider2D components take part in ray casts and overlaps here, while
        /// Unity's queries test every kind of 2D collider.
        /// </summary>
        static IEnumerable<BoxCollider2D> Colliders(int layerMask)
        {
            foreach (var o in StandInEngine.objects.ToArray())
                if (!o.destroyed && o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
                    foreach (var c in o.components)
                        if (c is BoxCollider2D box && !box.destroyed && box.enabled) yield return box;
        }

        /// <summary>The nearest box the ray meets within distance; one it starts inside is met at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            direction = direction.normalized;
            foreach (var box in Colliders(layerMask))
            {
                var b = box.bounds;
                float near = 0, far = distance;
                if (!Slab(origin.x, direction.x, b.min.x, b.max.x, ref near, ref far)) continue;
                if (!Slab(origin.y, direction.y, b.min.y, b.max.y, ref near, ref far)) continue;
                if (hit.collider == null || near < hit.distance)
                    hit = new RaycastHit2D { collider = box, distance = near, point = origin + direction * near };
            }
            return hit;
        }

        static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(dir) < 1e-9f) return origin >= min && origin <= max;
            float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        /// <summary>Every box that the circle touches.</summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            var found = new List<Collider2D>();
            foreach (var box in Colliders(layerMask))
            {
                var b = box.bounds;
                var closest = new Vector2(Mathf.Clamp(point.x, b.min.x, b.max.x), Mathf.Clamp(point.y, b.min.y, b.max.y));
                if (Vector2.Distance(point, closest) <= radius) found.Add(box);
            }
            return found.ToArray();
        }
    }
}
