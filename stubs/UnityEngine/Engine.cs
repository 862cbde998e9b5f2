// Stand-in for the host program that runs the scripts (no such class in the real engine): it holds
// the scenes, runs frames of game time and delivers the engine's messages, coroutines, invokes,
// destroys, contacts, agent moves and scene loads. Plain: no rendering, no audio, no physics solver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene name to the builder that creates that scene's objects.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Every object of the running scene, for the host.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal class Call { public MonoBehaviour owner; public string method; public double at; public float rate; public bool done; }

        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static HashSet<(int, int)> contacts = new HashSet<(int, int)>();
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        internal static double now;
        internal static bool loading;
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static AsyncOperation pendingOperation;
        const double Epsilon = 1e-5;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>One frame of 0.02 s of game time times Time.timeScale.</summary>
        public static void Frame()
        {
            // Each frame runs FixedUpdate exactly once, with the same 0.02 s step as Update; Unity
            // runs FixedUpdate on its own fixed timestep, zero or more times per frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in Running(false))
            {
                if (Running(b, false))
                {
                    b.started = true;
                    // A Start declared as IEnumerator is only called here, so its body never runs;
                    // Unity starts such a Start as a coroutine.
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Running(true)) if (Running(b, true)) Send(b, "FixedUpdate");
            Physics.Step();
            foreach (NavMeshAgent agent in Active<NavMeshAgent>()) agent.Step();
            foreach (MonoBehaviour b in Running(true)) if (Running(b, true)) Send(b, "Update");
            foreach (Call call in invokes.ToArray())
            {
                if (call.done || now < call.at - Epsilon) continue;
                if (call.rate > 0) call.at += call.rate; else call.done = true;
                Send(call.owner, call.method);
            }
            invokes.RemoveAll(c => c.done);
            foreach (Coroutine r in routines.ToArray())
            {
                if (!r.done && !r.owner.gameObject.activeInHierarchy) r.done = true;
                if (!r.done && now >= r.wakeAt - Epsilon && (r.operation == null || r.operation.isDone)) Step(r);
            }
            routines.RemoveAll(r => r.done);
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
            {
                if (now < d.Value - Epsilon) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            if (pendingScene != null) LoadNow();
        }

        /// <summary>Frames until that much game time has passed.</summary>
        public static void Run(float seconds)
        {
            double end = now + seconds - Epsilon;
            while (now < end && Time.timeScale > 0) Frame();
        }

        /// <summary>Every object gone, time 0.</summary>
        public static void Reset()
        {
            Clear();
            now = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            activeScene = "";
            pendingScene = null;
            Application.platform = RuntimePlatform.WindowsPlayer;
        }

        static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            contacts.Clear();
            ignored.Clear();
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Console.WriteLine("Error: scene '" + name + "' is not in the build");
                return;
            }
            Clear();
            activeScene = name;
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject go in objects.ToArray()) if (go.activeInHierarchy) Wake(go);
            if (pendingOperation != null) pendingOperation.isDone = true;
            pendingOperation = null;
        }

        internal static void RequestLoad(string name, AsyncOperation operation)
        {
            pendingScene = name;
            pendingOperation = operation;
        }

        static IEnumerable<MonoBehaviour> Running(bool started)
        {
            return Active<MonoBehaviour>().Where(b => Running(b, started)).ToArray();
        }

        static bool Running(MonoBehaviour b, bool started)
        {
            return !b.destroyed && b.awake && b.enabled && b.started == started && b.gameObject.activeInHierarchy;
        }

        internal static T[] Active<T>()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }

        /// <summary>Awake and OnEnable for the behaviours that have not woken under an object that is active now.</summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) if (!b.awake) WakeBehaviour(b);
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static void WakeBehaviour(MonoBehaviour b)
        {
            b.awake = true;
            Send(b, "Awake");
            if (b.enabled) Send(b, "OnEnable");
        }

        internal static void EndRoutinesOfInactive()
        {
            foreach (Coroutine r in routines) if (!r.owner.gameObject.activeInHierarchy) r.done = true;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            r.operation = null;
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { r.done = true; return; }
            object wait = r.routine.Current;
            // Any yielded value other than WaitForSeconds or AsyncOperation resumes the routine
            // next frame; Unity waits for a yielded Coroutine or nested IEnumerator to finish.
            r.wakeAt = now + (wait is WaitForSeconds w ? w.seconds : Epsilon * 2);
            r.operation = wait as AsyncOperation;
        }

        /// <summary>Calls a message by name, public or not, on the class or a base class.</summary>
        internal static object Send(MonoBehaviour b, string message, params object[] args)
        {
            if (b.destroyed) return null;
            var key = (b.GetType(), message + args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return null;
            try { return method.Invoke(b, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        /// <summary>A message to every behaviour of an object, as contacts are reported.</summary>
        internal static void SendAll(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Send(b, message, arg);
        }

        static void Report(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.Clone();
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
            if (parent == null) Remap(map);
            return go;
        }

        /// <summary>References into the copied hierarchy point at the copies, as in the engine.</summary>
        static void Remap(Dictionary<Object, Object> map)
        {
            foreach (Object copy in map.Values.Where(o => o is Component && !(o is Transform)))
            {
                for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(copy);
                        if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(copy, mapped);
                        if (value is Object[] array && array.Any(e => e is object && map.ContainsKey(e)))
                        {
                            var fresh = (Object[])array.Clone();
                            for (int i = 0; i < fresh.Length; i++)
                                if (fresh[i] is object && map.TryGetValue(fresh[i], out Object m)) fresh[i] = m;
                            f.SetValue(copy, fresh);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Neither OnDisable nor OnDestroy is sent here or in Clear; Unity calls both on each
        /// destroyed behaviour.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (Component c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
            foreach (Coroutine r in routines) if (r.owner.destroyed) r.done = true;
            foreach (Call call in invokes) if (call.owner.destroyed) call.done = true;
        }
    }
}
