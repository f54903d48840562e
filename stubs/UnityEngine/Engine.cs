// Stands in for Unity's engine: the player loop (Awake, Start, Update, coroutines, invokes,
// rendering, destruction and scene loads at the end of the frame) and what the Unity player gives
// its host: scene builders, frames, the pointer, buttons, keys, axes and physics contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        internal readonly string name;

        internal SceneData(string name) { this.name = name; }
    }

    public static class Engine
    {
        /// <summary>
        /// Time advances by exactly this fixed step: after each RunFrame, Time = FrameCount * 0.02,
        /// so 50 frames make 1.0 second. In Unity, time follows the real length of each frame.
        /// </summary>
        public const float FrameTime = 0.02f;

        private sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal string name;
            internal double resumeAt;
            internal int lastFrame;
            internal bool stopped;
        }

        private sealed class Repeat
        {
            internal MonoBehaviour owner;
            internal string name;
            internal double next;
            internal float rate;
            internal bool stopped;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<SceneData> loadedScenes = new List<SceneData>();
        private static readonly SceneData keptScene = new SceneData("DontDestroyOnLoad");
        private static readonly List<string> pendingAdditive = new List<string>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Repeat> repeats = new List<Repeat>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static string pendingSingle;
        private static SceneData buildScene;
        private static List<MonoBehaviour> awakeQueue;
        private static GameObject pressed;

        internal static SceneData ActiveSceneData = new SceneData("");
        internal static readonly bool[] held = new bool[3], up = new bool[3];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mousePosition;

        public static int FrameCount { get; private set; }
        public static double Time { get; private set; }
        internal static double levelLoadTime;

        /// <summary>Where Debug.Log and logged exceptions go.</summary>
        public static Action<string> Log = Console.WriteLine;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Application.persistentDataPath; null keeps the default folder.</summary>
        public static string DataPath;
        /// <summary>The material names that the main camera's effects drew the last frame through.</summary>
        public static List<string> ScreenEffects { get; private set; } = new List<string>();
        /// <summary>The object under the pointer.</summary>
        public static GameObject Pointed { get; private set; }

        // ---- the host's side -------------------------------------------------------------

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>Destroys every object and forgets all state, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) MarkDestroyed(g);
            objects.Clear();
            builders.Clear();
            loadedScenes.Clear();
            pendingAdditive.Clear();
            destroyQueue.Clear();
            routines.Clear();
            repeats.Clear();
            keysDown.Clear();
            axes.Clear();
            Array.Clear(held, 0, 3);
            Array.Clear(up, 0, 3);
            pendingSingle = null;
            awakeQueue = null;
            buildScene = null;
            pressed = null;
            Pointed = null;
            ActiveSceneData = new SceneData("");
            FrameCount = 0;
            Time = levelLoadTime = 0;
            QuitRequested = false;
            ScreenEffects = new List<string>();
        }

        /// <summary>Every live object of the loaded scenes, in creation order.</summary>
        public static IEnumerable<GameObject> LiveObjects()
        {
            for (int i = 0; i < objects.Count; i++)
                if (!objects[i].destroyed) yield return objects[i];
        }

        /// <summary>Takes an object and its children out of the scenes: a prefab asset to instantiate.</summary>
        public static GameObject AsPrefab(GameObject root)
        {
            SetAsset(root, true);
            return root;
        }

        /// <summary>Runs one frame; the host's input happens after Start and before Update. True when a scene loaded at its end.</summary>
        public static bool RunFrame(Action input)
        {
            foreach (MonoBehaviour mb in Scripts())
            {
                if (mb.awoken && !mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine, null);
                }
            }
            if (input != null) Guard(input);
            if (pressed && held[0]) Send(pressed, "OnMouseDrag");
            if (Pointed) Send(Pointed, "OnMouseOver");
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
            foreach (Routine r in routines.ToArray())
                if (!r.stopped && r.lastFrame < FrameCount && Time + 1e-4 >= r.resumeAt) Step(r);
            foreach (Repeat r in repeats.ToArray())
            {
                if (r.stopped || Time + 1e-4 < r.next) continue;
                r.next += r.rate;
                if (r.rate <= 0) CancelRepeat(r);
                Call(r.owner, r.name);
            }
            Render();
            bool loaded = EndOfFrame();
            Array.Clear(up, 0, 3);
            keysDown.Clear();
            FrameCount++;
            Time = FrameCount * (double)FrameTime;
            return loaded;
        }

        /// <summary>Moves the pointer onto an object (null: onto nothing).</summary>
        public static void Point(GameObject target)
        {
            // The pointer moves only when the host calls Point, and nothing is raycast from the
            // camera. Unity instead finds the object under the mouse itself each frame.
            if (Pointed == target) return;
            GameObject old = Pointed;
            Pointed = target;
            if (old) Send(old, "OnMouseExit");
            Camera camera = Camera.main;
            if (target && target.transform is RectTransform) mousePosition = target.transform.position;
            else if (target && camera) mousePosition = camera.WorldToScreenPoint(target.transform.position);
            if (target) Send(target, "OnMouseEnter");
        }

        public static void Press(int button)
        {
            held[button] = true;
            if (button == 0 && Pointed)
            {
                pressed = Pointed;
                Send(pressed, "OnMouseDown");
            }
        }

        public static void Release(int button)
        {
            held[button] = false;
            up[button] = true;
            if (button == 0 && pressed)
            {
                GameObject target = pressed;
                pressed = null;
                Send(target, "OnMouseUp");
            }
        }

        public static void Key(KeyCode key) { keysDown.Add(key); }

        public static void SetAxis(string name, float value) { axes[name] = value; }

        /// <summary>A trigger contact: OnTriggerEnter to both objects' scripts with the other's collider; none while either collider is disabled.</summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            // Only a disabled collider blocks the contact. Trigger flags, rigidbodies and layers
            // are not checked, and there is no physics step. In Unity, trigger messages come from
            // the simulation and need a trigger collider and a rigidbody.
            if (a.GetComponent<Collider>()?.enabled == false || b.GetComponent<Collider>()?.enabled == false) return;
            Send(a, "OnTriggerEnter", b.GetComponent<Collider>());
            Send(b, "OnTriggerEnter", a.GetComponent<Collider>());
        }

        /// <summary>A collision: OnCollisionEnter to both objects' scripts.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            // Unlike Trigger, this sends the message even when a collider is disabled or missing,
            // which Unity's physics would not do.
            Send(a, "OnCollisionEnter", new Collision(b));
            Send(b, "OnCollisionEnter", new Collision(a));
        }

        /// <summary>Runs host code as the engine runs a script: an exception is logged and the frame goes on.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { LogException(e); }
        }

        // ---- objects ---------------------------------------------------------------------

        internal static void Register(GameObject g)
        {
            g.ownScene = buildScene ?? ActiveSceneData;
            objects.Add(g);
        }

        internal static void SetAsset(GameObject g, bool asset)
        {
            g.asset = asset;
            if (asset) objects.Remove(g);
            else if (!objects.Contains(g)) objects.Add(g);
            if (asset && awakeQueue != null) awakeQueue.RemoveAll(mb => mb.gameObject == g);
            foreach (Transform child in g.transform.children) SetAsset(child.gameObject, asset);
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.asset) return;
            if (awakeQueue != null) awakeQueue.Add(mb);
            else if (mb.gameObject.activeInHierarchy) Awake(mb);
        }

        private static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void ActiveChanged(GameObject g, bool active)
        {
            if (g.asset) return;
            if (!active)
            {
                foreach (Routine r in routines.ToArray())
                    if (!r.owner.gameObject.activeInHierarchy) StopRoutine(r);
                return;
            }
            if (awakeQueue != null || !g.activeInHierarchy) return;
            foreach (MonoBehaviour mb in g.transform.ActiveTree<MonoBehaviour>())
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
        }

        internal static IEnumerable<T> FindActive<T>()
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject g = objects[i];
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                    if (!c.destroyed && c is T found) yield return found;
            }
        }

        private static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) all.Add(mb);
            return all;
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g) g.transform.root.gameObject.ownScene = keptScene;
        }

        private static void MarkDestroyed(GameObject g)
        {
            foreach (Transform child in g.transform.children) MarkDestroyed(child.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            if (g == Pointed) Pointed = null;
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                MarkDestroyed(g);
                if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        private static void Forget()
        {
            objects.RemoveAll(g => g.destroyed);
            foreach (Routine r in routines.ToArray())
                if (r.owner.destroyed) StopRoutine(r);
            foreach (Repeat r in repeats.ToArray())
                if (r.owner.destroyed) CancelRepeat(r);
        }

        internal static T Instantiate<T>(T original, Transform parent, object unused) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<MonoBehaviour> outer = awakeQueue;
            awakeQueue = new List<MonoBehaviour>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            else
            {
                copy.transform.localPosition = source.transform.position;
                copy.transform.localRotation = source.transform.rotation;
            }
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            List<MonoBehaviour> woken = awakeQueue;
            awakeQueue = outer;
            if (outer != null) outer.AddRange(woken);
            else
                foreach (MonoBehaviour mb in woken)
                    if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
            return (T)(original is GameObject ? copy : map[original]);
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component twin = (Component)Activator.CreateInstance(c.GetType(), true);
                twin.owner = copy;
                copy.components.Add(twin);
                // Fields are copied by reference, so a List or other plain object in a public or
                // [SerializeField] field is shared between original and clone. Unity's Instantiate
                // deep-copies serialized data. Only arrays get a fresh shallow copy here, in
                // Remap.
                foreach (FieldInfo f in CopiedFields(c.GetType())) f.SetValue(twin, f.GetValue(c));
                if (c is Behaviour b) ((Behaviour)twin).enabled = b.enabled;
                if (twin is Renderer r) r.OwnMaterial(true);
                if (twin is MonoBehaviour mb) awakeQueue.Add(mb);
                map[c] = twin;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        private static IEnumerable<FieldInfo> CopiedFields(Type type)
        {
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
            }
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in CopiedFields(c.GetType()))
            {
                object value = f.GetValue(c);
                if (value is Object o && map.TryGetValue(o, out Object twin)) f.SetValue(c, twin);
                else if (value is Array array)
                {
                    Array copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        if (copy.GetValue(i) is Object item && map.TryGetValue(item, out Object itemTwin)) copy.SetValue(itemTwin, i);
                    f.SetValue(c, copy);
                }
            }
        }

        // ---- messages --------------------------------------------------------------------

        private static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 2) { found = m; break; }
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a script's method by name; a handler may take the arguments or none.</summary>
        internal static object Call(Component target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            int count = m.GetParameters().Length;
            if (count != 0 && count != args.Length) return null;
            try { return m.Invoke(target, count == 0 ? null : args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        internal static void Send(GameObject g, string name, params object[] args)
        {
            if (!g || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Call(c, name, args);
        }

        internal static void LogException(Exception e)
        {
            StackFrame frame = new StackTrace(e).GetFrame(0);
            MethodBase where = frame?.GetMethod();
            Log(e.GetType().Name + ": " + e.Message + (where == null ? "" : " (at " + where.DeclaringType?.Name + "." + where.Name + ")"));
        }

        // ---- coroutines and invokes ------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (body == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, body = body, name = name };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        private static void Step(Routine r)
        {
            r.lastFrame = FrameCount;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { StopRoutine(r); return; }
            // Any yielded value other than WaitForSeconds resumes the routine on the next frame,
            // including WaitForEndOfFrame, a nested IEnumerator or a Coroutine. Unity waits for
            // the end of the frame or for the nested routine to finish.
            r.resumeAt = r.body.Current is WaitForSeconds wait ? Time + wait.seconds : 0;
        }

        private static void StopRoutine(Routine r)
        {
            r.stopped = true;
            routines.Remove(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Routine r in routines.ToArray())
                if (r.owner == owner && (name == null || r.name == name)) StopRoutine(r);
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            repeats.Add(new Repeat { owner = owner, name = name, next = Time + time, rate = rate });
        }

        private static void CancelRepeat(Repeat r)
        {
            r.stopped = true;
            repeats.Remove(r);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            foreach (Repeat r in repeats.ToArray())
                if (r.owner == owner && r.name == name) CancelRepeat(r);
        }

        // ---- rendering and scenes --------------------------------------------------------

        private static void Render()
        {
            // Nothing is drawn. Each enabled OnRenderImage script on the main camera is called in
            // component order, each destination becoming the next source, and the effect names
            // gathered on the last texture become ScreenEffects.
            RenderTexture source = new RenderTexture();
            Camera camera = Camera.main;
            if (camera)
                foreach (Component c in camera.gameObject.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || !mb.enabled || FindMethod(mb.GetType(), "OnRenderImage") == null) continue;
                    RenderTexture destination = new RenderTexture();
                    Call(mb, "OnRenderImage", source, destination);
                    source = destination;
                }
            ScreenEffects = source.effects;
        }

        internal static void LoadScene(string name, bool additive)
        {
            if (!builders.ContainsKey(name))
            {
                Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            if (additive) pendingAdditive.Add(name);
            else pendingSingle = name;
        }

        private static bool EndOfFrame()
        {
            foreach (Object obj in destroyQueue.ToArray()) DestroyNow(obj);
            destroyQueue.Clear();
            Forget();
            bool loaded = false;
            while (pendingSingle != null || pendingAdditive.Count > 0)
            {
                loaded = true;
                SceneData scene;
                if (pendingSingle != null)
                {
                    scene = new SceneData(pendingSingle);
                    pendingSingle = null;
                    foreach (GameObject g in objects.ToArray())
                        if (g.transform.parentTransform == null && g.ownScene != keptScene) DestroyNow(g);
                    Forget();
                    loadedScenes.Clear();
                    ActiveSceneData = scene;
                    levelLoadTime = (FrameCount + 1) * (double)FrameTime;
                }
                else
                {
                    scene = new SceneData(pendingAdditive[0]);
                    pendingAdditive.RemoveAt(0);
                }
                loadedScenes.Add(scene);
                Build(scene);
            }
            return loaded;
        }

        private static void Build(SceneData scene)
        {
            buildScene = scene;
            awakeQueue = new List<MonoBehaviour>();
            Guard(builders[scene.name]);
            List<MonoBehaviour> queue = awakeQueue;
            awakeQueue = null;
            buildScene = null;
            foreach (MonoBehaviour mb in queue)
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awake(mb);
        }

        internal static SceneData FindScene(string name)
        {
            for (int i = loadedScenes.Count - 1; i >= 0; i--)
                if (loadedScenes[i].name == name) return loadedScenes[i];
            return null;
        }

        internal static GameObject[] Roots(SceneData scene)
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject g in LiveObjects())
                if (g.transform.parentTransform == null && g.ownScene == scene) roots.Add(g);
            return roots.ToArray();
        }

        internal static void Merge(SceneData source, SceneData destination)
        {
            foreach (GameObject g in Roots(source)) g.ownScene = destination;
            loadedScenes.Remove(source);
        }
    }
}
