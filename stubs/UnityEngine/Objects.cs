// Stand-in for the Unity engine (UnityEngine), written from the game's calls alone: objects, the
// hierarchy, components and their life cycle, messages and coroutines. No rendering: what the
// screen would show is read off the objects (see example/, `show`).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A copy of the object, its children and their components' public fields; references
        /// into the copied tree point at the copies. The copy is a root and wakes up at once if active.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Engine.Copy(original, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                // Only public instance fields are copied. Unity's Instantiate also copies private
                // fields marked [SerializeField].
                foreach (var field in pair.Key.GetType().GetFields().Where(f => !f.IsStatic && f.DeclaringType != typeof(Object)))
                {
                    field.SetValue(pair.Value, Engine.Remap(field.GetValue(pair.Key), map));
                }
            }
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed here; a component passed in is left in place, unlike
            // Unity, which removes it.
            if (obj is GameObject go) Engine.Destroy(go);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.Attach(this);
            components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Sync(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            Engine.Sync(this);
            return c;
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.Deliver(this, methodName, value == null ? new object[0] : new[] { value }, false, SendMessageOptions.RequireReceiver);
        }

        /// <summary>Active objects only, as in Unity.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }

        internal void Attach(GameObject go)
        {
            gameObject = go;
            // The name is copied once here; in Unity a component's name always reads and writes
            // its GameObject's name.
            name = go.name;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>This object first, then its children, active objects only.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            return Engine.Tree(gameObject).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            Engine.Deliver(gameObject, methodName, parameter == null ? new object[0] : new[] { parameter }, true, options);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Transform parent { get { return parentTransform; } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Vector3 position
        {
            // World position is the sum of the parents' local positions and ignores their rotation
            // and scale, which Unity applies.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Keeps the world position, as Unity's default does.</summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            Move(newParent);
            position = world;
            Engine.Sync(gameObject);
        }

        internal void Move(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                Engine.Sync(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        /// <summary>Runs the routine up to its first yield at once, as Unity does.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.stopped = true;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in Engine.routines.Where(c => c.routine == routine)) c.stopped = true;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal double resumeAt;
        internal long resumeFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Here game time and real time are one.</summary>
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }
    }
}
