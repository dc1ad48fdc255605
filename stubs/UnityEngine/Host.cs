// Stand-in for the engine's host loop, written from this project's callers: the one static world that
// holds the scene's objects, runs Awake/Start/FixedUpdate/Update/coroutines/OnGUI/animation/destroys
// frame by frame, delivers messages, and gives the host (example, tests) its own entry: step a frame,
// reset, feed keys and touches, raise pause/quit, mouse-down, trigger enter, register Resources paths.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal float resumeAt;
        internal int startedFrame;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Host
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();
        static string pendingLevel;

        /// <summary>URLs opened, levels asked for and whether Quit was called, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> LoadedLevels = new List<string>();
        public static bool QuitCalled;

        internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed).ToList(); }
        internal static void AddToScene(GameObject go) { scene.Add(go); }

        /// <summary>An object kept as an asset (a prefab): not in the scene, no Awake until instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            MakeAsset(go);
            return go;
        }

        internal static void MakeAsset(GameObject go)
        {
            foreach (var t in go.transform.Tree()) { t.gameObject.isAsset = true; scene.Remove(t.gameObject); }
        }

        /// <summary>What Resources.Load(path) returns from now on.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go && !go.isAsset) MakeAsset(go);
            resources[path] = asset;
        }

        internal static Object Load(string path, Type type)
        {
            // A path nothing was registered under gives a new blank asset of the asked type,
            // cached under that path, where Unity's Resources.Load gives null.
            if (resources.TryGetValue(path, out var found) && type.IsInstanceOfType(found)) return found;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            Object blank;
            if (type == typeof(Object) || type == typeof(GameObject)) blank = Prefab(last);
            else { blank = (Object)Activator.CreateInstance(type, true); blank.name = last; }
            resources[path] = blank;
            return blank;
        }

        public static void PressKey(KeyCode key) { keys.Add(key); }
        public static void Touch(Touch touch) { touches.Add(touch); }
        public static void Pause(bool paused) { SendToAll("OnApplicationPause", paused); }
        public static void Quit() { SendToAll("OnApplicationQuit", Messages.NoValue); }
        public static void MouseDown(GameObject go) { go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver); }
        public static void TriggerEnter(GameObject go, Collider other) { go.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver); }

        /// <summary>Runs an action once this many scaled seconds have passed (checked at the end of a frame).</summary>
        internal static void After(float seconds, Action action) { timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

        internal static void SendToAll(string method, object value)
        {
            foreach (var go in SceneObjects().Where(g => g.activeInHierarchy))
                Messages.Send(go, method, value, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>Empties the world: objects, prefs, time, input, resources, layers, and the other stand-ins.</summary>
        public static void Reset()
        {
            scene.Clear(); coroutines.Clear(); destroys.Clear(); timers.Clear(); resources.Clear();
            keys.Clear(); touches.Clear(); OpenedUrls.Clear(); LoadedLevels.Clear();
            QuitCalled = false; pendingLevel = null;
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Random.seed = 0;
            LayerMask.Reset();
            Physics.ignored.Clear();
            AudioListener.pause = false;
            Application.loadedLevelName = "";
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            PhotonNetwork.Reset();
            Advertisements.Advertisement.Reset();
            Admob.bannerView = null;
            Unibiller.Reset();
            EtceteraAndroid.Reset();
        }

        /// <summary>Runs frames of the given real delta time.</summary>
        public static void Step(float deltaTime = 0.02f, int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        static void Frame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var mb in Behaviours())
                if (Runs(mb) && !mb.started)
                {
                    mb.started = true;
                    var result = Messages.CallLifecycle(mb, "Start");
                    if (result is IEnumerator routine) StartCoroutine(mb, routine, null);
                }
            // FixedUpdate runs exactly once per frame whatever the delta time, unlike Unity, which
            // runs it as many times as fixed steps fit into the elapsed time, possibly none.
            if (Time.timeScale > 0) Call("FixedUpdate");
            Call("Update");
            foreach (var c in coroutines.ToList()) Resume(c);
            // There is no LateUpdate here, and OnGUI runs once per frame before animations
            // advance; Unity sends OnGUI once or more per frame, once for each of its GUI events.
            Call("OnGUI");
            foreach (var anim in Behaviours<Animation>()) anim.Advance(Time.deltaTime);
            foreach (var timer in timers.Where(t => t.Key <= Time.time).ToList()) { timers.Remove(timer); timer.Value(); }
            foreach (var d in destroys.Where(d => d.Key <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.Value); }
            if (pendingLevel != null)
            {
                // Every scene object is destroyed and no content of the named level is loaded;
                // only its name is recorded.
                foreach (var go in SceneObjects()) DestroyNow(go);
                Application.loadedLevelName = pendingLevel;
                pendingLevel = null;
            }
            keys.Clear();
            touches.Clear();
        }

        internal static void LoadLevel(string name) { LoadedLevels.Add(name); pendingLevel = name; }

        static IEnumerable<T> Behaviours<T>() where T : Behaviour
        {
            return SceneObjects().SelectMany(g => g.components.OfType<T>()).ToList();
        }

        static IEnumerable<MonoBehaviour> Behaviours() { return Behaviours<MonoBehaviour>(); }

        static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.isAsset; }

        static void Call(string method)
        {
            foreach (var mb in Behaviours())
                if (Runs(mb) && mb.started) Messages.CallLifecycle(mb, method);
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
            {
                mb.awoken = true;
                Messages.CallLifecycle(mb, "Awake");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name, startedFrame = Time.frameCount };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (var c in coroutines.Where(c => c.owner == owner && c.name == name).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static void Resume(Coroutine c)
        {
            if (c.done) return;
            if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); return; }
            if (c.startedFrame == Time.frameCount || Time.time < c.resumeAt) return;
            Advance(c);
        }

        static void Advance(Coroutine c)
        {
            c.resumeAt = float.NegativeInfinity;
            if (!c.routine.MoveNext()) { c.done = true; coroutines.Remove(c); return; }
            // Only WaitForSeconds delays: any other yielded value, a nested coroutine included,
            // resumes on the next frame, where Unity waits for the nested coroutine to finish.
            if (c.routine.Current is WaitForSeconds wait) c.resumeAt = Time.time + wait.seconds;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyNow(c);
                go.destroyed = true;
                go.transform.parent = null;
                scene.Remove(go);
                return;
            }
            obj.destroyed = true;
            if (obj is MonoBehaviour mb && mb.awoken)
            {
                mb.destroyed = false;
                // OnDestroy is sent without OnDisable first, unlike Unity, which disables an
                // enabled behaviour before destroying it.
                Messages.CallLifecycle(mb, "OnDestroy");
                mb.destroyed = true;
            }
            if (obj is Component component && !(obj is Transform)) component.gameObject.components.Remove(component);
        }
    }

    /// <summary>SendMessage and the lifecycle calls: methods found by name, private, public or virtual.</summary>
    static class Messages
    {
        internal static readonly object NoValue = new object();

        internal static object CallLifecycle(MonoBehaviour mb, string name)
        {
            var method = Find(mb.GetType(), name, NoValue);
            return method == null ? null : Invoke(mb, method, null);
        }

        internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            if (go.activeInHierarchy)
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed) continue;
                    var method = Find(mb.GetType(), name, value);
                    if (method == null) continue;
                    received = true;
                    Invoke(mb, method, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static MethodInfo Find(Type type, string name, object value)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                var methods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && Fits(m.GetParameters(), value)).ToList();
                if (methods.Count > 0) return methods.OrderByDescending(m => m.GetParameters().Length).First();
            }
            return null;
        }

        static bool Fits(ParameterInfo[] parameters, object value)
        {
            if (parameters.Length == 0) return true;
            if (parameters.Length != 1 || value == NoValue) return false;
            var type = parameters[0].ParameterType;
            if (value == null) return !type.IsValueType;
            if (type.IsInstanceOfType(value)) return true;
            var from = System.Type.GetTypeCode(value.GetType());
            var to = System.Type.GetTypeCode(type);
            return value.GetType().IsPrimitive && type.IsPrimitive && from != TypeCode.Boolean && to > from;
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // The exception from a callback or message propagates out of Step and stops that
                // frame; Unity logs it and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
