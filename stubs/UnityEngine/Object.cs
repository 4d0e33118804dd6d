// Stand-in for the Unity engine (not Unity itself): the objects, components and transforms
// that the game's scripts use, doing the small work each promises.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // a destroyed object, or a component made with `new` rather than AddComponent, tests as null
        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object o) => !(o is null) && o.Alive;

        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null) return !a == !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Clone(original, position, rotation);

        public static void Destroy(Object obj)
        {
            // Takes effect at once, unlike Unity, which destroys objects at the end of the current
            // frame.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c && c.gameObject != null) { c.destroyed = true; c.gameObject.components.Remove(c); }
            else if (!(obj is null)) obj.destroyed = true;
        }

        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal override bool Alive => !destroyed && gameObject != null && !gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        /// <summary>
        /// Writes to standard output, unlike Unity, which sends the message to its log as Debug.Log
        /// does.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        [Obsolete("use SetActive")]
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _position;
        Transform _parent;
        /// <summary>
        /// Setting it leaves children untouched, unlike Unity, which turns children with their
        /// parent.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;
        /// <summary>
        /// The scale is only stored and changes no child's position or scale, unlike Unity.
        /// </summary>
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // children keep their offset: they move with their parent
        public Vector3 position
        {
            get => _position;
            set { var delta = value - _position; _position = value; foreach (var c in children) c.position += delta; }
        }

        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }
}
