// A stand-in for the Unity engine, so the game's scripts can run without it: objects, components,
// transforms and the messages that the engine sends to scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects can be copied here; a component original fails the cast, where
            // Unity copies its GameObject.
            return Instantiate(original, ((GameObject)(Object)original).transform.position, Quaternion.identity);
        }

        // An active copy in the scene, named "Name(Clone)"; references into the original's own
        // parts point at the copy's parts, then Awake and OnEnable run on the copy.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = ((GameObject)(Object)original).Copy(null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            foreach (var component in map.Values.OfType<Component>())
                for (var type = component.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object part && map.TryGetValue(part, out var copied))
                            field.SetValue(component, copied);
            foreach (var made in map.Values.OfType<GameObject>().ToList())
                if (made.activeInHierarchy)
                    made.Enable();
            return (T)(Object)copy;
        }

        // The object leaves at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        // The stand-in's own: tag and layer set by the host, and prefabs, which stay outside the scene.
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject", bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = AddComponent<Transform>();
            if (!prefab)
                Engine.scene.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here; Unity runs them at once on an active object, while
            // here they wait for a scene load or Instantiate.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            // Deactivating sends no OnDisable, unlike Unity.
            active = value;
            if (!was && activeInHierarchy)
                Enable();
        }

        /// <summary>
        /// Silent when no component has the method; Unity's default logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value) => Send(methodName, value);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array here; Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal void Send(string method, object value = null)
        {
            foreach (var component in components.ToArray())
                component.Call(method, value);
        }

        internal void Enable()
        {
            foreach (var component in components.ToArray())
            {
                if (!component.awoken)
                {
                    component.awoken = true;
                    component.Call("Awake");
                }
                component.Call("OnEnable");
            }
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.Clone();
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in transform.children)
                child.gameObject.Copy(copy.transform, map);
            return copy;
        }

        internal void Remove()
        {
            transform.parent = null;
            Engine.scene.Remove(this);
            foreach (var child in transform.children.ToArray())
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        /// <summary>
        /// Inactive children and the object itself are searched too; Unity by default returns only
        /// components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        internal Component Clone()
        {
            var clone = (Component)MemberwiseClone();
            clone.awoken = clone.started = false;
            return clone;
        }

        // Calls the method of that name, public or private, passing the value where it takes one.
        internal void Call(string method, object value = null)
        {
            var key = (GetType(), method);
            if (!methods.TryGetValue(key, out var found))
                methods[key] = found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 1 ? new[] { value } : null, null);
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class Transform : Component
    {
        // The stand-in's own: a child's place relative to its parent, and the parent, set by the host.
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;

        public Transform parent
        {
            get => m_Parent;
            // The local position is kept, so the world position moves; Unity's parent setter keeps
            // the world position.
            set
            {
                m_Parent?.children.Remove(this);
                m_Parent = value;
                value?.children.Add(this);
                if (value != null && value.gameObject.prefab && !gameObject.prefab)
                {
                    gameObject.prefab = true;
                    Engine.scene.Remove(gameObject);
                }
            }
        }

        public Vector3 position
        {
            // Offsets only: parent rotation and scale are ignored, unlike Unity.
            get => m_Parent == null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent == null ? value : value - m_Parent.position;
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
