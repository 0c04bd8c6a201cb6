// Stand-in for the game engine's player loop (UnityEngine): scenes, frames, messages, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal float resumeAt;
        internal int steppedFrame = -1;
        internal bool done;
    }

    public static class Engine
    {
        public const float FrameStep = 0.02f;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<Component> unawoken = new List<Component>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static AsyncOperation pendingLoad;
        static int frame;

        public static string Scene { get; private set; }
        public static bool QuitRequested { get; internal set; }
        internal static KeyCode? pressed;

        public static void Register(string scene, Action build) { builders[scene] = build; }

        // The host calls this: it keeps the scene's prefabs out of the scene, named for the host's touch.
        public static GameObject Prefab(GameObject g)
        {
            Unlink(g);
            prefabs[g.name] = g;
            return g;
        }

        public static GameObject GetPrefab(string name)
        {
            GameObject g;
            return prefabs.TryGetValue(name, out g) ? g : null;
        }

        static void Unlink(GameObject g)
        {
            g.prefab = true;
            objects.Remove(g);
            unawoken.RemoveAll(c => c.go == g);
            foreach (Transform child in g.transform.Children) Unlink(child.gameObject);
        }

        public static void Load(string scene)
        {
            if (!builders.ContainsKey(scene)) throw new ArgumentException("no scene " + scene);
            Unload();
            Scene = scene;
            building = true;
            try { builders[scene](); }
            finally { building = false; }
            foreach (Component c in unawoken.ToArray()) Awake(c);
        }

        // Clears what a previous run left, for a new run in the same process.
        public static void Reset()
        {
            Unload();
            pressed = null;
            PlayerPrefs.Forget();
            QuitRequested = false;
            Scene = null;
            Time.time = 0;
            Time.timeScale = 1;
        }

        static void Unload()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear();
            prefabs.Clear();
            unawoken.Clear();
            routines.Clear();
            doomed.Clear();
            pendingLoad = null;
        }

        internal static void Add(GameObject g) { objects.Add(g); }

        internal static void Created(Component c)
        {
            unawoken.Add(c);
            if (!building && !c.go.prefab) Awake(c);
        }

        static void Awake(Component c)
        {
            if (c.go.prefab || c.destroyed || !c.go.activeInHierarchy) return;
            unawoken.Remove(c);
            MonoBehaviour m = c as MonoBehaviour;
            if (m == null || m.awoken) return;
            m.awoken = true;
            Call(m, "Awake", null);
        }

        internal static void Wake(GameObject g)
        {
            if (building) return;
            foreach (Component c in unawoken.ToArray()) if (c.go == g || IsUnder(c.go, g)) Awake(c);
        }

        static bool IsUnder(GameObject child, GameObject root)
        {
            for (Transform t = child.transform.parent; t != null; t = t.parent) if (t.gameObject == root) return true;
            return false;
        }

        // The components of a type on the active scene objects, in creation order.
        public static List<T> Visible<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject g in objects) if (!g.destroyed && g.activeInHierarchy) found.AddRange(g.GetComponents<T>());
            return found;
        }

        internal static GameObject Find(Predicate<GameObject> match)
        {
            foreach (GameObject g in objects) if (!g.destroyed && g.activeInHierarchy && match(g)) return g;
            return null;
        }

        static MethodInfo Method(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { found = mi; break; }
            methods[(type, name)] = found;
            return found;
        }

        static void Call(Component c, string name, object arg)
        {
            MethodInfo mi = Method(c.GetType(), name);
            if (mi == null) return;
            object result;
            // An exception from a script message is logged and rethrown, so it ends the whole
            // frame, whereas Unity logs it and goes on with the other scripts.
            try { result = mi.Invoke(c, mi.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.Log("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException); throw e.InnerException; }
            if (result is IEnumerator routine && c is MonoBehaviour m) StartCoroutine(m, routine);
        }

        internal static void Send(GameObject g, string name, object arg)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray()) if (!c.destroyed) Call(c, name, arg);
        }

        static void Broadcast(string name)
        {
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m && m.enabled && m.awoken && m.started && !c.destroyed && g.activeInHierarchy) Call(c, name, null);
        }

        public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, steppedFrame = frame };
            routines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.steppedFrame = frame;
            if (!co.routine.MoveNext()) { co.done = true; return; }
            co.waitingOn = co.routine.Current;
            if (co.waitingOn is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case WWW www: return www.isDone;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        public static void Press(KeyCode key) { pressed = key; }

        // Runs one frame of the player loop; none runs once the game has quit.
        public static void Frame()
        {
            if (QuitRequested) return;
            frame++;
            Time.deltaTime = FrameStep * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m && !m.started && m.awoken && m.enabled && !c.destroyed && g.activeInHierarchy)
                    {
                        m.started = true;
                        Call(m, "Start", null);
                    }
            // FixedUpdate runs once in each frame with a positive step, whatever timeScale is,
            // whereas Unity runs it in fixed 0.02-second steps of scaled time, so at a timeScale
            // of 0.5 it would run every other frame.
            if (Time.deltaTime > 0) Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.done || co.steppedFrame == frame) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co)) Step(co);
            }
            routines.RemoveAll(co => co.done);
            Broadcast("LateUpdate");
            pressed = null;
            foreach (Object o in doomed.ToArray()) Destroy(o, true);
            doomed.Clear();
            // A load takes four frames, its progress rising by a quarter at the end of each, then the scene switches.
            if (pendingLoad != null && (pendingLoad.progress += 0.25f) >= 1)
            {
                AsyncOperation op = pendingLoad;
                Load(op.scene);
                op.isDone = true;
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameStep);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        internal static AsyncOperation LoadAsync(string scene)
        {
            pendingLoad = new AsyncOperation { scene = scene };
            return pendingLoad;
        }

        /// <summary>
        /// OnDestroy is never sent, either here or when a scene is unloaded, whereas Unity calls it
        /// on each destroyed script.
        /// </summary>
        internal static void Destroy(Object o, bool now)
        {
            if (o is null || o.destroyed) return;
            if (!now) { doomed.Add(o); return; }
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.Children.ToArray()) Destroy(child.gameObject, true);
                g.transform.SetParent(null);
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                c.go.components.Remove(c);
            }
            o.destroyed = true;
        }

        // Contacts reported by the host: the touched object hears it first, then the player.
        public static void Contact(GameObject player, GameObject other, bool trigger)
        {
            if (trigger)
            {
                Send(other, "OnTriggerEnter", Collider(player));
                Send(player, "OnTriggerEnter", Collider(other));
            }
            else
            {
                Send(other, "OnCollisionEnter", new Collision(player));
                Send(player, "OnCollisionEnter", new Collision(other));
            }
        }

        static Collider Collider(GameObject g) { return g.GetComponent<Collider>() ?? (Collider)g.AddComponent<Collider>(); }

        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            QuitRequested = true;
        }

        internal static Object Clone(Object original)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = building;
            building = true;
            GameObject copy = CloneTree(root, null, map);
            foreach (Object made in map.Values)
                if (made is Component c && !(made is Transform)) Remap(c, map);
            building = wasBuilding;
            Wake(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            map[source] = g;
            g.tag = source.tag;
            g.layer = source.layer;
            g.SetActive(source.activeSelf);
            Transform t = g.transform;
            map[source.transform] = t;
            if (parent != null) t.SetParent(parent);
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // A memberwise copy shares lists, arrays and other reference fields with the
                // original, whereas Unity's Instantiate gives the clone its own copies of
                // serialized fields.
                Component cc = (Component)c.Copy();
                if (cc is MonoBehaviour m) { m.awoken = false; m.started = false; }
                g.Attach(cc);
                map[c] = cc;
                unawoken.Add(cc);
            }
            foreach (Transform child in source.transform.Children) CloneTree(child.gameObject, t, map);
            return g;
        }

        /// <summary>
        /// Only fields that hold an engine object directly are pointed at the clone's counterparts,
        /// while references inside lists, arrays or nested classes stay on the originals, which
        /// Unity would remap.
        /// </summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsValueType || f.FieldType == typeof(string)) continue;
                    object value = f.GetValue(c);
                    Object target;
                    // A button's click event is replaced by an empty one, so the clone has no
                    // listeners, whereas Unity's Instantiate keeps those set up in the editor.
                    if (value is Object o && map.TryGetValue(o, out target)) f.SetValue(c, target);
                    else if (value is UI.Button.ButtonClickedEvent) f.SetValue(c, new UI.Button.ButtonClickedEvent());
                }
        }
    }
}
