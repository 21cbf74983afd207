// Stand-in for the Unity engine: objects, game objects and components (see shared/stand-in.md).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Alive(Object o) => o is object && !o.destroyed;
        /// <summary>
        /// Two distinct destroyed objects compare equal here. Unity compares their instance IDs and
        /// finds them unequal, though in both a destroyed object equals null.
        /// </summary>
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        internal Object Copy() => (Object)MemberwiseClone();

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (!Host.pending.Contains(obj)) Host.pending.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object =>
            Clone(original, Owner(original).transform.position, Owner(original).transform.rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

        static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = Owner(original);
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.RefreshTree();
            return (T)map[original];
        }

        static GameObject Owner(Object original) => original as GameObject ?? ((Component)original).gameObject;

        public static T FindObjectOfType<T>() where T : Object => Host.SceneComponents().OfType<T>().FirstOrDefault();

        public static Object[] FindObjectsOfType(System.Type type)
        {
            var found = Host.SceneComponents().Where(type.IsInstanceOfType).ToArray();
            var result = System.Array.CreateInstance(type, found.Length);
            System.Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params System.Type[] types)
        {
            this.name = name;
            SetTransform(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Host.scene.Add(this);
            foreach (var type in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
        }

        GameObject(bool copy) { }

        void SetTransform(Transform t)
        {
            t.gameObject = this;
            if (transform != null)
            {
                t.localPosition = transform.localPosition;
                t.localRotation = transform.localRotation;
                t.localScale = transform.localScale;
                t.parentT = transform.parentT;
                t.parentT?.children.Insert(t.parentT.children.IndexOf(transform), t);
                t.parentT?.children.Remove(transform);
                foreach (var child in transform.children) { child.parentT = t; t.children.Add(child); }
                components.Remove(transform);
            }
            components.Insert(0, t);
            transform = t;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            RefreshTree();
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.ToArray().SelectMany(c => c.gameObject.Tree()));

        internal void RefreshTree()
        {
            foreach (var b in Tree().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())) b.Refresh();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(System.Type type)
        {
            var c = (Component)System.Activator.CreateInstance(type, true);
            c.gameObject = this;
            if (c is UI.Graphic && !(transform is RectTransform)) SetTransform(new RectTransform());
            components.Add(c);
            (c as MonoBehaviour)?.Refresh();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            foreach (var g in Tree().Where(g => g.activeInHierarchy))
                foreach (var c in g.components.OfType<T>()) return c;
            return default(T);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                var m = Host.Methods(b.GetType(), methodName).FirstOrDefault(x => x.GetParameters().Length == 0 || Fits(x.GetParameters()[0].ParameterType, value));
                if (m == null) continue;
                received = true;
                Host.Invoke(m, b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        static bool Fits(System.Type type, object value) => value == null ? !type.IsValueType : type.IsInstanceOfType(value);

        public static GameObject Find(string name) => Host.SceneObjects().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// Any tag string is accepted, and one with no match gives null. Unity instead throws for a
        /// tag not defined in the project's tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.SceneObjects().FirstOrDefault(g => g.tag == tag);

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(true) { name = name, tag = tag, active = active };
            map[this] = copy;
            foreach (var c in components)
            {
                var k = (Component)c.Copy();
                k.gameObject = copy;
                k.destroyed = false;
                if (k is MonoBehaviour b) b.awoken = b.started = b.live = false;
                if (k is Transform t) { t.parentT = parent; t.children = new List<Transform>(); parent?.children.Add(t); copy.transform = t; }
                copy.components.Add(k);
                map[c] = k;
            }
            Host.scene.Add(copy);
            foreach (var child in transform.children.ToArray()) child.gameObject.CopyTree(copy.transform, map);
            return copy;
        }

        internal void Kill()
        {
            foreach (var g in Tree().ToArray())
            {
                g.destroyed = true;
                foreach (var c in g.components) { c.destroyed = true; Host.Stop(c); }
                Host.scene.Remove(g);
            }
            transform.parentT?.children.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { on = value; (this as MonoBehaviour)?.Refresh(); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        // Awake once its object is first active in the scene, then OnEnable/OnDisable as it turns on and off.
        internal void Refresh()
        {
            bool active = !destroyed && !gameObject.prefab && gameObject.activeInHierarchy;
            if (active && !awoken) { awoken = true; Call("Awake"); }
            bool want = active && enabled;
            if (want != live) { live = want; Call(want ? "OnEnable" : "OnDisable"); }
            if (!active) Host.Stop(this);
        }

        internal object Call(string message)
        {
            var m = Host.Methods(GetType(), message).FirstOrDefault(x => x.GetParameters().Length == 0);
            return m == null ? null : Host.Invoke(m, this, null);
        }

        /// <summary>
        /// Returns nothing here. Unity's StartCoroutine returns a Coroutine handle that can be
        /// passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.Advance(new Host.Routine { owner = this, it = routine });
        public void StopAllCoroutines() => Host.Stop(this);
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        // Keeps the world position and rotation.
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                gameObject.RefreshTree();
            }
        }

        public Vector3 position
        {
            // World position ignores every parent's scale. With a parent at (5,0,0), identity
            // rotation and scale 2, a local (1,1,1) gives (6,1,1) here but (7,2,2) in Unity, which
            // also applies the parent's localScale.
            get => parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition;
            set => localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }

        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers, Space relativeTo) =>
            rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
