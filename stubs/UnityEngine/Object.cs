// Stand-in for the Unity engine, written for this project's scripts: objects, components and behaviours.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destruction is immediate here and takes only a GameObject; Unity defers Destroy to the
        /// end of the frame and also removes single components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            foreach (var g in ((GameObject)obj).Tree().Where(g => !g.destroyed).ToList())
            {
                g.destroyed = true;
                Engine.objects.Remove(g);
                foreach (var b in g.components.OfType<MonoBehaviour>()) b.Send("OnDestroy");
            }
        }

        // Copies the hierarchy into the scene; a field that points into it points at the copy.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Copy(original as GameObject, null, copies);
            foreach (var c in copies.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out var m)) f.SetValue(c, m);
            // The rotation argument is ignored, unlike Unity, which applies it.
            copy.transform.position = position;
            return copy as T;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var g = new GameObject(original.name) { active = original.active };
            copies[original] = g;
            copies[original.transform] = g.transform;
            g.transform.position = original.transform.position;
            if (parent != null) g.transform.SetParent(parent);
            foreach (var c in original.components.Skip(1)) g.components.Add((Component)(copies[c] = c.Clone()));
            foreach (var child in original.transform.children) Copy(child.gameObject, g.transform, copies);
            return g;
        }
    }

    public class GameObject : Object
    {
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// This stub also searches inactive children; Unity's GetComponentInChildren skips them by
        /// default.
        /// </summary>
        public T GetComponentInChildren<T>() => Tree().SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This stub neither removes the transform from its old parent's children nor accepts null;
        /// Unity does both.
        /// </summary>
        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.frame + (long)Math.Round(time / Time.deltaTime)));

        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // A named blank placeholder: the game's art is not in the repository.
    public class Sprite : Object { }

    public class BoxCollider2D : Component { }
}
