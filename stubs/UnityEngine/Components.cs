/*
 * Stand-in for the Unity engine (not Unity's code): the components and assets that src/ uses.
 * Nothing is drawn or played: the animator records its parameters and triggers, emitters count
 * their particles, and a NavMeshAgent walks straight to its destination on the host's floor.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        Material m_material;

        /// <summary>
        /// This renderer's own material.
        /// </summary>
        public Material material
        {
            get { return m_material ?? (m_material = new Material()); }
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        readonly List<string> m_triggers = new List<string>();
        readonly Dictionary<string, string> m_events = new Dictionary<string, string>();

        /// <summary>
        /// Host's part: the triggers set so far, in order.
        /// </summary>
        public List<string> triggers
        {
            get { return m_triggers; }
        }

        public void SetFloat(string name, float value)
        {
            m_floats[name] = value;
        }

        /// <summary>
        /// Host's part: the parameter's latest value.
        /// </summary>
        public float GetFloat(string name)
        {
            float value;
            m_floats.TryGetValue(name, out value);
            return value;
        }

        /// <summary>
        /// Plays the clip of that trigger: its animation event, if any, calls the method of that
        /// name on this object's scripts.
        /// </summary>
        public void SetTrigger(string name)
        {
            m_triggers.Add(name);
            string method;
            if (m_events.TryGetValue(name, out method))
                foreach (Component component in gameObject.m_components.ToArray())
                    component.Call(method);
        }

        /// <summary>
        /// Host's part: gives the trigger's clip an animation event.
        /// </summary>
        public void AddEvent(string trigger, string method)
        {
            m_events[trigger] = method;
        }
    }

    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public float acceleration = 8f;

        public Vector3 destination { get; set; }
        public Vector3 velocity { get; private set; }

        void Awake()
        {
            destination = transform.position;
        }

        void Update()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude <= step)
            {
                transform.position = destination;
                velocity = Vector3.zero;
            }
            else
            {
                velocity = way * (speed / way.magnitude);
                transform.position = transform.position + velocity * Time.deltaTime;
            }
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        static Vector3 s_min;
        static Vector3 s_max;
        static bool s_hasFloor;

        /// <summary>
        /// Host's part: the walkable floor, a rectangle at the height of the first corner.
        /// </summary>
        public static void SetFloor(Vector3 corner, Vector3 oppositeCorner)
        {
            s_min = new Vector3(Math.Min(corner.x, oppositeCorner.x), corner.y, Math.Min(corner.z, oppositeCorner.z));
            s_max = new Vector3(Math.Max(corner.x, oppositeCorner.x), corner.y, Math.Max(corner.z, oppositeCorner.z));
            s_hasFloor = true;
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit();
            hit.position = new Vector3(Math.Clamp(sourcePosition.x, s_min.x, s_max.x), s_min.y, Math.Clamp(sourcePosition.z, s_min.z, s_max.z));
            return s_hasFloor && Vector3.Distance(hit.position, sourcePosition) <= maxDistance;
        }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                SphereCollider sphere = collider as SphereCollider;
                if (Vector3.Distance(collider.transform.position, position) <= radius + (sphere == null ? 0 : sphere.radius))
                    found.Add(collider);
            }
            return found.ToArray();
        }
    }

    public class ParticleEmitter : Component
    {
        /// <summary>
        /// Host's part: the particles emitted so far.
        /// </summary>
        public int emitted { get; private set; }

        public void Emit()
        {
            emitted++;
        }
    }

    public class ParticleAnimator : Component
    {
        Color[] m_colors =
        {
            new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1), new Color(1, 1, 1, 1)
        };

        /// <summary>
        /// Read and written as a copy.
        /// </summary>
        public Color[] colorAnimation
        {
            get { return (Color[])m_colors.Clone(); }
            set { m_colors = (Color[])value.Clone(); }
        }
    }
}
