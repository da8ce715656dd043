// Stands in for the Unity engine: its objects, their components and the scene that holds them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Destroys at once: a GameObject leaves the scene with its scripts, a component leaves its GameObject.
        public static void Destroy(Object obj)
        {
            // Unity delays destruction until after the current Update loop; here the object reads
            // as null at once.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                // Unlike Unity, child objects are not destroyed with it.
                GameObject.scene.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Copies no components and keeps the name, where Unity clones all components and
            // appends (Clone).
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = !(a is null) && !a.destroyed, bLive = !(b is null) && !b.destroyed;
            return aLive || bLive ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return this == other as Object; }

        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject { get { return this; } }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // The host's part: adds a component and runs its Awake.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            component.Call("Awake", null);
            return component;
        }

        // The host's part: calls the method on each script of this object, as the engine sends its events.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) c.Call(methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(go => go.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal void Call(string methodName, object value)
        {
            if (destroyed) return;
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// Unlike Unity, setting a parent or moving it leaves this position unchanged.
        /// </summary>
        public Transform parent;

        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }
}
