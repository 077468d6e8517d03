// Plain stand-in for Unity's object model: objects that compare equal to null once destroyed,
// GameObjects with tags, active flags and components, and Transforms with parent and children.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.After(t, () => Engine.DestroyNow(obj)); }
        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        /// <summary>
        /// Casts the original to GameObject, so a Component passed here throws
        /// InvalidCastException, while Unity clones the component's whole object and returns the
        /// cloned component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject clone = Engine.Clone((GameObject)original, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Wake(clone);
            return clone;
        }
    }

    public sealed class GameObject : Object {
        public string tag = "Untagged";
        internal bool selfActive = true;
        internal bool keepOnLoad;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy {
            get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            selfActive = value;
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type) {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.building) Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        /// <summary>
        /// This search and the parent walk below also return components on inactive objects, while
        /// Unity's versions without the includeInactive argument return them only from active
        /// GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>() {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children) {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }
        public T GetComponentInParent<T>() {
            for (Transform t = transform; t != null; t = t.parent) {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// Calls the named method on every MonoBehaviour of this object, as Unity does.
        public void SendMessage(string methodName, params object[] args) {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, args);
        }

        /// <summary>
        /// Matches the whole name only, while Unity's Find also accepts a hierarchy path with names
        /// joined by a slash.
        /// </summary>
        public static GameObject Find(string name) {
            return Engine.objects.FirstOrDefault(o => !o.destroyed && o.activeInHierarchy && o.name == name);
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        /// <summary>
        /// A tag that was never defined just gives an empty array here, while Unity throws a
        /// UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Engine.objects.Where(o => !o.destroyed && o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        /// Copies what a clone must not share with its original.
        internal virtual Component CloneFor(GameObject owner) {
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy && !destroyed; } }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;
        public static void print(object message) { Console.Error.WriteLine(message); }
    }

    public sealed class Transform : Component {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } }
        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent) {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = p;
            rotation = r;
        }

        public Vector3 position {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }
        public Quaternion rotation {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// Moves along the object's own axes.
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        /// Turns about the object's own axis.
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
    }
}
