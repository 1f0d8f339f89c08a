// Stand-in for the Unity engine's player loop (not Unity itself): it keeps the scene's objects,
// calls the scripts' Awake, Start, Update and OnGUI by reflection in Unity's order, runs
// coroutines and timed destroys, and loads scenes from builders that the host registers.
// Nothing is drawn, simulated or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene builders by name, as the host registers them; LoadScene runs one.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>Exceptions that scripts threw; the engine logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static string ActiveScene { get; private set; }
        public static int FrameCount { get; private set; }

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static event Action Resetting;
        static bool building, inFrame;
        static string pendingScene;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
        static readonly List<(Object target, float at)> timedDestroys = new List<(Object, float)>();
        static readonly List<(Action action, float at, int frame)> later = new List<(Action, float, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>A fresh launch: no objects, prefs read from the file (none: empty, in memory only).</summary>
        public static void Reset(string prefsFile = null)
        {
            foreach (var go in Objects.ToArray())
                Kill(go);
            Objects.Clear();
            routines.Clear();
            timedDestroys.Clear();
            later.Clear();
            Exceptions.Clear();
            pendingScene = ActiveScene = null;
            FrameCount = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            // Screen size and system language are fixed here, at 1080 by 1920 and English, while
            // Unity reads both from the device.
            Screen.width = 1080;
            Screen.height = 1920;
            Application.systemLanguage = SystemLanguage.English;
            Application.targetFrameRate = -1;
            AudioListener.volume = 1;
            GUI.LastLabel = null;
            PlayerPrefs.Load(prefsFile);
            Resetting?.Invoke();
        }

        /// <summary>One frame of the player loop, deltaTime seconds long before Time.timeScale.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            inFrame = true;
            FrameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var item in later.ToArray())
                if (item.frame < FrameCount && Time.time >= item.at)
                {
                    later.Remove(item);
                    Guard(item.action);
                }
            AwakePending();
            foreach (var c in Live().ToArray())
                if (c is MonoBehaviour m && !m.started && m.enabled && m.awoken && m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            foreach (var c in Live().ToArray())
                if (c is MonoBehaviour m && Running(m))
                    Call(m, "Update");
            foreach (var r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < FrameCount && Time.time >= r.resumeAt)
                {
                    routines.Remove(r);
                    Step(r.owner, r.routine);
                }
            }
            // OnGUI runs once per frame here, while Unity calls it once for each GUI event, at
            // least twice a frame.
            foreach (var c in Live().ToArray())
                if (c is MonoBehaviour m && Running(m))
                    Call(m, "OnGUI");
            foreach (var d in timedDestroys.ToArray())
                if (Time.time >= d.at)
                {
                    timedDestroys.Remove(d);
                    Object.Destroy(d.target);
                }
            inFrame = false;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>Runs frames of 1/60 second for the given time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 1f / 60f)
                Frame();
        }

        /// <summary>The app goes to the background (true) or comes back (false), as the phone tells Unity.</summary>
        public static void Pause(bool paused) => Broadcast("OnApplicationPause", paused);

        /// <summary>Sends a message to every script of every active object, as the host does for
        /// OnApplicationPause.</summary>
        public static void Broadcast(string message, object value)
        {
            foreach (var go in Objects.ToArray())
                if (!go.destroyed && go.activeInHierarchy)
                    go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Runs the action at the start of a later frame, once the given game time has passed.</summary>
        public static void Later(Action action, float seconds = 0) => later.Add((action, Time.time + seconds, FrameCount));

        /// <summary>Takes a tree out of the scene, as a prefab asset: it does not run and is not
        /// found, and Instantiate makes scene copies of it.</summary>
        public static GameObject Asset(GameObject go)
        {
            foreach (var t in Tree(go.transform))
            {
                t.gameObject.asset = true;
                Objects.Remove(t.gameObject);
            }
            return go;
        }

        internal static void LoadScene(string name)
        {
            if (inFrame)
            {
                pendingScene = name;
                return;
            }
            foreach (var go in Objects.ToArray())
                if (!Root(go).kept)
                    Kill(go);
            ActiveScene = name;
            building = true;
            try
            {
                Scenes[name]();
            }
            finally
            {
                building = false;
            }
            AwakePending();
        }

        internal static void Register(GameObject go) => Objects.Add(go);

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour m && !c.gameObject.asset && c.gameObject.activeInHierarchy)
                Awake(m);
        }

        internal static void Activated(GameObject go)
        {
            if (!building && !go.asset)
                AwakePending();
        }

        internal static void Destroy(Object target, float delay)
        {
            if (delay > 0)
            {
                timedDestroys.Add((target, Time.time + delay));
                return;
            }
            // A zero delay destroys at once here, so the object equals null and stops running
            // straight away, and no OnDestroy is sent. Unity defers the destruction to the end of
            // the frame and calls OnDestroy.
            if (target is GameObject go)
                Kill(go);
            else if (target != null)
                target.destroyed = true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName)
        {
            var method = Find(owner.GetType(), methodName);
            if (method == null)
                throw new MissingMethodException(owner.GetType().Name, methodName);
            Step(owner, (IEnumerator)method.Invoke(owner, null));
        }

        /// <summary>Finds the method a message names: one with a parameter, else one with none.</summary>
        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var cached))
                return cached;
            MethodInfo found = null;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderByDescending(m => m.GetParameters().Length)
                    .FirstOrDefault();
            return methods[(type, name)] = found;
        }

        internal static void Invoke(Component target, MethodInfo method, object value)
        {
            object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
            Guard(() =>
            {
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            });
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exceptions.Add(e);
                Debug.Log("Exception: " + e);
            }
        }

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (more)
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), FrameCount));
        }

        static void AwakePending()
        {
            foreach (var c in Live().ToArray())
                if (c is MonoBehaviour m && !m.awoken && !m.destroyed && m.gameObject.activeInHierarchy)
                    Awake(m);
        }

        static void Awake(MonoBehaviour m)
        {
            if (m.awoken)
                return;
            m.awoken = true;
            Call(m, "Awake");
        }

        static bool Running(MonoBehaviour m) => m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy;

        /// <summary>
        /// Only Awake, Start, Update and OnGUI are called here; Unity also sends OnEnable,
        /// OnDisable, FixedUpdate, LateUpdate and other messages that scripts never receive in this
        /// stub.
        /// </summary>
        static void Call(MonoBehaviour m, string name)
        {
            var method = Find(m.GetType(), name);
            if (method != null && method.GetParameters().Length == 0)
                Invoke(m, method, null);
        }

        static IEnumerable<Component> Live() => Objects.Where(go => !go.destroyed).SelectMany(go => go.components);

        internal static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

        static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

        static void Kill(GameObject go)
        {
            foreach (var t in Tree(go.transform).ToArray())
            {
                t.gameObject.destroyed = true;
                foreach (var c in t.gameObject.components)
                    c.destroyed = true;
                Objects.Remove(t.gameObject);
            }
            go.transform.parent?.children.Remove(go.transform);
        }
    }
}
