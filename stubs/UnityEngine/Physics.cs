// Stand-in for the engine's physics: box colliders (axis-aligned, no rotation or scale),
// rigidbodies that move by their velocity under gravity, raycasts, and OnCollisionEnter when two
// colliders begin to touch. There is no collision response: bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size / 2;
        internal Vector3 max => transform.position + center + size / 2;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        /// <summary>
        /// A force on a body of mass 1 over this frame.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }

        public void MovePosition(Vector3 target)
        {
            position = target;
        }

        public void MoveRotation(Quaternion target)
        {
            rotation = target;
        }
    }

    public class CharacterController : Component
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>
        /// Moves bodies and agents, then tells the scripts on both sides of each new contact in
        /// which at least one side has a Rigidbody.
        /// </summary>
        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in GameObject.Active<Rigidbody>())
            {
                if (body.useGravity)
                {
                    body.velocity += gravity * deltaTime;
                }
                body.position += body.velocity * deltaTime;
            }
            GameObject.Active<NavMeshAgent>().ForEach(agent => agent.Move(deltaTime));
            List<BoxCollider> boxes = GameObject.Active<BoxCollider>();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (!a.GetComponent<Rigidbody>() && !b.GetComponent<Rigidbody>() || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Touch(a, b);
                        Touch(b, a);
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
        }

        static void Touch(BoxCollider self, BoxCollider other)
        {
            var collision = new Collision { gameObject = other.gameObject };
            foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                script.Send("OnCollisionEnter", collision);
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, ~0);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        /// <summary>
        /// Finds the nearest collider on the mask along the ray, skipping those the ray starts
        /// inside.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in GameObject.Active<BoxCollider>().Where(b => (layerMask & 1 << b.gameObject.layer) != 0))
            {
                Vector3 min = box.min, max = box.max;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int side = 0;
                for (int axis = 0; axis < 3; axis++)
                {
                    if (Math.Abs(d[axis]) < 1e-7f)
                    {
                        exit = origin[axis] < min[axis] || origin[axis] > max[axis] ? float.NegativeInfinity : exit;
                        continue;
                    }
                    float near = (min[axis] - origin[axis]) / d[axis], far = (max[axis] - origin[axis]) / d[axis];
                    if (near > far)
                    {
                        (near, far) = (far, near);
                    }
                    if (near > enter)
                    {
                        enter = near;
                        side = axis;
                    }
                    exit = Math.Min(exit, far);
                }
                if (enter < 0 || enter > exit || enter > maxDistance || hitInfo.collider && enter >= hitInfo.distance)
                {
                    continue;
                }
                var normal = new Vector3(side == 0 ? -Math.Sign(d.x) : 0, side == 1 ? -Math.Sign(d.y) : 0, side == 2 ? -Math.Sign(d.z) : 0);
                hitInfo = new RaycastHit { point = origin + d * enter, normal = normal, distance = enter, collider = box };
            }
            return hitInfo.collider;
        }
    }
}
