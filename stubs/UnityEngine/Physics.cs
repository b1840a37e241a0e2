// Stand-in for the Unity engine (not rebuilt): plain physics with axis-aligned boxes, the renderer's
// visibility, the camera and audio.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A box centred on its transform's position, sized by its localScale; rotation is ignored.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 min { get { return transform.position - transform.localScale * 0.5f; } }
        internal Vector3 max { get { return transform.position + transform.localScale * 0.5f; } }
    }

    public class WheelCollider : Collider
    {
        public float brakeTorque;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public struct Ray
    {
    }

    public class Collision
    {
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// The nearest box that the ray enters within maxDistance; a box holding the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 unit = direction * (1 / direction.magnitude);
            float nearest = maxDistance;
            foreach (Collider box in Host.Active<Collider>().ToList())
            {
                float enter = 0, leave = nearest;
                bool inside = true;
                Vector3 min = box.min, max = box.max;
                for (int axis = 0; axis < 3; axis++)
                {
                    float from = origin[axis], step = unit[axis], low = min[axis], high = max[axis];
                    inside &= from >= low && from <= high;
                    if (step == 0)
                    {
                        if (from < low || from > high) leave = -1;
                        continue;
                    }
                    enter = Math.Max(enter, Math.Min((low - from) / step, (high - from) / step));
                    leave = Math.Min(leave, Math.Max((low - from) / step, (high - from) / step));
                }
                if (inside || enter > leave) continue;
                nearest = enter;
                hitInfo = new RaycastHit { collider = box, point = origin + unit * enter, distance = enter };
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Two boxes, at least one a trigger, that overlap now and did not before get OnTriggerEnter
        /// on both objects; when they stop overlapping, OnTriggerExit.
        /// </summary>
        internal static void Step()
        {
            List<Collider> boxes = Host.Active<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.Except(touching).ToList()) Send("OnTriggerEnter", a, b);
            foreach (var (a, b) in touching.Except(now).ToList())
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) Send("OnTriggerExit", a, b);
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            for (int axis = 0; axis < 3; axis++)
                if (aMax[axis] < bMin[axis] || bMax[axis] < aMin[axis]) return false;
            return true;
        }

        static void Send(string message, Collider a, Collider b)
        {
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// True while its position lies inside the viewport of an active camera, in front of it.
        /// </summary>
        public bool isVisible
        {
            get
            {
                return Host.Active<Camera>().Any(camera =>
                {
                    Vector3 view = camera.WorldToViewportPoint(transform.position);
                    return camera.enabled && view.z > 0 && view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1;
                });
            }
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float aspect = 16f / 9;

        /// <summary>
        /// The first active camera tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get { return Host.Active<Camera>().FirstOrDefault(camera => camera.enabled && camera.tag == "MainCamera"); }
        }

        /// <summary>
        /// Perspective: x and y from 0 to 1 across the view, z the depth.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float half = (float)Math.Tan(fieldOfView * Math.PI / 360) * local.z;
            return new Vector3(0.5f + local.x / (2 * half * aspect), 0.5f + local.y / (2 * half), local.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
