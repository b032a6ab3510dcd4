// Stand-in for the Unity engine's player loop. This class is the stand-in's own, not Unity's: the
// program that plays the engine's part registers scenes here and runs one frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class StandInEngine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static int activeScene = -1, pendingScene = -1;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every clip played through an AudioSource, in order, as "object: clip".</summary>
        public static readonly List<string> soundsPlayed = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;

        public static void AddScene(string name, Action build) => scenes.Add(new KeyValuePair<string, Action>(name, build));

        /// <summary>Unloads every object and builds the scene at once.</summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (var o in objects.ToArray()) DestroyNow(o);
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            activeScene = buildIndex;
            scenes[buildIndex].Value();
        }

        public static IEnumerable<GameObject> Objects => objects.FindAll(o => !o.destroyed);

        /// <summary>Runs one frame: Start, input events, Update, coroutines, LateUpdate, then destroys and scene loads.</summary>
        public static void RunFrame(Action inputEvents = null)
        {
            var live = new List<MonoBehaviour>();
            foreach (var o in objects.ToArray())
                foreach (var c in o.components.ToArray())
                    if (c is MonoBehaviour m) live.Add(m);

            foreach (var m in live)
                if (!m.started && Runs(m)) { m.started = true; Send(m, "Start"); }
            inputEvents?.Invoke();
            foreach (var m in live)
                if (m.started && Runs(m)) Send(m, "Update");
            // Coroutines go on running while their object is inactive; Unity stops them when the
            // object is deactivated.
            foreach (var c in coroutines.ToArray())
            {
                if (c.owner.destroyed || c.owner.gameObject.destroyed) { coroutines.Remove(c); continue; }
                if (c.wait != null && (c.wait.remaining -= Time.deltaTime) > 0) continue;
                if (!Step(c)) coroutines.Remove(c);
            }
            foreach (var m in live)
                if (m.started && Runs(m)) Send(m, "LateUpdate");

            while (destroyQueue.Count > 0)
            {
                var queued = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in queued) DestroyNow(o);
            }
            if (pendingScene >= 0) { int scene = pendingScene; pendingScene = -1; LoadScene(scene); }
        }

        static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;

        internal static bool Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
                // Any yield other than WaitForSeconds, a nested coroutine included, resumes next
                // frame rather than waiting for it as Unity does.
                c.wait = c.routine.Current as WaitForSeconds;
                return true;
            }
            catch (Exception e) { Debug.LogException(e); return false; }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour) Send(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // Finds a message method, private or in a base class, and runs it; an exception is logged.
        internal static void Send(Component target, string message)
        {
            var key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = key.Item1; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
}
