// Stand-in for the Unity engine: colliders as axis-aligned boxes, rays, rigidbodies and the character controller.
// No physics engine: nothing collides or falls. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>The nearest collider the ray meets; colliders that hold the origin are skipped, triggers are hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 ray = direction.normalized;
            foreach (Collider collider in Collider.Live())
            {
                if (collider.Holds(origin)) continue;
                float distance = collider.Entry(origin, ray);
                if (!float.IsInfinity(distance) && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, distance = distance, point = origin + ray * distance };
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

        internal virtual Vector3 Center { get { return transform.position; } }
        internal virtual Vector3 Size { get { return Vector3.zero; } }
        internal Vector3 Min { get { return Center - Size * 0.5f; } }
        internal Vector3 Max { get { return Center + Size * 0.5f; } }

        /// <summary>Enabled colliders on active objects.</summary>
        internal static List<Collider> Live()
        {
            List<Collider> live = new List<Collider>();
            foreach (GameObject owner in PlayerLoop.objects)
                if (owner.activeSelf)
                    foreach (Component component in owner.components)
                        if (component is Collider collider && collider.enabled) live.Add(collider);
            return live;
        }

        internal bool Holds(Vector3 point)
        {
            Vector3 min = Min, max = Max;
            return point.x > min.x && point.x < max.x && point.y > min.y && point.y < max.y && point.z > min.z && point.z < max.z;
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
            return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y && min.z < otherMax.z && otherMin.z < max.z;
        }

        /// <summary>Distance along the ray to the box, or infinity when the ray misses it.</summary>
        internal float Entry(Vector3 origin, Vector3 ray)
        {
            float[] o = { origin.x, origin.y, origin.z }, d = { ray.x, ray.y, ray.z };
            float[] low = { Min.x, Min.y, Min.z }, high = { Max.x, Max.y, Max.z };
            float near = 0, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-7f)
                {
                    if (o[axis] < low[axis] || o[axis] > high[axis]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (low[axis] - o[axis]) / d[axis], t2 = (high[axis] - o[axis]) / d[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return float.PositiveInfinity;
            }
            return near;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Center { get { return transform.position + center; } }
        internal override Vector3 Size { get { return size; } }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public Vector3 moveDirection { get; internal set; }
    }

    /// <summary>A box of 2 radius by height by 2 radius around its position.</summary>
    public class CharacterController : Collider
    {
        public float height = 2;
        public float radius = 0.5f;
        Vector3 lastMotion;
        int movedFrame = -1;

        internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }

        /// <summary>The last Move over this frame's deltaTime; zero in a frame without Move.</summary>
        public Vector3 velocity
        {
            get { return movedFrame == Time.frameCount && Time.deltaTime > 0 ? lastMotion / Time.deltaTime : Vector3.zero; }
        }

        /// <summary>A collider's top lies within 0.1 of the feet, under the controller.</summary>
        public bool isGrounded
        {
            get
            {
                Vector3 min = Min, max = Max;
                return Live().Exists(c => c != this && !c.isTrigger && Math.Abs(c.Max.y - min.y) <= 0.1f
                    && c.Min.x < max.x && min.x < c.Max.x && c.Min.z < max.z && min.z < c.Max.z);
            }
        }

        /// <summary>
        /// Host side: moves by motion and sends OnControllerColliderHit for each solid collider it then meets. A Move
        /// between frames counts for the next frame's velocity.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            lastMotion = motion;
            movedFrame = PlayerLoop.inStep ? Time.frameCount : Time.frameCount + 1;
            foreach (Collider other in Live())
                if (other != this && !other.isTrigger && other.gameObject != gameObject && Overlaps(other))
                    PlayerLoop.SendToAll(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = other, moveDirection = motion.normalized });
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }
    }
}
