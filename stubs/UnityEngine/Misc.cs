// Stand-in for the Unity engine: cameras, animation, audio, rendering, navigation, input, screen, device and platform bridges; they keep and return the values set (no rendering, physics engine or sound; rays hit the colliders' boxes)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    #region Camera

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public sealed class Camera : Behaviour
    {
        public float depth;
        public float farClipPlane = 1000f;
        public float nearClipPlane = 0.3f;
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        // the first enabled camera tagged or named "MainCamera", else the first enabled camera
        public static Camera main
        {
            // Unity matches only the tag and returns null when no enabled camera carries it; the
            // name match and the fallback to the first enabled camera exist only in this stub.
            get
            {
                Camera first = null;
                foreach (Camera c in allCameras)
                {
                    if (c.gameObject.tag == "MainCamera" || c.gameObject.name == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (Object o in Engine.FindObjects(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled) list.Add(c);
                }
                return list.ToArray();
            }
        }

        public Rect pixelRect
        {
            get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
        }

        public float aspect { get { Rect r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; } }

        private float HalfHeight(float z)
        {
            return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = HalfHeight(v.z);
            Vector3 local = new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(local.z);
            if (h == 0f) h = 1e-6f;
            return new Vector3((local.x / (h * aspect) + 1f) * 0.5f, (local.y / h + 1f) * 0.5f, local.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            Rect r = pixelRect;
            return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 v)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }

        public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }

        public Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 a = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            Vector3 b = ViewportToWorldPoint(new Vector3(v.x, v.y, farClipPlane));
            return new Ray(a, b - a);
        }

        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
    }

    #endregion

    #region Animation

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float normalizedTime;
    }

    // no animation runs: a clip played is at once finished
    public sealed class Animation : Behaviour, System.Collections.IEnumerable
    {
        public AnimationClip clip;
        private readonly Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!_states.TryGetValue(name, out s))
                {
                    s = new AnimationState();
                    s.name = name;
                    _states[name] = s;
                }
                return s;
            }
        }

        public bool isPlaying { get { return false; } }

        public bool IsPlaying(string name) { return false; }

        public bool Play(string name) { this[name].normalizedTime = 1f; return true; }

        public void Stop() { }

        /// <summary>
        /// Only states created through the indexer or Play are enumerated, whereas Unity enumerates
        /// the state of every clip added to the component.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() { return new List<AnimationState>(_states.Values).GetEnumerator(); }
    }

    public struct AnimatorStateInfo
    {
        internal string _name;
        internal float _normalizedTime;
        internal float _length;

        public bool IsName(string name) { return _name == name || (_name != null && _name.EndsWith("." + name)) || (name != null && name.EndsWith("." + _name)); }

        public float normalizedTime { get { return _normalizedTime; } }

        public float length { get { return _length; } }
    }

    // keeps parameters and the state last played; every state is a clip of one second that does not loop:
    // normalizedTime counts from when the state was played (or first looked at) and goes on past 1 at its end
    public class Animator : Behaviour
    {
        public float speed = 1f;
        private string _state;
        private float _stateTime = -1f;

        private void SetState(string state)
        {
            _state = state;
            _stateTime = Time.time;
        }

        public void Play(string stateName) { SetState(stateName); }

        public void Play(int stateNameHash) { SetState("#" + stateNameHash); }

        /// <summary>
        /// The duration is ignored and the state switches at once, where Unity blends over
        /// transitionDuration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { SetState(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            if (_stateTime < 0f) _stateTime = Time.time;
            info._name = _state;
            info._normalizedTime = (Time.time - _stateTime) * speed;
            return info;
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

        public void SetBool(string name, bool value) { }

        public void StopRecording() { }
    }

    #endregion

    #region Audio

    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Linear = 1,
        Custom = 2
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // no sound: a clip without loop ends at once
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
        private bool _playing;

        public bool isPlaying { get { return _playing && loop && clip != null; } }

        public void Play() { _playing = true; }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Pause() { _playing = false; }
        public void Stop() { _playing = false; }
    }

    public sealed class AudioListener : Behaviour
    {
    }

    #endregion

    #region Rendering

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Texture2D cannot be constructed here, while Unity's has public constructors taking a
        /// width and height.
        /// </summary>
        private Texture2D()
        {
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> _shaders = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        /// <summary>
        /// Any non-null name yields a shader, made on first request and then kept by name; Unity
        /// returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (name == null) return null;
            if (!_shaders.TryGetValue(name, out s) || !IsAlive(s))
            {
                s = new Shader();
                s.name = name;
                _shaders[name] = s;
            }
            return s;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public int renderQueue = -1;
        private readonly Dictionary<string, object> _props = new Dictionary<string, object>();

        private Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "" : shader.name;
        }

        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            foreach (KeyValuePair<string, object> kv in source._props) _props[kv.Key] = kv.Value;
        }

        private T Get<T>(string key, T fallback)
        {
            object v;
            return _props.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public void SetColor(string name, Color value) { _props[name] = value; }
        public void SetFloat(string name, float value) { _props[name] = value; }
        public void SetTexture(string name, Texture value) { _props[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTextureOffset(string name, Vector2 value) { _props[name + "_ST_offset"] = value; }
        public void SetTextureScale(string name, Vector2 value) { _props[name + "_ST_scale"] = value; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST_scale", Vector2.one); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;

        // an instance of its own, made on first use, as in Unity
        public Material material
        {
            get
            {
                if (sharedMaterial != null && !_ownMaterial)
                {
                    // The copy keeps the shared material's name, whereas Unity's instance gets "
                    // (Instance)" appended.
                    sharedMaterial = new Material(sharedMaterial);
                    _ownMaterial = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                _ownMaterial = true;
            }
        }

        private bool _ownMaterial;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleRenderer : Renderer
    {
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public sealed class ParticleSystem : Component
    {
        public void Play(bool withChildren) { }
        public void Stop(bool withChildren) { }
    }

    public sealed class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static bool fog;
        public static Color fogColor = Color.gray;
        public static float fogDensity = 0.01f;
        public static float fogStartDistance;
        public static float fogEndDistance = 300f;
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar;
    }

    public sealed class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
    }

    #endregion

    #region Physics

    public class Collider : Component
    {
        public bool enabled = true;

        // the collider's box in its object's own space
        internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }

        // where the ray enters the box (its distance along the ray), or false
        internal bool Intersect(Ray ray, out float distance)
        {
            // A ray that starts inside the box gets distance 0 and counts as a hit, unlike Unity,
            // whose Physics.Raycast does not report colliders the ray starts inside.
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            Bounds box = LocalBox;
            float near = 0f, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float min = box.min[i], max = box.max[i];
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min || o[i] > max) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near <= far;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Bounds LocalBox { get { return new Bounds(Vector3.zero, size); } }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2f;
        public float radius = 0.5f;

        /// <summary>
        /// The controller's capsule is taken as its enclosing box, so a ray crossing a corner of
        /// that box hits here while it would pass the rounded capsule in Unity.
        /// </summary>
        internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2f, height, radius * 2f)); } }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    // no physics engine: a ray hits the nearest enabled collider of an active object whose box it crosses
    // (the "Ignore Raycast" layer left out, as Unity's default mask does)
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Object o in Engine.FindObjects(typeof(Collider)))
            {
                Collider c = (Collider)o;
                float distance;
                if (c.enabled && c.gameObject.layer != 2 && c.Intersect(ray, out distance) && distance < best)
                {
                    best = distance;
                    hitInfo.collider = c;
                    hitInfo.point = ray.GetPoint(distance);
                }
            }
            return hitInfo.collider != null;
        }

        public static void IgnoreLayerCollision(int layer1, int layer2) { }
    }

    public struct LayerMask
    {
        // the project's layers (Unity's built-in ones plus the names the game asks for)
        private static readonly string[] Names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "3DUI", "BattleSkill", "UIPK", "army", "", "", "", "",
            "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""
        };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            return Array.IndexOf(Names, layerName);
        }

    }

    #endregion

    #region Navigation

    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        LowQualityObstacleAvoidance = 1,
        MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3,
        HighQualityObstacleAvoidance = 4
    }

    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
        public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
    }

    // no navigation mesh: every path is the straight line
    public static class NavMesh
    {
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int passableMask, NavMeshPath path)
        {
            path.corners = new Vector3[] { sourcePosition, targetPosition };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }

    public sealed class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public float radius = 0.5f;
        public bool updatePosition = true;
        public bool updateRotation = true;
        public bool isStopped;

        /// <summary>
        /// The agent only records the target and never moves, whereas Unity's agent starts walking
        /// toward it; the result is always true.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            isStopped = false;
            return true;
        }
    }

    #endregion

    #region Input, screen, device

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        S = 115,
        W = 119,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    // no keyboard or touch; the host may set the mouse position
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        static Screen()
        {
            width = 1280;
            height = 720;
            sleepTimeout = SleepTimeout.SystemSetting;
        }

        /// <summary>
        /// Width and height start at 1280 by 720 and have setters, which Unity's Screen.width and
        /// Screen.height lack; they follow no real window.
        /// </summary>
        public static int width { get; set; }
        public static int height { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The model, processor type, memory sizes and graphics names are fixed values here, not
        /// read from the hardware as in Unity, and the identifier is built from the machine name.
        /// </summary>
        public static string deviceModel { get { return "Desktop"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceUniqueIdentifier { get { return "desktop-" + Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return "x86_64"; } }
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static string graphicsDeviceName { get { return "None"; } }
        public static string graphicsDeviceVersion { get { return "None"; } }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        /// <summary>
        /// NextDouble stays below 1, so value never reaches 1 and the float Range never returns
        /// max; Unity's Random.value and float Range can return both ends.
        /// </summary>
        public static float value { get { return (float)_random.NextDouble(); } }

        // max exclusive
        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }

        // max inclusive
        public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
    }

    public enum FullScreenMovieControlMode
    {
        Full = 0,
        Minimal = 1,
        CancelOnInput = 2,
        Hidden = 3
    }

    public static class Handheld
    {
        /// <summary>
        /// Only writes the path to the console and returns true; no movie plays.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("PlayFullScreenMovie: " + path);
            return true;
        }
    }

    // only this machine answers: 127.0.0.1 / localhost at once, anything else never (time -1)
    public sealed class Ping
    {
        private readonly string _ip;

        public Ping(string address) { _ip = address ?? ""; }

        public bool isDone { get { return true; } }

        public int time { get { return _ip == "127.0.0.1" || _ip == "localhost" ? 0 : -1; } }
    }

    #endregion

    #region Immediate-mode GUI and gizmos (nothing is drawn)

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle()
        {
        }
    }

    public static class GUI
    {
        // true in the OnGUI call after Engine.PressGUIButton(text)
        public static bool Button(Rect position, string text)
        {
            Engine.GUIButtons.Add(text);
            return text == Engine._pressedGUIButton;
        }

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    #endregion

    #region Android bridge (none in the editor)

    // the Java bridge exists only on Android devices: as in Unity's editor, there is no Java VM to make an object in
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new Exception("JNI: no Java VM for " + className + " outside an Android device"); }

        public void Call(string methodName, params object[] args) { }

        public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    #endregion
}
