// Stand-in for the Unity engine: plain physics. A collider is the box of its object's scale and
// rotation; rigidbodies move by velocity, forces and gravity; overlaps send the collision and trigger
// messages and push a moving body out of solid ones.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Physics moves each moving rigidbody by gravity and velocity, then tests pairs of live
    /// colliders as oriented boxes. It reports triggers and collisions through SendMessage and
    /// remembers the overlapping pairs of each step to tell Enter from Stay.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial sharedMaterial;

        internal virtual Vector3 Center { get { return Vector3.zero; } }
        internal virtual Vector3 Size { get { return Vector3.one; } }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var body = t.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>World centre, axes and half extents of the box.</summary>
        internal void Box(out Vector3 center, out Vector3[] axes, out Vector3 half)
        {
            center = transform.TransformPoint(Center);
            var rotation = transform.rotation;
            axes = new[] { rotation * Vector3.right, rotation * Vector3.up, rotation * Vector3.forward };
            var s = Vector3.Scale(transform.lossyScale, Size);
            half = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) / 2;
        }

        /// <summary>The point of the box nearest to p.</summary>
        internal Vector3 Closest(Vector3 p)
        {
            Vector3 c, half; Vector3[] axes;
            Box(out c, out axes, out half);
            var result = c;
            for (int i = 0; i < 3; i++) result += axes[i] * Mathf.Clamp(Vector3.Dot(p - c, axes[i]), -half[i], half[i]);
            return result;
        }

        /// <summary>
        /// Separating-axis test of two boxes; on overlap gives the axis of least penetration, pointing
        /// from other to this, and its depth.
        /// </summary>
        internal bool Overlaps(Collider other, out Vector3 normal, out float depth)
        {
            Vector3 ca, ha, cb, hb; Vector3[] a, b;
            Box(out ca, out a, out ha);
            other.Box(out cb, out b, out hb);
            var axes = a.Concat(b).ToList();
            foreach (var u in a) foreach (var v in b) axes.Add(Vector3.Cross(u, v));
            normal = Vector3.zero;
            depth = float.MaxValue;
            var d = ca - cb;
            foreach (var axis in axes)
            {
                if (axis.sqrMagnitude < 1e-8f) continue;
                var n = axis.normalized;
                float ra = 0, rb = 0;
                for (int i = 0; i < 3; i++)
                {
                    ra += ha[i] * Mathf.Abs(Vector3.Dot(a[i], n));
                    rb += hb[i] * Mathf.Abs(Vector3.Dot(b[i], n));
                }
                float gap = ra + rb - Mathf.Abs(Vector3.Dot(d, n));
                if (gap <= 0) return false;
                if (gap < depth)
                {
                    depth = gap;
                    normal = Vector3.Dot(d, n) < 0 ? -n : n;
                }
            }
            return true;
        }

        /// <summary>Distance along the ray to the box, or -1 when it misses.</summary>
        internal float Hit(Ray ray)
        {
            Vector3 c, half; Vector3[] axes;
            Box(out c, out axes, out half);
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = Vector3.Dot(ray.origin - c, axes[i]), dir = Vector3.Dot(ray.direction, axes[i]);
                if (Mathf.Abs(dir) < 1e-8f)
                {
                    if (Mathf.Abs(o) > half[i]) return -1;
                    continue;
                }
                float t1 = (-half[i] - o) / dir, t2 = (half[i] - o) / dir;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
                if (near > far) return -1;
            }
            return near;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Center { get { return center; } }
        internal override Vector3 Size { get { return size; } }
    }

    /// <summary>
    /// Has no mesh here: it is the base unit box at the object's origin, scaled and turned with the
    /// transform, where Unity tests the actual mesh.
    /// </summary>
    public class MeshCollider : Collider { }

    public class PhysicMaterial : Object { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Change(force, mode); }
        public void AddTorque(Vector3 torque, ForceMode mode) { if (!isKinematic) angularVelocity += Change(torque, mode); }

        Vector3 Change(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return f * (Time.deltaTime / mass);
                case ForceMode.Acceleration: return f * Time.deltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }

        internal bool Moving { get { return !isKinematic && gameObject.activeInHierarchy; } }
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class LayerMask
    {
        /// <summary>The layer names by number; the scene fills them.</summary>
        public static readonly string[] names = new string[32];
        static LayerMask() { names[0] = "Default"; }

        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }

        public static int GetMask(string[] layerNames)
        {
            return layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | 1 << i);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

        static Collider[] Live()
        {
            return Engine.all.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
        }

        internal static void Step(float dt)
        {
            foreach (var body in Engine.all.OfType<Rigidbody>().Where(b => b.Moving).ToArray())
            {
                if (body.useGravity) body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
                if (body.angularVelocity.sqrMagnitude > 0)
                {
                    body.transform.rotation = Quaternion.AngleAxis(body.angularVelocity.magnitude * dt * Mathf.Rad2Deg, body.angularVelocity) * body.transform.rotation;
                }
            }
            var now = new HashSet<Tuple<Collider, Collider>>();
            var live = Live();
            for (int i = 0; i < live.Length; i++)
            {
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (!a.enabled || !b.enabled || a.destroyed || b.destroyed || ra == null && rb == null || ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    bool moving = ra != null && ra.Moving, otherMoving = rb != null && rb.Moving;
                    if (!trigger && !moving && !otherMoving) continue;
                    Vector3 normal; float depth;
                    if (!a.Overlaps(b, out normal, out depth)) continue;
                    var pair = Tuple.Create(a, b);
                    now.Add(pair);
                    bool first = !contacts.Contains(pair);
                    if (trigger)
                    {
                        Tell(a, first ? "OnTriggerEnter" : "OnTriggerStay", b);
                        Tell(b, first ? "OnTriggerEnter" : "OnTriggerStay", a);
                        continue;
                    }
                    float share = moving && otherMoving ? 0.5f : 1f;
                    if (moving) ra.transform.position += normal * depth * share;
                    if (otherMoving) rb.transform.position -= normal * depth * share;
                    // Only OnCollisionEnter is sent, and no body's velocity changes; Unity also
                    // sends OnCollisionStay, OnCollisionExit and OnTriggerExit, and its collision
                    // response alters velocities.
                    if (first)
                    {
                        Tell(a, "OnCollisionEnter", new Collision { collider = b });
                        Tell(b, "OnCollisionEnter", new Collision { collider = a });
                    }
                }
            }
            contacts = now;
        }

        static void Tell(Collider c, string message, object value)
        {
            c.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
            var body = c.attachedRigidbody;
            if (body != null && body.gameObject != c.gameObject) body.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Live().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && (c.Closest(position) - position).magnitude <= radius).ToArray();
        }

        /// <summary>
        /// A ray that starts inside a box hits it at distance 0 here, while Unity's raycast does
        /// not detect colliders that contain its origin; layers are not filtered either.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (var c in Live())
            {
                float t = c.Hit(ray);
                if (t >= 0 && t < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider != null;
        }
    }
}
