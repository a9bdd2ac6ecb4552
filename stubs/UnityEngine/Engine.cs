// Stand-in for the Unity engine: the player loop (frames, lifecycle calls, coroutines, Invoke, Destroy, scenes) for the host and tests
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        #region Settings for the host

        private static string _resourcesPath;
        private static string _persistentDataPath;
        private static string _temporaryCachePath;
        private static string _dataPath;

        // the Resources folder (Unity's Assets/Resources)
        public static string ResourcesPath
        {
            get { return _resourcesPath ?? Path.Combine(Directory.GetCurrentDirectory(), "Resources"); }
            set { _resourcesPath = value; Resources.ClearCache(); }
        }

        public static string PersistentDataPath
        {
            get { return EnsureDir(_persistentDataPath ?? Path.Combine(Path.GetTempPath(), "unity-standin", "persistent")); }
            set { _persistentDataPath = value; PlayerPrefs.Forget(); }
        }

        public static string TemporaryCachePath
        {
            get { return EnsureDir(_temporaryCachePath ?? Path.Combine(Path.GetTempPath(), "unity-standin", "cache")); }
            set { _temporaryCachePath = value; }
        }

        public static string DataPath
        {
            get { return EnsureDir(_dataPath ?? Path.Combine(Path.GetTempPath(), "unity-standin", "data")); }
            set { _dataPath = value; }
        }

        private static string EnsureDir(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }

        // scene name -> code that creates the scene's root objects, e.g.
        // Engine.Scenes["Default"] = () => new GameObject("Default", typeof(Default));
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        // set by Application.Quit(); the host stops running frames
        public static bool QuitRequested { get; internal set; }

        // what Application.internetReachability reports (a test may take the network away)
        public static NetworkReachability InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        // immediate-mode (OnGUI) buttons: the labels drawn in the last frame, and a press waiting for the next OnGUI
        public static readonly List<string> GUIButtons = new List<string>();
        internal static string _pressedGUIButton;

        // a touch on the OnGUI button of this label (drawn in the last frame); false if none was drawn
        public static bool PressGUIButton(string label)
        {
            if (!GUIButtons.Contains(label)) return false;
            _pressedGUIButton = label;
            return true;
        }

        // exceptions thrown by game code inside lifecycle calls, coroutines and invokes (logged, as Unity does)
        public static readonly List<Exception> Exceptions = new List<Exception>();

        #endregion

        internal static int _assetMode;
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static long _waitCounter;
        private static readonly List<InvokeEntry> _invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly List<PendingLevel> _pendingLevels = new List<PendingLevel>();
        private static bool _quitHandled;

        private class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Repeat;
            public bool Cancelled;
        }

        private class PendingLevel
        {
            public string Name;
            public bool Additive;
            public AsyncOperation Operation;
        }

        #region Frame loop

        // one frame: Start for new scripts, (Fixed)Update, invokes, coroutines, LateUpdate,
        // end-of-frame coroutines, level loads, destroys
        public static void RunFrame(float dt = 1f / 30f)
        {
            Time.Advance(dt);
            MonoBehaviour[] list = _behaviours.ToArray();
            foreach (MonoBehaviour mb in list)
            {
                if (IsRunning(mb) && !mb._started)
                {
                    mb._started = true;
                    IEnumerator routine = Call(mb, "Start") as IEnumerator;
                    if (routine != null && IsRunning(mb)) StartCoroutine(mb, routine);
                }
            }
            // FixedUpdate runs exactly once per frame here, whatever dt and Time.fixedDeltaTime
            // are, whereas Unity calls it zero or more times a frame to keep a fixed step.
            CallStarted(list, "FixedUpdate");
            CallStarted(list, "Update");
            RunInvokes();
            RunCoroutines(false);
            CallStarted(list, "LateUpdate");
            Render();
            GUIButtons.Clear();
            // OnGUI is called once per frame here, whereas Unity calls it once per GUI event, so
            // usually several times a frame (layout and repaint). A press set through
            // PressGUIButton is therefore seen by this single call only.
            CallStarted(list, "OnGUI");
            _pressedGUIButton = null;
            RunCoroutines(true);
            ProcessPendingLevels();
            ProcessDestroys(false);
            _objects.RemoveAll(o => o._destroyed);
            _behaviours.RemoveAll(b => b._destroyed);
            _coroutines.RemoveAll(c => c._done);
            _invokes.RemoveAll(e => e.Cancelled);
            if (QuitRequested && !_quitHandled)
            {
                _quitHandled = true;
                foreach (MonoBehaviour mb in _behaviours.ToArray())
                {
                    if (!mb._destroyed) CallMessage(mb, "OnApplicationQuit", null);
                }
                PlayerPrefs.Save();
            }
        }

        // destroy everything and clear time and state, so that a test starts fresh
        public static void Reset()
        {
            foreach (GameObject go in RootObjects())
            {
                DestroyNow(go);
            }
            _objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _destroyQueue.Clear();
            _pendingLevels.Clear();
            _seen.Clear();
            Exceptions.Clear();
            QuitRequested = false;
            _quitHandled = false;
            InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            GUIButtons.Clear();
            _pressedGUIButton = null;
            Time.ResetTime();
            Application.ResetState();
            Resources.ClearCache();
            PlayerPrefs.Forget();
        }

        // the live root objects of the scene (DontDestroyOnLoad ones included)
        public static GameObject[] RootObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in _objects)
            {
                if (!go._destroyed && !go._isAsset && go._transform._parent == null) roots.Add(go);
            }
            return roots.ToArray();
        }

        private static bool IsRunning(MonoBehaviour mb)
        {
            return !mb._destroyed && mb._enableCalled;
        }

        private static void CallStarted(MonoBehaviour[] list, string name)
        {
            foreach (MonoBehaviour mb in list)
            {
                if (IsRunning(mb) && mb._started) Call(mb, name);
            }
        }

        // the renderers that a camera saw in the last frame: one coming into some enabled camera's view (its layer in the
        // camera's culling mask, its position inside the view) or leaving all of them gets OnBecameVisible / OnBecameInvisible
        // on its object's scripts, as Unity's rendering sends them
        private static HashSet<Renderer> _seen = new HashSet<Renderer>();

        private static void Render()
        {
            Camera[] cameras = Camera.allCameras;
            HashSet<Renderer> seen = new HashSet<Renderer>();
            foreach (Object o in FindObjects(typeof(Renderer)))
            {
                Renderer r = (Renderer)o;
                if (r.enabled && Array.Exists(cameras, c => Sees(c, r.gameObject))) seen.Add(r);
            }
            foreach (Renderer r in seen)
            {
                if (!_seen.Contains(r)) SendToScripts(r.gameObject, "OnBecameVisible");
            }
            foreach (Renderer r in _seen)
            {
                if (!seen.Contains(r) && !r._destroyed) SendToScripts(r.gameObject, "OnBecameInvisible");
            }
            _seen = seen;
        }

        // the camera draws the object: its layer in the culling mask, its position inside the view
        public static bool Sees(Camera c, GameObject go)
        {
            // Only the transform's position is tested, whereas Unity tests the renderer's bounds
            // against the view. An object partly on screen whose position lies outside the view
            // counts as unseen here.
            Vector3 v = c.WorldToViewportPoint(go.transform.position);
            return (c.cullingMask & (1 << go.layer)) != 0 && v.z > c.nearClipPlane && v.z < c.farClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f;
        }

        private static void SendToScripts(GameObject go, string message)
        {
            foreach (Component c in go._components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && IsRunning(mb)) CallMessage(mb, message, null);
            }
        }

        #endregion

        #region Registry

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static void RegisterBehaviour(MonoBehaviour mb)
        {
            _behaviours.Add(mb);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in _objects.ToArray())
            {
                if (!go._destroyed && !go._isAsset) yield return go;
            }
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go._components.ToArray())
                {
                    if (!c._destroyed && type.IsInstanceOfType(c)) yield return c;
                }
            }
            if (!typeof(GameObject).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
            {
                foreach (Object o in Resources.LoadedAssets())
                {
                    if (Object.IsAlive(o) && type.IsInstanceOfType(o) && !(o is GameObject)) yield return o;
                }
            }
        }

        private static readonly Dictionary<string, Type> _typeCache = new Dictionary<string, Type>();

        // a type by its name across the loaded assemblies (UnityEngine, Assembly-CSharp, ...)
        public static Type FindType(string name)
        {
            Type found;
            if (_typeCache.TryGetValue(name, out found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic) continue;
                found = asm.GetType(name) ?? asm.GetType("UnityEngine." + name) ?? asm.GetType("UnityEngine.UI." + name);
                if (found != null) break;
            }
            if (found != null) _typeCache[name] = found;
            return found;
        }

        #endregion

        #region Lifecycle

        internal static void Activate(MonoBehaviour mb)
        {
            if (mb._destroyed) return;
            if (!mb._awoken)
            {
                mb._awoken = true;
                Call(mb, "Awake");
                if (mb._destroyed) return;
            }
            if (mb._enabled && !mb._enableCalled && mb._gameObject.activeInHierarchy)
            {
                mb._enableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        internal static void Deactivate(MonoBehaviour mb)
        {
            if (mb._enableCalled)
            {
                mb._enableCalled = false;
                Call(mb, "OnDisable");
            }
            StopCoroutines(mb, c => true);
        }

        internal static void OnActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Transform t in new List<Transform>(go._transform.AllInTree()))
            {
                GameObject g = t.gameObject;
                foreach (Component c in g._components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb._destroyed) continue;
                    bool active = g.activeInHierarchy;
                    if (nowActive && active) Activate(mb);
                    else if (!nowActive && !active) Deactivate(mb);
                }
            }
        }

        internal static void OnBehaviourEnabledChanged(MonoBehaviour mb)
        {
            if (mb._destroyed || mb._gameObject == null || mb._gameObject._isAsset) return;
            if (!mb._gameObject.activeInHierarchy) return;
            if (mb._enabled)
            {
                Activate(mb);
            }
            else if (mb._enableCalled)
            {
                mb._enableCalled = false;
                Call(mb, "OnDisable");
            }
        }

        private static readonly Dictionary<Type, Dictionary<string, List<MethodInfo>>> _methods = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

        private static List<MethodInfo> Methods(Type type, string name)
        {
            Dictionary<string, List<MethodInfo>> byName;
            if (!_methods.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, List<MethodInfo>>();
                _methods[type] = byName;
            }
            List<MethodInfo> list;
            if (!byName.TryGetValue(name, out list))
            {
                list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
                    }
                }
                byName[name] = list;
            }
            return list;
        }

        private static MethodInfo FindMethod(Type type, string name, object value, bool withValue)
        {
            List<MethodInfo> list = Methods(type, name);
            if (list.Count == 0) return null;
            if (withValue)
            {
                foreach (MethodInfo m in list)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    Type pt = ps[0].ParameterType;
                    if (value == null ? (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) : pt.IsInstanceOfType(value)) return m;
                }
            }
            foreach (MethodInfo m in list)
            {
                if (m.GetParameters().Length == 0) return m;
            }
            return null;
        }

        // a lifecycle method without arguments (private ones too); returns its result
        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, null, false);
            if (m == null) return null;
            return InvokeSafe(m, mb, null);
        }

        // a message with an optional argument; false if the script has no such method
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value, true);
            if (m == null) return false;
            InvokeSafe(m, mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
            return true;
        }

        private static object InvokeSafe(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                LogException(e);
            }
            return null;
        }

        internal static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        #endregion

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c._owner = mb;
            c._root = routine;
            if (mb._destroyed || mb._gameObject == null || mb._gameObject._isAsset || !mb._gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                c._done = true;
                return c;
            }
            c._stack.Push(routine);
            _coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in _coroutines)
            {
                if (!c._done && ReferenceEquals(c._owner, mb) && match(c)) c._done = true;
            }
        }

        private static void Step(Coroutine c)
        {
            c._until = null;
            c._endOfFrame = false;
            c._waitUntil = float.MinValue;
            while (true)
            {
                if (c._done) return;
                if (!Object.IsAlive(c._owner) || !c._owner._gameObject.activeInHierarchy || c._stack.Count == 0)
                {
                    c._done = true;
                    return;
                }
                IEnumerator top = c._stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    c._done = true;
                    return;
                }
                if (c._done) return;
                if (!moved)
                {
                    c._stack.Pop();
                    continue;
                }
                object y = top.Current;
                c._waitFrame = Time.frameCount;
                c._waitSeq = ++_waitCounter;
                c._dueTime = Time.time;
                if (y is WaitForSeconds)
                {
                    c._waitUntil = Time.time + ((WaitForSeconds)y)._seconds;
                    c._dueTime = c._waitUntil;
                }
                else if (y is WaitForEndOfFrame)
                {
                    c._endOfFrame = true;
                }
                else if (y is Coroutine)
                {
                    Coroutine other = (Coroutine)y;
                    c._until = () => other._done;
                }
                else if (y is AsyncOperation)
                {
                    AsyncOperation op = (AsyncOperation)y;
                    c._until = () => op.isDone;
                }
                else if (y is WWW)
                {
                    WWW w = (WWW)y;
                    c._until = () => w.isDone;
                }
                else if (y is IEnumerator)
                {
                    c._stack.Push((IEnumerator)y);
                    continue;
                }
                // null, numbers and anything else: the next frame
                return;
            }
        }

        private static bool Ready(Coroutine c)
        {
            if (c._done || c._endOfFrame) return false;
            if (Time.frameCount <= c._waitFrame) return false;
            if (c._until != null) return c._until();
            return Time.time >= c._waitUntil;
        }

        // Unity keeps waiting coroutines in one queue sorted by due time, equal times in the order they began waiting
        // (a coroutine started inside another runs to its first yield first, so it is resumed before its starter)
        private static void RunCoroutines(bool endOfFrame)
        {
            Coroutine[] list = _coroutines.ToArray();
            Array.Sort(list, (a, b) => a._dueTime != b._dueTime ? a._dueTime.CompareTo(b._dueTime) : a._waitSeq.CompareTo(b._waitSeq));
            foreach (Coroutine c in list)
            {
                if (c._done) continue;
                if (endOfFrame ? c._endOfFrame : Ready(c)) Step(c);
            }
        }

        #endregion

        #region Invoke

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            InvokeEntry e = new InvokeEntry();
            e.Owner = mb;
            e.Method = method;
            e.Due = Time.time + time;
            e.Repeat = repeat;
            _invokes.Add(e);
        }

        internal static void CancelInvokes(MonoBehaviour mb, string method)
        {
            foreach (InvokeEntry e in _invokes)
            {
                if (ReferenceEquals(e.Owner, mb) && (method == null || e.Method == method)) e.Cancelled = true;
            }
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            foreach (InvokeEntry e in _invokes)
            {
                if (!e.Cancelled && ReferenceEquals(e.Owner, mb) && (method == null || e.Method == method)) return true;
            }
            return false;
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in _invokes.ToArray())
            {
                if (e.Cancelled) continue;
                if (e.Owner._destroyed)
                {
                    e.Cancelled = true;
                    continue;
                }
                if (Time.time < e.Due) continue;
                if (e.Repeat > 0f)
                {
                    e.Due += e.Repeat;
                    if (e.Due <= Time.time) e.Due = Time.time + e.Repeat;
                }
                else if (e.Repeat < 0f)
                {
                    e.Cancelled = true;
                }
                MethodInfo m = FindMethod(e.Owner.GetType(), e.Method, null, false);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                    e.Cancelled = true;
                    continue;
                }
                InvokeSafe(m, e.Owner, null);
            }
        }

        #endregion

        #region Destroy

        internal static void QueueDestroy(Object obj, float t)
        {
            if (!Object.IsAlive(obj)) return;
            GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj)._gameObject : null);
            if (go != null && go._isAsset) return; // prefab templates are assets: Unity refuses to destroy them
            _destroyQueue.Add(new KeyValuePair<Object, float>(obj, t <= 0f ? float.MinValue : Time.time + t));
        }

        private static void ProcessDestroys(bool all)
        {
            List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();
            for (int i = _destroyQueue.Count - 1; i >= 0; i--)
            {
                if (all || _destroyQueue[i].Value <= Time.time)
                {
                    due.Insert(0, _destroyQueue[i]);
                    _destroyQueue.RemoveAt(i);
                }
            }
            foreach (KeyValuePair<Object, float> e in due)
            {
                DestroyNow(e.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyTree(go);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + c.name + "'. Destroy the GameObject instead.");
                    return;
                }
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && c._gameObject != null && !c._gameObject._isAsset)
                {
                    Deactivate(mb);
                    if (mb._awoken) Call(mb, "OnDestroy");
                    CancelInvokes(mb, null);
                }
                if (c._gameObject != null) c._gameObject._components.Remove(c);
                c._destroyed = true;
                return;
            }
            obj._destroyed = true;
        }

        private static void DestroyTree(GameObject go)
        {
            List<Transform> nodes = new List<Transform>(go._transform.AllInTree());
            if (!go._isAsset)
            {
                foreach (Transform t in nodes)
                {
                    foreach (Component c in t.gameObject._components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && !mb._destroyed) Deactivate(mb);
                    }
                }
                foreach (Transform t in nodes)
                {
                    foreach (Component c in t.gameObject._components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb == null || mb._destroyed) continue;
                        if (mb._awoken) Call(mb, "OnDestroy");
                        CancelInvokes(mb, null);
                        StopCoroutines(mb, x => true);
                    }
                }
            }
            Transform tr = go._transform;
            if (tr._parent != null)
            {
                tr._parent._children.Remove(tr);
                tr._parent = null;
            }
            foreach (Transform t in nodes)
            {
                t.gameObject._destroyed = true;
                foreach (Component c in t.gameObject._components)
                {
                    c._destroyed = true;
                }
            }
        }

        #endregion

        #region Scenes

        internal static AsyncOperation RequestLevel(string name, bool additive)
        {
            PendingLevel p = new PendingLevel();
            p.Name = name;
            p.Additive = additive;
            p.Operation = new AsyncOperation();
            _pendingLevels.Add(p);
            return p.Operation;
        }

        private static void ProcessPendingLevels()
        {
            while (_pendingLevels.Count > 0)
            {
                PendingLevel p = _pendingLevels[0];
                _pendingLevels.RemoveAt(0);
                LoadLevelNow(p.Name, p.Additive);
                p.Operation._isDone = true;
            }
        }

        // loads a scene at once: destroys what is not kept (unless additive) and builds the scene's root objects
        public static void LoadLevelNow(string name, bool additive = false)
        {
            if (!additive)
            {
                ProcessDestroys(true);
                foreach (GameObject go in RootObjects())
                {
                    if (!go._dontDestroy) DestroyNow(go);
                }
                _objects.RemoveAll(o => o._destroyed);
            }
            Application.SetLoadedLevel(name);
            Action build;
            if (Scenes.TryGetValue(name, out build))
            {
                try
                {
                    build();
                }
                catch (Exception e)
                {
                    LogException(e);
                }
            }
            else
            {
                // For a scene it cannot load, Unity logs an error and leaves the current scene in
                // place. Here the old objects are already destroyed and loadedLevelName already
                // names the missing scene.
                Debug.LogWarning("Scene '" + name + "' has no entry in Engine.Scenes: loaded empty");
            }
            // The index is the name's place among the keys of Engine.Scenes, or -1 when it is
            // absent, not a build-settings index as in Unity.
            int index = SceneIndex(name);
            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (IsRunning(mb)) CallMessage(mb, "OnLevelWasLoaded", index);
            }
        }

        private static int SceneIndex(string name)
        {
            int i = 0;
            foreach (string key in Scenes.Keys)
            {
                if (key == name) return i;
                i++;
            }
            return -1;
        }

        #endregion

        #region Instantiate

        private sealed class RefComparer : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        // fields a prefab description set on a component (private ones included): copied by Instantiate like serialized fields
        private static readonly ConditionalWeakTable<Component, HashSet<FieldInfo>> _boundFields = new ConditionalWeakTable<Component, HashSet<FieldInfo>>();

        internal static void MarkBound(Component c, FieldInfo f)
        {
            _boundFields.GetOrCreateValue(c).Add(f);
        }

        internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcGo == null && srcComp == null)
            {
                Object copy = original.ShallowClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            if (srcComp != null) srcGo = srcComp._gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefComparer());
            GameObject root;
            _assetMode++;
            try
            {
                root = CloneNode(srcGo, map);
            }
            finally
            {
                _assetMode--;
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                Component sc = pair.Key as Component;
                if (sc != null && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
            }
            root.name = srcGo.name + "(Clone)";
            Transform rt = root._transform;
            if (parent != null)
            {
                rt.AttachRaw(parent);
            }
            else if (setPose)
            {
                rt._localPosition = position;
                rt._localRotation = rotation;
            }
            else
            {
                rt._localPosition = srcGo._transform.position;
                rt._localRotation = srcGo._transform.rotation;
            }
            if (parent != null && setPose)
            {
                rt.position = position;
                rt.rotation = rotation;
            }
            foreach (Transform t in new List<Transform>(rt.AllInTree()))
            {
                GameObject g = t.gameObject;
                g._isAsset = false;
                Register(g);
                foreach (Component c in g._components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null) RegisterBehaviour(mb);
                }
            }
            if (root.activeInHierarchy) OnActiveChanged(root, true);
            return srcComp != null ? map[srcComp] : root;
        }

        private static GameObject CloneNode(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.layer = src.layer;
            go.tag = src.tag;
            go._activeSelf = src._activeSelf;
            Transform st = src._transform;
            if (st is RectTransform)
            {
                go.UpgradeToRectTransform();
                RectTransform s = (RectTransform)st, d = (RectTransform)go._transform;
                d.anchorMin = s.anchorMin;
                d.anchorMax = s.anchorMax;
                d.pivot = s.pivot;
                d.sizeDelta = s.sizeDelta;
            }
            Transform dt = go._transform;
            dt._localPosition = st._localPosition;
            dt._localRotation = st._localRotation;
            dt._localScale = st._localScale;
            map[src] = go;
            map[st] = dt;
            foreach (Component c in src._components)
            {
                if (c is Transform || c._destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n._gameObject = go;
                go._components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in st._children)
            {
                if (child._destroyed) continue;
                GameObject cg = CloneNode(child.gameObject, map);
                cg._transform.AttachRaw(dt);
            }
            return go;
        }

        private static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            HashSet<FieldInfo> bound;
            _boundFields.TryGetValue(src, out bound);
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    bool serialized = engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false) || (bound != null && bound.Contains(f));
                    if (!serialized) continue;
                    object value;
                    if (TryCopyValue(f.GetValue(src), map, 0, out value)) f.SetValue(dst, value);
                }
            }
            Behaviour sb = src as Behaviour;
            if (sb != null) ((Behaviour)dst)._enabled = sb._enabled;
            if (bound != null)
            {
                foreach (FieldInfo f in bound) MarkBound(dst, f);
            }
        }

        // Unity copies what it serializes: values, strings, object references (remapped into the clone),
        // arrays, lists and [Serializable] classes; anything else keeps the clone's own initial value
        private static bool TryCopyValue(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = null;
            if (v == null) return true;
            Type vt = v.GetType();
            if (vt.IsValueType || v is string)
            {
                result = v;
                return true;
            }
            if (v is Object)
            {
                Object mapped;
                result = map.TryGetValue((Object)v, out mapped) ? mapped : v;
                return true;
            }
            if (v is Delegate || depth > 8) return false;
            if (vt.IsArray)
            {
                Array a = (Array)v;
                if (a.Rank != 1) return false;
                Array na = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    na.SetValue(TryCopyValue(a.GetValue(i), map, depth + 1, out e) ? e : a.GetValue(i), i);
                }
                result = na;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l = (IList)v;
                IList nl = (IList)Activator.CreateInstance(vt);
                foreach (object item in l)
                {
                    object e;
                    nl.Add(TryCopyValue(item, map, depth + 1, out e) ? e : item);
                }
                result = nl;
                return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && (vt.Namespace == null || !vt.Namespace.StartsWith("System")) && !(v is IEnumerable))
            {
                object o;
                try
                {
                    o = Activator.CreateInstance(vt, true);
                }
                catch (Exception)
                {
                    o = RuntimeHelpers.GetUninitializedObject(vt);
                }
                for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        object fv;
                        if (TryCopyValue(f.GetValue(v), map, depth + 1, out fv)) f.SetValue(o, fv);
                    }
                }
                result = o;
                return true;
            }
            return false;
        }

        #endregion
    }

    public static class Time
    {
        private static float _time;
        private static float _deltaTime;
        private static float _realtime;
        private static int _frameCount;

        public static float time { get { return _time; } }
        public static float deltaTime { get { return _deltaTime; } }
        public static float realtimeSinceStartup { get { return _realtime; } }
        public static int frameCount { get { return _frameCount; } }
        public static float timeScale { get; set; }
        /// <summary>
        /// Only stored: RunFrame never reads it, so it does not change how often FixedUpdate runs.
        /// </summary>
        public static float fixedDeltaTime { get; set; }

        static Time()
        {
            ResetTime();
        }

        internal static void Advance(float dt)
        {
            _frameCount++;
            _deltaTime = dt * timeScale;
            _time += _deltaTime;
            // Real time here is the sum of the steps the host passes in, not wall-clock time as in
            // Unity. It ignores timeScale but follows whatever dt the host chooses.
            _realtime += dt;
        }

        internal static void ResetTime()
        {
            _time = 0f;
            _deltaTime = 0f;
            _realtime = 0f;
            _frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
