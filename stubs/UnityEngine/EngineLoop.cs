// A plain stand-in for the Unity engine: the frame loop, stepped by a host through this class (stand-in API, not Unity's).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine. A frame (Step) runs: Start for behaviours awake, enabled and
    /// active that have not started; Update; coroutines whose wait is over (a yield never resumes
    /// in the frame it was made); LateUpdate; then pending Destroys. Script methods are found by
    /// name on the script's class or its bases, whatever their visibility; an exception in one, or
    /// in a coroutine (which then ends), goes to Application.logMessageReceived and the loop goes on.
    /// There is no time scale: game time and real time both advance by the steps, nothing else.
    /// </summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly List<Object> Destroying = new List<Object>();
        internal static readonly HashSet<KeyCode> Pressed = new HashSet<KeyCode>(), Down = new HashSet<KeyCode>();
        internal static int Frame;
        internal static double Clock;
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The live objects without a parent, in creation order.</summary>
        public static GameObject[] Roots { get { return Objects.Where(o => o.transform.parent == null).ToArray(); } }

        /// <summary>Forgets every object, coroutine and setting of the stand-in (no messages are sent).</summary>
        public static void Reset()
        {
            Objects.Clear();
            Behaviours.Clear();
            Coroutines.Clear();
            Destroying.Clear();
            Pressed.Clear();
            Down.Clear();
            Frame = 0;
            Clock = 0;
            Time.deltaTime = 0f;
            Application.Reset();
            Resources.Root = null;
            PlayerPrefs.FilePath = null;
            RemoteSettings.FilePath = null;
            SceneManagement.SceneManager.Loaders.Clear();
            Advertisements.Advertisement.Reset();
            Purchasing.CodelessIAPStoreListener.Instance = new Purchasing.CodelessIAPStoreListener();
            Analytics.Analytics.Events.Clear();
        }

        public static void Step(float deltaTime)
        {
            Frame++;
            Clock += deltaTime;
            Time.deltaTime = deltaTime;
            Down.UnionWith(Pressed);
            Pressed.Clear();
            foreach (MonoBehaviour b in Behaviours.ToArray())
            {
                if (b.awake && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Each("Update");
            foreach (Coroutine c in Coroutines.ToArray())
                if (!c.done && c.frame < Frame && c.wait()) Advance(c);
            Coroutines.RemoveAll(c => c.done);
            Each("LateUpdate");
            while (Destroying.Count > 0)
            {
                Object[] doomed = Destroying.ToArray();
                Destroying.Clear();
                foreach (Object o in doomed) Kill(o);
            }
            Down.Clear();
        }

        /// <summary>Input.GetKeyDown(key) is true during the next frame stepped.</summary>
        public static void PressKey(KeyCode key)
        {
            Pressed.Add(key);
        }

        /// <summary>
        /// Presses a button as the engine's event system does: only an active, enabled and
        /// interactable one reacts (true); its onClick listeners run, an exception is logged.
        /// </summary>
        public static bool Click(Button button)
        {
            if (!button.gameObject.activeInHierarchy || !button.enabled || !button.interactable) return false;
            try { button.onClick.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        public static void Focus(bool focus)
        {
            Broadcast("OnApplicationFocus", focus);
        }

        public static void Pause(bool pause)
        {
            Broadcast("OnApplicationPause", pause);
        }

        /// <summary>OnApplicationQuit to the live behaviours, then every object is destroyed at once.</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            foreach (GameObject root in Roots) Kill(root);
        }

        internal static bool Own(Type type)
        {
            return type.Assembly == typeof(EngineLoop).Assembly;
        }

        // Wakes what an activation reached, or stops the coroutines of what became inactive.
        internal static void Refresh(GameObject go)
        {
            if (go.activeInHierarchy) Wake(go);
            else foreach (Coroutine c in Coroutines) c.done |= c.owner != null && !c.owner.gameObject.activeInHierarchy;
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutine.stack.Push(routine);
            Coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        // Runs the action in the next frame stepped, for the engine's own callbacks.
        internal static void Later(Action action)
        {
            Run(null, LaterRoutine(action));
        }

        private static IEnumerator LaterRoutine(Action action)
        {
            yield return null;
            action();
        }

        // A yielded IEnumerator runs inside the yielding coroutine, which goes on once it ends.
        private static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    c.done = true;
                    Debug.LogException(e);
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    c.done = c.stack.Count == 0;
                }
                else if (top.Current is IEnumerator nested) c.stack.Push(nested);
                else
                {
                    c.frame = Frame;
                    c.wait = Until(top.Current);
                    return;
                }
            }
        }

        private static Func<bool> Until(object instruction)
        {
            double start = Clock;
            switch (instruction)
            {
                case WaitForSeconds w: return () => Clock - start >= w.seconds;
                case AsyncOperation operation: return () => operation.isDone;
                case Coroutine other: return () => other.done;
                default: return () => true;
            }
        }

        private static void Wake(GameObject go)
        {
            foreach (Component component in go.Components.ToArray())
            {
                if (component is MonoBehaviour b && !b.awake && go.activeInHierarchy)
                {
                    b.awake = true;
                    Send(b, "Awake");
                }
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
        }

        private static void Kill(Object o)
        {
            if (o is Component component)
            {
                if (!(component is Transform)) Drop(component);
                return;
            }
            var go = (GameObject)o;
            if (go.destroyed) return;
            go.destroyed = true;
            foreach (Transform child in go.transform) Kill(child.gameObject);
            foreach (Component c in go.Components.ToArray()) Drop(c);
            go.transform.parent = null;
            Objects.Remove(go);
        }

        private static void Drop(Component c)
        {
            if (c is MonoBehaviour b && Behaviours.Remove(b) && b.awake) Send(b, "OnDestroy");
            c.gameObject.Remove(c);
            foreach (Coroutine coroutine in Coroutines) coroutine.done |= coroutine.owner == c;
        }

        private static void Each(string method)
        {
            foreach (MonoBehaviour b in Behaviours.ToArray())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, method);
        }

        private static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours.ToArray())
                if (b.awake && b.gameObject.activeInHierarchy) Send(b, method, args);
        }

        private static void Send(MonoBehaviour target, string method, params object[] args)
        {
            if (!s_methods.TryGetValue((target.GetType(), method), out MethodInfo info))
            {
                for (Type t = target.GetType(); info == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                s_methods[(target.GetType(), method)] = info;
            }
            try { info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
