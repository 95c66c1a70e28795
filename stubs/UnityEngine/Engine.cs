// Stand-in for the Unity engine: the frame driver that the start (example/) and the tests call, and
// the engine's own rules for waking objects, delivering messages and running coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 30;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        static long frame;
        static double time;

        /// <summary>Lets game time pass, a frame at a time: Start, Update, coroutines, tweens.</summary>
        public static void Run(double seconds)
        {
            // Game time advances in whole frames at a fixed 30 per second, with a fixed deltaTime,
            // unlike Unity's variable frame rate. Run(0.1) gives ceil(3 − 1e-6) = 3 frames, and
            // Run(1) gives 30 frames; the small subtraction keeps a whole number of frames from
            // rounding up by one.
            for (int i = (int)Math.Ceiling(seconds * FramesPerSecond - 1e-6); i > 0; i--)
            {
                frame++;
                time = (double)frame / FramesPerSecond;
                Time.deltaTime = 1f / FramesPerSecond;
                foreach (var b in behaviours.ToArray().Where(b => b.onEnabled && !b.started))
                {
                    b.started = true;
                    Call(b, "Start");
                }
                foreach (var b in behaviours.ToArray().Where(b => b.onEnabled && b.started)) Call(b, "Update");
                foreach (var c in routines.ToArray().Where(c => frame >= c.resumeFrame && time >= c.resumeAt - 1e-6)) Step(c);
                DG.Tweening.DOTween.Update(Time.deltaTime);
            }
        }

        /// <summary>Forgets every object, coroutine and tween, for a new scene.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            DG.Tweening.DOTween.active.Clear();
        }

        /// <summary>A tap: the method on the object and its active children that a finger can reach.</summary>
        public static void Tap(GameObject target, string methodName, params object[] args)
        {
            Deliver(target, methodName, args, true, SendMessageOptions.RequireReceiver, true);
        }

        /// <summary>Every object of the scene, active or not, by name.</summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        public static IEnumerable<GameObject> Children(GameObject go)
        {
            return go.transform.children.Select(t => t.gameObject);
        }

        public static IEnumerable<Component> Components(GameObject go)
        {
            return go.components;
        }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            if (!go.activeInHierarchy) yield break;
            yield return go;
            foreach (var child in Children(go).ToArray())
            {
                foreach (var o in Tree(child)) yield return o;
            }
        }

        /// <summary>Brings each behaviour of the object and its children in line with their state:
        /// Awake once when first active, just after it OnApplicationPause(false) as Unity sends it while
        /// scripts initialise, OnEnable when active and enabled, OnDisable when no longer.</summary>
        internal static void Sync(GameObject go)
        {
            if (go == null || go.destroyed) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (go.activeInHierarchy && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    Call(b, "OnApplicationPause", false);
                }
                bool on = go.activeInHierarchy && b.enabled && b.awoken;
                if (on && !b.onEnabled)
                {
                    b.onEnabled = true;
                    Call(b, "OnEnable");
                }
                else if (!on && b.onEnabled)
                {
                    b.onEnabled = false;
                    // Coroutines stop whenever the behaviour leaves its enabled state, including
                    // through enabled = false. Unity stops them only when the GameObject is
                    // deactivated or destroyed, and keeps them running for a disabled behaviour.
                    foreach (var c in routines.Where(c => c.owner == b)) c.stopped = true;
                    Call(b, "OnDisable");
                }
            }
            foreach (var child in Children(go).ToArray()) Sync(child);
        }

        /// <summary>
        /// Destruction is immediate here, with OnDisable and OnDestroy run during the call; Unity
        /// defers Destroy to the end of the frame.
        /// </summary>
        internal static void Destroy(GameObject go)
        {
            foreach (var child in Children(go).ToArray()) Destroy(child);
            go.active = false;
            Sync(go);
            go.destroyed = true;
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Call(b, "OnDestroy");
            behaviours.RemoveAll(b => b.gameObject == go);
            objects.Remove(go);
            go.transform.Move(null);
        }

        internal static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, active = parent != null && original.active };
            go.transform.Move(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localScale = original.transform.localScale;
            go.transform.rotation = original.transform.rotation;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (var c in original.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(go);
                go.components.Add(copy);
                if (copy is MonoBehaviour b) behaviours.Add(b);
                map[c] = copy;
            }
            foreach (var child in Children(original)) Copy(child, go.transform, map);
            return go;
        }

        internal static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Object[] list)
            {
                var copies = (Object[])Array.CreateInstance(list.GetType().GetElementType(), list.Length);
                for (int i = 0; i < list.Length; i++) copies[i] = (Object)Remap(list[i], map);
                return copies;
            }
            return value;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more = false;
            if (!c.stopped)
            {
                try
                {
                    more = c.routine.MoveNext();
                }
                catch (Exception e)
                {
                    Report(c.owner.GetType().Name, e);
                }
            }
            if (!more || c.stopped)
            {
                c.stopped = true;
                routines.Remove(c);
                return;
            }
            // Anything yielded other than WaitForSeconds, including null and a Coroutine, resumes
            // on the next frame. Unity instead waits for a yielded Coroutine to finish.
            var wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? 0 : time + wait.seconds;
            c.resumeFrame = frame + 1;
        }

        internal static void Deliver(GameObject go, string methodName, object[] args, bool broadcast, SendMessageOptions options, bool tap = false)
        {
            bool received = false;
            var targets = (broadcast ? Tree(go) : new[] { go }).Where(o => !tap || Tappable(o.transform)).ToArray();
            foreach (var b in targets.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
            {
                var methods = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == methodName).ToArray();
                var method = methods.FirstOrDefault(m => m.GetParameters().Length == args.Length)
                    ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
                if (method == null) continue;
                received = true;
                var parameters = method.GetParameters();
                Invoke(b, method, parameters.Select((p, i) => Convert(args[i], p.ParameterType)).ToArray());
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>As a raycast: nothing under a CanvasGroup that blocks no raycasts takes a tap.</summary>
        static bool Tappable(Transform t)
        {
            return t == null || t.gameObject.components.OfType<CanvasGroup>().All(g => g.blocksRaycasts) && Tappable(t.parent);
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static readonly Dictionary<(Type, string), MethodInfo> lifeCycle = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour b, string methodName, params object[] args)
        {
            var key = (b.GetType(), methodName);
            if (!lifeCycle.TryGetValue(key, out var method))
            {
                method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
                lifeCycle[key] = method;
            }
            if (method != null) Invoke(b, method, args);
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        static void Invoke(MonoBehaviour b, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(b.GetType().Name + "." + method.Name, e.InnerException);
            }
        }

        internal static void Report(string where, Exception e)
        {
            Debug.Log("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message
                + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }
    }
}
