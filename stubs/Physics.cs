// Stand-in for the Unity engine's physics (UnityEngine), not the engine: axis-aligned boxes without
// gravity; only what src/ and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    // A box centred on its transform's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);   // the stand-in's own: set by the start

        internal virtual N.Vector3 Centre => transform.position.n;
        internal virtual N.Vector3 Half => size.n / 2;
    }

    // Its box takes its height and is moved by its center.
    public class CharacterController : Collider
    {
        public float height = 2;
        public Vector3 center;
        public bool isGrounded;

        internal override N.Vector3 Centre => base.Centre + center.n;
        /// <summary>
        /// The shape is a box of size.x by height by size.z, where Unity's controller is a capsule
        /// defined by radius and height.
        /// </summary>
        internal override N.Vector3 Half => new N.Vector3(size.x, height, size.z) / 2;

        /// <summary>
        /// Returns nothing, where Unity's Move returns CollisionFlags. isGrounded is set here only
        /// when a push-out points upward.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            isGrounded = false;
            foreach (Collider other in Physics.Colliders())
                if (other != this && !Physics.ignored.Contains((this, other)) && Physics.Overlap(this, other, out N.Vector3 normal, out float depth) && depth > 0)
                {
                    transform.position += new Vector3(normal * depth);
                    isGrounded |= normal.Y > 0;
                }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        /// <summary>
        /// Has no effect in this stub, which never turns a body; in Unity it stops the physics from
        /// rotating the body.
        /// </summary>
        public bool freezeRotation;
        [NonSerialized] internal Vector3 force;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        public void AddForce(Vector3 force) => this.force += force;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public class Collision
    {
        public GameObject gameObject;
        public Rigidbody rigidbody;
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Collider collider;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        internal static List<Collider> Colliders() => Engine.Scene().SelectMany(g => g.components.OfType<Collider>()).ToList();

        // Whether two boxes touch; if so, the axis of least overlap as a normal pointing from b to a.
        internal static bool Overlap(Collider a, Collider b, out N.Vector3 normal, out float depth)
        {
            N.Vector3 gap = a.Centre - b.Centre, overlap = a.Half + b.Half - N.Vector3.Abs(gap);
            int axis = overlap.X <= overlap.Y && overlap.X <= overlap.Z ? 0 : overlap.Y <= overlap.Z ? 1 : 2;
            depth = overlap[axis];
            normal = N.Vector3.Zero;
            normal[axis] = gap[axis] < 0 ? -1 : 1;
            return depth > -0.001f;
        }

        // One step: rigidbodies move, then touching pairs are told once and pushed apart.
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Scene().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                body.velocity += body.force * (Time.deltaTime / body.mass);
                body.force = Vector3.zero;
                body.position += body.velocity * Time.deltaTime;
            }
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody bodyA = a.rigidbody, bodyB = b.rigidbody;
                    if ((bodyA == null && bodyB == null) || ignored.Contains((a, b)) || !Overlap(a, b, out N.Vector3 normal, out float depth))
                        continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        N.Vector3 point = (N.Vector3.Max(a.Centre - a.Half, b.Centre - b.Half) + N.Vector3.Min(a.Centre + a.Half, b.Centre + b.Half)) / 2;
                        // Only OnCollisionEnter is sent, once when a pair starts touching. Unity
                        // also sends OnCollisionStay while the contact lasts and OnCollisionExit
                        // when it ends.
                        Tell(a, b, point, normal);
                        Tell(b, a, point, -normal);
                    }
                    float share = bodyA == null ? 0 : bodyB == null ? 1 : bodyB.mass / (bodyA.mass + bodyB.mass);
                    Push(bodyA, normal * MathF.Max(depth, 0) * share);
                    Push(bodyB, -normal * MathF.Max(depth, 0) * (1 - share));
                }
            touching = now;
        }

        static void Tell(Collider to, Collider other, N.Vector3 point, N.Vector3 normal)
        {
            var collision = new Collision { gameObject = other.gameObject, rigidbody = other.rigidbody, contacts = new[] { new ContactPoint { point = new Vector3(point), normal = new Vector3(normal) } } };
            foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(script, "OnCollisionEnter", collision);
        }

        static void Push(Rigidbody body, N.Vector3 move)
        {
            if (body == null || move == N.Vector3.Zero)
                return;
            N.Vector3 axis = N.Vector3.Normalize(move);
            body.position += new Vector3(move);
            body.velocity -= new Vector3(axis * N.Vector3.Dot(body.velocity.n, axis));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            N.Vector3 from = origin.n, dir = N.Vector3.Normalize(direction.n);
            foreach (Collider box in Colliders())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0)
                    continue;
                N.Vector3 t1 = (box.Centre - box.Half - from) / dir, t2 = (box.Centre + box.Half - from) / dir;
                N.Vector3 near = N.Vector3.Min(t1, t2), far = N.Vector3.Max(t1, t2);
                float enter = MathF.Max(near.X, MathF.Max(near.Y, near.Z)), exit = MathF.Min(far.X, MathF.Min(far.Y, far.Z));
                if (enter < 0 || enter > exit || enter > maxDistance)
                    continue;
                maxDistance = enter;
                int axis = enter == near.X ? 0 : enter == near.Y ? 1 : 2;
                N.Vector3 normal = N.Vector3.Zero;
                normal[axis] = dir[axis] > 0 ? -1 : 1;
                hitInfo = new RaycastHit { point = new Vector3(from + dir * enter), normal = new Vector3(normal), collider = box };
            }
            return hitInfo.collider != null;
        }
    }
}
