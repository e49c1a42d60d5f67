// Stands in for the Unity engine: rigidbodies and trigger boxes.
using System;
using System.Collections.Generic;
using Pair = System.Tuple<UnityEngine.Collider, UnityEngine.Collider>;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Quaternion rotation;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }
    }

    /// <summary>
    /// An axis-aligned box of the given size around its object; every collider is a trigger.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public static class Physics
    {
        static HashSet<Pair> touching = new HashSet<Pair>();

        static List<T> Active<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject g in Host.objects)
            {
                // Only the first component of type T on each object is taken, whereas Unity counts
                // every collider and rigidbody on an object.
                T c = g.GetComponent<T>();
                if (c != null && g.activeInHierarchy)
                {
                    found.Add(c);
                }
            }
            return found;
        }

        /// <summary>
        /// Moves each rigidbody by its velocity, then sends trigger enter and exit to both objects.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Active<Rigidbody>())
            {
                // The stub applies no gravity, whereas a Unity rigidbody falls by default.
                body.position = body.position + body.velocity * deltaTime;
            }
            List<Collider> colliders = Active<Collider>();
            HashSet<Pair> now = new HashSet<Pair>();
            for (int k = 0; k < colliders.Count; k++)
            {
                for (int j = k + 1; j < colliders.Count; j++)
                {
                    // Trigger messages go to any overlapping pair here, whereas Unity sends them
                    // only when at least one of the two objects has a rigidbody.
                    if (colliders[k].Overlaps(colliders[j]))
                    {
                        now.Add(Tuple.Create(colliders[k], colliders[j]));
                    }
                }
            }
            HashSet<Pair> before = touching;
            touching = now;
            foreach (Pair pair in now)
            {
                if (!before.Contains(pair))
                {
                    Send(pair, "OnTriggerEnter");
                }
            }
            foreach (Pair pair in before)
            {
                if (!now.Contains(pair))
                {
                    Send(pair, "OnTriggerExit");
                }
            }
        }

        static void Send(Pair pair, string message)
        {
            if (pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy)
            {
                Host.SendToObject(pair.Item1.gameObject, message, pair.Item2);
                Host.SendToObject(pair.Item2.gameObject, message, pair.Item1);
            }
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Active<Collider>().FindAll(c =>
            {
                Vector3 center = c.transform.position, half = c.size * 0.5f;
                Vector3 closest = new Vector3(Mathf.Clamp(position.x, center.x - half.x, center.x + half.x), Mathf.Clamp(position.y, center.y - half.y, center.y + half.y), Mathf.Clamp(position.z, center.z - half.z, center.z + half.z));
                return (closest - position).magnitude <= radius;
            }).ToArray();
        }
    }
}
