// Stand-in for Unity's physics: colliders and rigidbodies keep their values; Physics.Raycast hits only the colliders that
// exist, by a real ray-against-box test on the enabled BoxColliders of active objects (a MeshCollider has no mesh here).
using System.Collections.Generic;
using UnityEngine.Hosting;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        // The world-space box that holds the collider (a point at the object for colliders without a shape here).
        public Bounds bounds
        {
            get { return WorldBounds(); }
        }

        internal virtual Bounds WorldBounds()
        {
            return new Bounds(transform.position, Vector3.zero);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override Bounds WorldBounds()
        {
            Transform t = transform;
            Bounds b = new Bounds(t.TransformPoint(center), Vector3.zero);
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                b.Encapsulate(t.TransformPoint(center + Vector3.Scale(corner, size)));
            }
            return b;
        }

        // The distance along the ray to this box in world space, and the face normal hit, or false.
        internal bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            Transform t = transform;
            Quaternion inv = Quaternion.Inverse(t.rotation);
            Vector3 half = Vector3.Scale(size, t.lossyScale) * 0.5f;
            Vector3 o = inv * (ray.origin - t.TransformPoint(center));
            Vector3 d = inv * ray.direction;
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                float h = Mathf.Abs(half[i]);
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < -h || o[i] > h)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-h - o[i]) / d[i];
                float t2 = (h - o[i]) / d[i];
                float s = -1f;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                    s = 1f;
                }
                if (t1 > tMin)
                {
                    tMin = t1;
                    axis = i;
                    sign = s;
                }
                tMax = Mathf.Min(tMax, t2);
                if (tMin > tMax)
                {
                    return false;
                }
            }
            if (axis < 0 || tMin < 0f)
            {
                return false;
            }
            Vector3 n = Vector3.zero;
            n[axis] = sign;
            distance = tMin;
            normal = t.rotation * n;
            return true;
        }
    }

    public class MeshCollider : Collider
    {
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    /// <summary>
    /// Nothing is simulated here: constraints and angularDrag are only stored and move nothing. In
    /// Unity a Rigidbody falls under gravity, and these values act on it each physics step.
    /// </summary>
    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public float angularDrag = 0.05f;
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;

        public Collider collider
        {
            get { return m_Collider; }
        }

        public Vector3 point
        {
            get { return m_Point; }
        }

        public Vector3 normal
        {
            get { return m_Normal; }
        }
    }

    /// <summary>
    /// This Collision carries no data. Unity's Collision holds the other collider, the contact
    /// points and the relative velocity.
    /// </summary>
    public class Collision
    {
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray)
        {
            RaycastHit hit;
            return Raycast(ray, out hit, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (BoxCollider box in Boxes(layerMask))
            {
                float d;
                Vector3 n;
                if (box.Intersect(ray, out d, out n) && d <= distance && (!found || d < hitInfo.m_Distance))
                {
                    found = true;
                    hitInfo.m_Collider = box;
                    hitInfo.m_Distance = d;
                    hitInfo.m_Normal = n;
                    hitInfo.m_Point = ray.GetPoint(d);
                }
            }
            return found;
        }

        static List<BoxCollider> Boxes(int layerMask)
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject go in EngineLoop.AllSceneObjects())
            {
                if (!go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    BoxCollider box = c as BoxCollider;
                    if (box != null && box.enabled && !box.m_Destroyed)
                    {
                        boxes.Add(box);
                    }
                }
            }
            return boxes;
        }
    }
}
