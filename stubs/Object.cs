// Stand-in for Unity's object model (not the real engine): objects, components, transforms and
// scripts, with only the members that the game's scripts call. Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        /// <summary>
        /// Clones the object's whole tree; references into the original point at the clone's own parts.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            foreach (GameObject g in root.Tree())
            {
                map[g] = g.MemberwiseClone();
                foreach (Component c in g.components) map[c] = c.MemberwiseClone();
            }
            foreach (object clone in map.Values) Remap(clone, map);
            var copy = (GameObject)map[root];
            copy.name = root.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Log("spawned " + copy.name + " at " + position);
            Engine.Wake(copy);
            return (Object)map[original];
        }

        static void Remap(object clone, Dictionary<object, object> map)
        {
            for (System.Type t = clone.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(Engine.AllInstance | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(clone), mapped;
                    if (v == null) continue;
                    if (map.TryGetValue(v, out mapped)) f.SetValue(clone, mapped);
                    else if (v is Object[] array)
                    {
                        var copy = (System.Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (array[i] != null && map.TryGetValue(array[i], out mapped)) copy.SetValue(mapped, i);
                        f.SetValue(clone, copy);
                    }
                    else if (v is List<Transform> list) f.SetValue(clone, list.Select(x => (Transform)map[x]).ToList());
                    else if (v is List<Component> parts) f.SetValue(clone, parts.Select(x => (Component)map[x]).ToList());
                }
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool activeSelf = true, live;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Only attaches the component, with no message sent here, unlike Unity, which runs
            // Awake on a new component at once when its object is active.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children)
                foreach (GameObject g in child.gameObject.Tree()) yield return g;
        }

        public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            if (!live) { activeSelf = value; return; }
            var before = Tree().Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            Engine.Log((value ? "activated " : "deactivated ") + name);
            if (value) Engine.Wake(this);
            else foreach (GameObject g in before) g.Send("OnDisable");
        }

        internal void Send(string message, object arg = null)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
                if (!destroyed) Engine.Send(m, message, arg);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An unknown tag just gives null here, unlike Unity, which throws when the tag is not
            // defined.
            return Engine.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.tag == tag);
        }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
    }

    /// <summary>Positions are in world units; a child keeps its offset from its parent.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                // Reparenting keeps localPosition, so the world position shifts to follow the new
                // parent, unlike Unity's parent setter, which keeps the world position.
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            // World position is only the sum of local positions up the chain; unlike Unity, parent
            // rotation and localScale play no part.
            get { return parent ? parent.position + localPosition : localPosition; }
            set { localPosition = parent ? value - parent.position : value; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Engine.Log("print: " + message); }

        public void Invoke(string methodName, float time) { Engine.Schedule(this, time, methodName, null); }

        public void CancelInvoke(string methodName = null)
        {
            Engine.timers.RemoveAll(t => t.owner == this && t.method != null && (methodName == null || t.method == methodName));
        }

        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine; the routine goes straight to
        /// Engine.Step.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
    }
}
