// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object equals null and is false.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Copy(original); }
        public static void Destroy(Object o) { Destroy(o, 0); }
        public static void Destroy(Object o, float t) { Host.Destroy(o, t); }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Host.Find<T>(false); }

        internal Object CloneAsset()
        {
            Object c = (Object)MemberwiseClone();
            c.name = name + "(Clone)";
            return c;
        }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, asset;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform)))
                AddComponent(t);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Host.Defaults(c, 0);
            components.Add(c);
            if (activeInHierarchy) Host.Awaken(this);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject g in Host.Objects.Where(g => g.activeInHierarchy))
            {
                Transform t = g.transform;
                int i = path.Length - 1;
                while (i >= 0 && t != null && t.name == path[i]) { t = t.parent; i--; }
                if (i < 0) return g;
            }
            return null;
        }

        public void SendMessage(string method) { SendMessage(method, null); }
        public void SendMessage(string method, object value)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            if (!components.ToList().Aggregate(false, (found, c) => Host.Call(c, method, args) | found))
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }
        public void BroadcastMessage(string method, SendMessageOptions options)
        {
            bool found = false;
            foreach (GameObject g in Host.Tree(this).Where(g => g.activeInHierarchy).ToList())
                foreach (Component c in g.components.ToList())
                    found |= Host.Call(c, method, new object[0]);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + method + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so changing it runs no callbacks, while in Unity setting
        /// enabled calls OnEnable or OnDisable on a MonoBehaviour.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.Start(this, routine); }
        public void StopAllCoroutines() { Host.coroutines.RemoveAll(c => c.owner == this); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float until;
        internal bool done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// This is always true in this stub, so any yield on an operation resumes at once. Unity
        /// reports false until the operation has finished.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
