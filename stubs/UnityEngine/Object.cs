// A stand-in for the game engine: its objects, components and transforms, with only the members
// that the scripts call, doing their work without a renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed or missing object is false, as in the engine.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Copy(original, null, map);
            // References inside the copied hierarchy point at the copies, as the engine's do.
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is object v && map.TryGetValue(v, out object mapped))
                            f.SetValue(c, mapped);
            copy.transform.position = position;
            // The rotation argument is ignored and the copy's angle is set to zero, unlike Unity,
            // which gives the copy the rotation passed.
            copy.transform.angle = 0;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var k = c.Clone(copy);
                map[c] = k;
                copy.components.Add(k);
            }
            copy.transform = (Transform)map[original.transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be destroyed here, unlike Unity, whose Destroy also takes a single
        /// component.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            double due = Engine.now + t;
            if (!Engine.doomed.TryGetValue(obj, out double earlier) || due < earlier)
                Engine.doomed[obj] = due;
        }

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true, kept;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            // A RectTransform takes the place of the plain Transform, as in the engine.
            if (c is Transform t && transform != null)
            {
                components[0] = t;
                transform = t;
            }
            else
                components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);

        internal Component Clone(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.started = false;
            return c;
        }

        // Physics moves its body each frame.
        internal virtual void Move(float dt) { }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal float angle;
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;

        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        // The move is along the object's own axes, turned by its rotation about z.
        public void Translate(Vector3 v)
        {
            double r = angle * Math.PI / 180;
            float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            local = local + new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        /// <summary>
        /// Only the z angle is used, unlike Unity, which turns the object about all three axes.
        /// </summary>
        public void Rotate(float x, float y, float z) => angle += z;
    }

    // Screen points are pixels: the anchored position is the offset from the parent's centre.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get => local;
            set => local = value;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// StartCoroutine returns nothing here, unlike Unity, which returns a Coroutine that can be
        /// stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
