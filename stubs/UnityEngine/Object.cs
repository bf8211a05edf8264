// Stand-in of the Unity engine, which cannot run here: objects, components and the scene's hierarchy.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool Alive => !destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.Alive, bNull = (object)b == null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal Object Clone() => (Object)MemberwiseClone();

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.doomed.Add(obj);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Copies the object with its children and components; references inside it point at the copies.
        public static GameObject Instantiate(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(null, copies);
            copy.name = original.name + "(Clone)";
            foreach (Object o in copies.Values)
            {
                if (o is Transform || o is GameObject) continue;
                // Every field of a clone, private or not, keeps its copied value and is remapped;
                // Unity copies only serialized fields and leaves the rest at their defaults.
                foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.GetValue(o) is Object target && copies.TryGetValue(target, out Object mapped)) f.SetValue(o, mapped);
                }
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // An object is inactive when it or a parent is.
        public bool activeInHierarchy => activeSelf && Alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; OnEnable, and Awake the first time, come next frame and
        /// OnDisable never, while Unity sends them during SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string value) => tag == value;

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed) return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable come only at the next frame here; Unity runs them inside
            // AddComponent on an active object.
            var c = new T { owner = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
            {
                if (g.name == name && g.activeInHierarchy) return g;
            }
            return null;
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.local = parent == null ? transform.position : transform.local;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                var clone = (Component)c.Clone();
                clone.owner = copy;
                clone.awoken = clone.started = clone.wasActive = false;
                copy.components.Add(clone);
                copies[c] = clone;
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(copy.transform, copies);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started, wasActive;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        internal override bool Alive => !destroyed && owner.Alive;

        public bool CompareTag(string tag) => owner.CompareTag(tag);

        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
    }

    // Messages (Awake, OnEnable, Start, FixedUpdate, Update, OnTrigger..., OnCollisionEnter) are found by name.
    public class MonoBehaviour : Component
    {
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        internal Vector3 local;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation;

        public Vector3 position
        {
            // Position is the parent's position plus the local offset, with no parent rotation or
            // scale, and rotation is world rotation; in Unity children also turn and scale with
            // their parent.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public void Translate(float x, float y, float z, Space relativeTo)
        {
            var move = new Vector3(x, y, z);
            position += relativeTo == Space.Self ? rotation * move : move;
        }
    }
}
