// Stand-in for the Unity engine: objects, components, behaviours and transforms, only what the game's
// scripts, the example and the tests call.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0f) => Engine.doomed.Add((obj, Time.time + t));

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();

        /// <summary>Clones the object of original with its children, field values and references inside it remapped.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = Clone(source, null, map);
            // Fields are copied by reflection, and only for Behaviour and Rigidbody components,
            // private non-serialized ones included. Unity copies only serialized fields (public or
            // marked SerializeField) and leaves the others at their defaults.
            foreach (var pair in map)
                if (pair.Key is Behaviour || pair.Key is Rigidbody)
                    CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Here the clone is always made active. Unity gives the clone the original's own
            // active state, so an inactive original gives an inactive copy.
            copy.SetActive(true);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1))
                map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in source.transform.children)
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour behaviour) ((Behaviour)to).enabled = behaviour.enabled;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(from);
                    if (v is Array a)
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b.GetValue(i) is Object o && map.ContainsKey(o)) b.SetValue(map[o], i);
                        v = b;
                    }
                    else if (v is Object o && map.ContainsKey(o)) v = map[o];
                    f.SetValue(to, v);
                }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform => (Transform)components[0];

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value && !Engine.loading) Engine.Wake(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = Attach((Component)Activator.CreateInstance(type));
            if (activeInHierarchy && !Engine.loading) Engine.Wake(this);
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Receive(methodName) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Receive(string methodName, object arg = null)
        {
            bool received = false;
            foreach (var c in components.OfType<MonoBehaviour>().ToArray())
                received |= Engine.Send(c, methodName, arg);
            return received;
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(go => go.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(go => go.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(go => go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        /// <summary>
        /// tag is read-only here, while Unity lets a component set its object's tag.
        /// </summary>
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, options);

        public void SendMessageUpwards(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (var t = transform; t != null; t = t.parent)
                received |= t.gameObject.Receive(methodName);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            // World position uses only the parents' position and rotation. Unity also applies each
            // parent's scale, which this stub does not have.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        /// <summary>Keeps the world position and rotation, as the engine does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (destroyed) throw new InvalidOperationException(name + " has been destroyed");
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) => this.type = type;
    }

    public class SerializeField : Attribute { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
