// Stand-in for Unity's engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model: game objects holding components in a transform tree, null
    /// checks that treat destroyed objects as null, and cloning that walks the hierarchy, maps each
    /// original to its copy and then rewrites references by reflection.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        public override string ToString() => name + " (" + GetType().Name + ")";

        // Like Unity's, a destroyed object counts as null.
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (object)a == b || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.destroys.Add((obj, Engine.time + t));

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Copies the object's whole hierarchy under parent, keeping its local place. Fields that
        /// point inside the hierarchy point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyObjects(original, map);
            copy.transform.Attach(parent);
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            return copy;
        }

        static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name; Unity adds "(Clone)" to the root copy's name.
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            map[source] = copy;
            map[from] = to;
            foreach (var component in source.components.Skip(1))
            {
                map[component] = copy.Add((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (var child in from.children)
            {
                CopyObjects(child.gameObject, map).transform.Attach(to);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Every instance field is copied, private ones included; Unity copies only
                // serialized fields and leaves the rest at their defaults.
                foreach (var field in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(to, MapValue(field.GetValue(from), map));
                    }
                }
            }
            if (from is Behaviour b)
            {
                ((Behaviour)to).enabled = b.enabled;
            }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy))
            {
                return copy;
            }
            // Only arrays are remapped; a List field is copied by reference, so original and copy
            // share one list, whereas Unity clones serialized lists and remaps them.
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copies = (Array)array.Clone();
                for (int i = 0; i < copies.Length; i++)
                {
                    copies.SetValue(MapValue(copies.GetValue(i), map), i);
                }
                return copies;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (var child in transform.children)
            {
                if (found == null && child.gameObject.activeSelf)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// A tag that no object uses gives null here, while Unity throws for a tag not defined in
        /// its tag manager.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeAfter(methodName, time));

        IEnumerator InvokeAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // World position ignores every localScale; Unity also applies the parent's scale.
            get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent is null ? value : parent.rotation.Inverse * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent is null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent is null ? value : parent.rotation.Inverse * value; }
        }

        public Vector3 right => rotation * Vector3.right;

        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Attach(newParent);
            position = worldPosition;
            rotation = worldRotation;
        }

        // Changes the parent and keeps the local values.
        internal void Attach(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }
}
