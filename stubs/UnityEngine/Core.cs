// Stand-in for the game engine's object model (UnityEngine): objects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public int GetInstanceID() { return id; }

        static bool Dead(Object o) { return o is null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !Dead(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return id; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object o) { Engine.Destroy(o, false); }

        public static void DestroyImmediate(Object o) { Engine.Destroy(o, true); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Engine.Clone(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        internal Object Copy()
        {
            Object o = (Object)MemberwiseClone();
            o.id = ++nextId;
            o.destroyed = false;
            return o;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        bool active = true;
        /// <summary>
        /// Any string is accepted as a tag, and FindGameObjectWithTag gives null for an unknown
        /// one, whereas Unity throws for a tag not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only Awake is run on activation, whereas Unity also calls OnEnable when an object turns
        /// active and OnDisable when it turns inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Wake(this);
        }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type));
            if (c is UI.Graphic && GetComponent<CanvasRenderer>() == null) Engine.Created(Attach(new CanvasRenderer()));
            Engine.Created(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type) return c;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (Component c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        /// <summary>
        /// A message that no component answers is dropped silently, whereas Unity by default logs
        /// an error when it finds no receiver.
        /// </summary>
        public void SendMessage(string method) { Engine.Send(this, method, null); }

        public void SendMessage(string method, object value) { Engine.Send(this, method, value); }

        public static GameObject Find(string name) { return Engine.Find(g => g.name == name); }

        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Find(g => g.tag == tag); }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() where T : class { return go.GetComponents<T>(); }
        public void SendMessage(string method) { go.SendMessage(method); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain flag, and changing it calls neither OnEnable nor OnDisable as Unity
        /// would.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    // Halo has no scripting type in the engine; the game switches it through its "enabled" property.
    public class Halo : Behaviour { }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Position and rotation are kept, but localScale stays as it was, whereas Unity also
        /// adjusts it to keep the world scale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = p;
            rotation = r;
        }

        internal List<Transform> Children { get { return children; } }

        public Vector3 position
        {
            // Only the parent's own localScale scales the offset, so a grandparent's scale is not
            // applied, whereas Unity applies every ancestor's scale.
            get { return parentTransform == null ? localPosition : parentTransform.rotation * Vector3.Scale(parentTransform.localScale, localPosition) + parentTransform.position; }
            set { localPosition = parentTransform == null ? value : Vector3.Scale(Vector3.Inverse(parentTransform.localScale), Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position)); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value.Normalized() : Quaternion.Inverse(parentTransform.rotation) * value.Normalized(); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public void Rotate(float x, float y, float z) { localRotation = (localRotation * Quaternion.Euler(x, y, z)).Normalized(); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void Translate(float x, float y, float z, Transform relativeTo)
        {
            Vector3 step = new Vector3(x, y, z);
            position += relativeTo != null ? relativeTo.rotation * step : step;
        }

        public void LookAt(Transform target)
        {
            Vector3 forward = target.position - position;
            if (forward.magnitude > 0) rotation = Quaternion.LookRotation(forward, Vector3.up);
        }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }
}
