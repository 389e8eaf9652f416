/*
 * Stand-in for the Unity engine (not Unity's code): objects, components, game objects and their
 * transforms. The scene is the list of root game objects; a prefab is a hierarchy kept out of it.
 * Instantiate clones a whole hierarchy into the scene and awakes it; Destroy takes effect at the
 * end of the frame. Members marked "host's part" are called by the host, never by src/.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static readonly List<Object> s_destroyed = new List<Object>();
        string m_name;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Each component of the clone is a new instance with the original's public fields; a
        /// reference into the cloned hierarchy points at the clone. Given a component, returns the
        /// clone's.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject copy = source.Clone(clones);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in clones)
            {
                // Only public instance fields that are not readonly are copied, whereas Unity's
                // Instantiate also copies private fields marked SerializeField.
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    Object clone;
                    if (value is Object && clones.TryGetValue((Object)value, out clone))
                        value = clone;
                    if (!field.IsInitOnly)
                        field.SetValue(pair.Value, value);
                }
            }
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            copy.Call("Awake");
            return clones[original];
        }

        public static void Destroy(Object obj)
        {
            s_destroyed.Add(obj);
        }

        /// <summary>
        /// Host's part: every component of type T in the scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject go in GameObject.All())
                foreach (Component component in go.m_components)
                    if (component is T)
                        found.Add((T)(object)component);
            return found.ToArray();
        }

        internal static void EndFrame()
        {
            foreach (Object obj in s_destroyed)
            {
                Component component = obj as Component;
                if (component != null)
                {
                    component.m_destroyed = true;
                    component.gameObject.m_components.Remove(component);
                }
                else
                    ((GameObject)obj).Remove();
            }
            s_destroyed.Clear();
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        internal GameObject m_gameObject;
        internal bool m_started;
        internal bool m_destroyed;

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public string tag
        {
            get { return m_gameObject.tag; }
            set { m_gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method of that name, private ones too, if this component's class has one.
        /// </summary>
        internal object Call(string method, params object[] args)
        {
            MethodInfo info = Find(GetType(), method);
            return info == null ? null : info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
        }

        static MethodInfo Find(Type type, string method)
        {
            string key = type.FullName + "." + method;
            MethodInfo info;
            if (s_methods.TryGetValue(key, out info))
                return info;
            for (Type t = type; t != null && info == null; t = t.BaseType)
                info = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            s_methods[key] = info;
            return info;
        }
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public MonoBehaviour m_owner;
            public string m_name;
            public IEnumerator m_body;
            public double m_resumeAt;
            public int m_frame;
        }

        static readonly List<Routine> s_routines = new List<Routine>();

        /// <summary>
        /// Returns nothing in this stub, whereas Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Run(methodName, (IEnumerator)Call(methodName));
        }

        public void StartCoroutine(string methodName, object value)
        {
            Run(methodName, (IEnumerator)Call(methodName, value));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Run(null, routine);
        }

        public void StopCoroutine(string methodName)
        {
            s_routines.RemoveAll(r => r.m_owner == this && r.m_name == methodName);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        void Run(string methodName, IEnumerator body)
        {
            Routine routine = new Routine { m_owner = this, m_name = methodName, m_body = body };
            if (Step(routine))
                s_routines.Add(routine);
        }

        /// <summary>
        /// Runs a coroutine up to its next yield: null waits for the next frame, WaitForSeconds at
        /// least that much game time. False once it has ended.
        /// </summary>
        static bool Step(Routine routine)
        {
            if (!routine.m_body.MoveNext())
                return false;
            WaitForSeconds wait = routine.m_body.Current as WaitForSeconds;
            routine.m_resumeAt = Time.s_time + (wait == null ? 0 : wait.m_seconds);
            routine.m_frame = Time.s_frame;
            return true;
        }

        internal static void ResumeCoroutines()
        {
            foreach (Routine routine in s_routines.ToArray())
            {
                if (routine.m_owner.m_destroyed)
                    s_routines.Remove(routine);
                else if (s_routines.Contains(routine) && Time.s_frame > routine.m_frame && Time.s_time + 1e-6 >= routine.m_resumeAt && !Step(routine))
                    s_routines.Remove(routine);
            }
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> s_scene = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();

        /// <summary>
        /// Any string is accepted in this stub, whereas Unity throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            s_scene.Add(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in m_components)
                if (component is T)
                    return (T)(object)component;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.m_gameObject = this;
            m_components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches in this stub, whereas Unity's Find also takes a path with
            // slashes.
            return All().Find(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return All().Find(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return All().FindAll(go => go.tag == tag).ToArray();
        }

        /// <summary>
        /// Host's part: keeps this hierarchy out of the scene, as a prefab, where nothing of it runs.
        /// </summary>
        public void MakePrefab()
        {
            s_scene.Remove(this);
        }

        /// <summary>
        /// The scene's game objects, each parent before its children.
        /// </summary>
        internal static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in s_scene)
                root.Collect(all);
            return all;
        }

        internal static void Unload()
        {
            foreach (GameObject root in s_scene.ToArray())
                root.Remove();
        }

        void Collect(List<GameObject> all)
        {
            all.Add(this);
            foreach (Transform child in transform)
                child.gameObject.Collect(all);
        }

        /// <summary>
        /// Calls the method on every component of this hierarchy, parents first.
        /// </summary>
        internal void Call(string method)
        {
            List<GameObject> all = new List<GameObject>();
            Collect(all);
            foreach (GameObject go in all)
                foreach (Component component in go.m_components.ToArray())
                    component.Call(method);
        }

        internal GameObject Clone(Dictionary<Object, Object> clones)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            clones[this] = copy;
            clones[transform] = copy.transform;
            foreach (Component component in m_components)
            {
                if (component is Transform)
                    continue;
                Component instance = (Component)Activator.CreateInstance(component.GetType(), true);
                instance.m_gameObject = copy;
                copy.m_components.Add(instance);
                clones[component] = instance;
            }
            foreach (Transform child in transform)
                child.gameObject.Clone(clones).transform.parent = copy.transform;
            return copy;
        }

        internal void Remove()
        {
            Detach();
            List<GameObject> all = new List<GameObject>();
            Collect(all);
            foreach (GameObject go in all)
                foreach (Component component in go.m_components)
                    component.m_destroyed = true;
        }

        /// <summary>
        /// Takes this object from its parent's children, or from the scene's roots.
        /// </summary>
        void Detach()
        {
            if (transform.parent == null)
                s_scene.Remove(this);
            else
                transform.parent.m_children.Remove(transform);
        }

        internal static void SetParent(GameObject go, Transform parent)
        {
            go.Detach();
            if (parent == null)
                s_scene.Add(go);
            else
                parent.m_children.Add(go.transform);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_children = new List<Transform>();
        Transform m_parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // Only the parent's position is added and its rotation and scale are ignored, whereas
            // Unity's world position applies them.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                // The local position is kept, so the world position moves with the new parent,
                // whereas Unity's parent setter keeps the world position.
                GameObject.SetParent(gameObject, value);
                m_parent = value;
            }
        }

        public int childCount
        {
            get { return m_children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        /// <summary>
        /// Turns to face the point: a yaw about the vertical axis and a pitch.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            localRotation = Quaternion.Euler(new Vector3(pitch, yaw, 0));
        }

        public IEnumerator GetEnumerator()
        {
            return m_children.ToArray().GetEnumerator();
        }
    }
}
