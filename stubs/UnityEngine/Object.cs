// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => (object)o == null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => EngineHost.Copy(original, position, rotation);

        public static void Destroy(Object obj) => EngineHost.DestroyLater(obj, 0f);
        public static void Destroy(Object obj, float t) => EngineHost.DestroyLater(obj, t);

        /// <summary>
        /// Marks the root of the target's hierarchy, so passing a child keeps its whole tree. Unity
        /// applies this only to root objects and leaves a child alone with a warning.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, keptOnLoad;
        internal bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            EngineHost.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool IsAsset => asset || (transform.parent != null && transform.parent.gameObject.IsAsset);
        internal bool InScene => !destroyed && !IsAsset;

        internal T Attach<T>(T component) where T : Component
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T found) return found;
            return default;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            active = value;
            if (value) EngineHost.AwakeWhenRunning(this);
        }

        public void SendMessage(string methodName) => EngineHost.Send(this, methodName);

        /// <summary>
        /// Matches the whole name only; Unity also accepts a path of names joined by slashes.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.FindActive(go => go.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => EngineHost.FindActive(go => go.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag)
            => EngineHost.FindAllActive(go => go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public bool CompareTag(string tag) => owner.CompareTag(tag);
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        Vector3 angles;

        public Vector3 localPosition;

        /// <summary>Read back in 0..360, as Unity does.</summary>
        public Vector3 eulerAngles
        {
            // Only z is wrapped into 0..360 here; x and y come back as they were set, whereas
            // Unity wraps all three.
            get => new Vector3(angles.x, angles.y, (angles.z % 360 + 360) % 360);
            set => angles = value;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 position
        {
            // Adds the parent offsets only, ignoring the parent's rotation and scale, which Unity
            // applies when converting between local and world position.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
            set => eulerAngles = value.eulerAngles;
        }

        // Only rotation about z is modelled, as in a 2D game.
        public Vector3 up
        {
            get { float r = eulerAngles.z * Mathf.Deg2Rad; return new Vector3(-Mathf.Sin(r), Mathf.Cos(r), 0); }
            set => eulerAngles = new Vector3(0, 0, Mathf.Atan2(-value.x, value.y) * Mathf.Rad2Deg);
        }

        public Vector3 right
        {
            get { float r = eulerAngles.z * Mathf.Deg2Rad; return new Vector3(Mathf.Cos(r), Mathf.Sin(r), 0); }
            set => eulerAngles = new Vector3(0, 0, Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg);
        }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }
}
