// Stand-in for the game engine's physics, kept plain: Rigidbody velocities integrated each frame,
// sphere colliders whose overlaps call OnTriggerEnter (once) and OnTriggerStay (each frame) on both
// objects' scripts, and Physics.Raycast hitting the ground plane y = 0.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1, drag;
        public bool useGravity = true, isKinematic;
        /// <summary>
        /// Step never reads constraints, so FreezeRotation has no effect in this stub, unlike
        /// Unity, which stops the body's rotation.
        /// </summary>
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.deltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 force) { AddRelativeForce(force, ForceMode.Force); }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.rotation * force, mode); }
        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            Vector3 d = transform.position - position;
            float falloff = 1 - Mathf.Clamp01(d.magnitude / radius);
            // The push is applied as an impulse, whereas Unity's three-argument AddExplosionForce
            // applies it with ForceMode.Force.
            AddForce((d == Vector3.zero ? Vector3.up : d.normalized) * force * falloff, ForceMode.Impulse);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public float radius = 1;
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = new RaycastHit();
            if (origin.y < 0 || direction.y >= 0) return false;
            float t = origin.y / -direction.normalized.y;
            hit.distance = t;
            hit.point = origin + direction.normalized * t;
            return true;
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = new List<Collider>();
            HashSet<Collider> moving = new HashSet<Collider>();
            foreach (GameObject go in Engine.Live())
            {
                if (!go.activeInHierarchy) continue;
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb != null && !rb.isKinematic)
                {
                    if (rb.useGravity) rb.velocity += new Vector3(0, -9.81f, 0) * dt;
                    rb.velocity = rb.velocity * Mathf.Clamp01(1 - rb.drag * dt);
                    go.transform.position += rb.velocity * dt;
                }
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled) continue;
                colliders.Add(c);
                if (rb != null) moving.Add(c);
            }
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            foreach (Collider a in moving)
            {
                foreach (Collider b in colliders)
                {
                    if (a == b || (moving.Contains(b) && now.Contains(new KeyValuePair<Collider, Collider>(b, a)))) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    // Every enabled collider acts as a trigger here and a pair that separates gets
                    // no OnTriggerExit, unlike Unity, which sends trigger messages only for
                    // colliders marked isTrigger and sends OnTriggerExit on separation.
                    string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                    if (a.enabled && b.enabled) { a.gameObject.SendMessage(message, b); b.gameObject.SendMessage(message, a); }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
