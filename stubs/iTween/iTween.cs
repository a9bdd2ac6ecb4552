// Replacement for iTween: tweens of position, scale and rotation (and shakes, and a camera fade) driven by a Hashtable of arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        punch,
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong,
    }

    private enum Kind
    {
        Move,
        Scale,
        Rotate,
        ShakePosition,
        ShakeScale,
        Fade,
    }

    // The running tween.
    private Kind _kind;
    private Hashtable _args;
    private bool _isLocal;
    private float _time = 1f;
    private float _delay;
    private EaseType _easeType = EaseType.easeOutExpo;
    private LoopType _loopType = LoopType.none;
    private Vector3 _from;
    private Vector3 _to;
    private Vector3[] _path;
    private Vector3 _amount;
    private bool _running;
    private bool _stopped;
    private float _elapsed;
    private bool _reverse;

    #region Entry points

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Moves the object to "position" (a Vector3 or Transform) or to "x"/"y"/"z", or along "path".</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move, false);
    }

    /// <summary>Puts the object at "position" (or "x"/"y"/"z") and moves it back to where it was.</summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move, true);
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    /// <summary>Scales the object to "scale" (a Vector3 or Transform) or to "x"/"y"/"z".</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale, false);
    }

    /// <summary>Turns the object to the Euler angles "rotation" (a Vector3 or Transform) or to "x"/"y"/"z".</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate, false);
    }

    /// <summary>Shakes the position by up to "amount", fading out over "time", then puts it back.</summary>
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.ShakePosition, false);
    }

    public static void ShakeScale(GameObject target, Vector3 amount, float time)
    {
        ShakeScale(target, Hash("amount", amount, "time", time));
    }

    /// <summary>Shakes the scale by up to "amount", fading out over "time", then puts it back.</summary>
    public static void ShakeScale(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.ShakeScale, false);
    }

    /// <summary>Stops (and removes) every iTween running on the object.</summary>
    public static void Stop(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Dispose();
        }
    }

    #endregion

    #region Camera fade

    private static GameObject _cameraFade;

    /// <summary>Creates (once) the full-screen fade object; returns it.</summary>
    public static GameObject CameraFadeAdd()
    {
        return CameraFadeAdd(null);
    }

    /// <summary>Creates (once) the full-screen fade object showing the texture; returns it.</summary>
    public static GameObject CameraFadeAdd(Texture2D texture)
    {
        if (_cameraFade == null)
        {
            _cameraFade = new GameObject("iTween Camera Fade");
            _cameraFade.AddComponent<CameraFade>();
        }
        CameraFade fade = _cameraFade.GetComponent<CameraFade>();
        fade.texture = texture;
        fade.alpha = 0f;
        return _cameraFade;
    }

    /// <summary>Fades the fade object to the alpha over the time (at once for time 0). Needs CameraFadeAdd first.</summary>
    public static void CameraFadeTo(float amount, float time)
    {
        if (_cameraFade == null)
        {
            return;
        }
        Stop(_cameraFade);
        CameraFade fade = _cameraFade.GetComponent<CameraFade>();
        if (time <= 0f)
        {
            fade.alpha = amount;
            return;
        }
        Launch(_cameraFade, Hash("alpha", amount, "time", time, "easetype", EaseType.linear), Kind.Fade, false);
    }

    public static void CameraFadeDestroy()
    {
        if (_cameraFade != null)
        {
            Destroy(_cameraFade);
            _cameraFade = null;
        }
    }

    #endregion

    private static void Launch(GameObject target, Hashtable args, Kind kind, bool from)
    {
        if (target == null)
        {
            return;
        }
        Hashtable clean = Clean(args);
        // A new tween of the same kind replaces the old one, as in iTween.
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old._kind == kind && !old._stopped)
            {
                old.Dispose();
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.Setup(kind, clean, from);
    }

    private static Hashtable Clean(Hashtable args)
    {
        Hashtable clean = new Hashtable();
        if (args == null)
        {
            return clean;
        }
        foreach (DictionaryEntry e in args)
        {
            clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
        }
        return clean;
    }

    /// <summary>
    /// Only the keys read in this class take effect. Other iTween arguments, such as orienttopath,
    /// looktarget, lookahead or axis, are accepted and silently ignored here, whereas iTween acts
    /// on them.
    /// </summary>
    private void Setup(Kind kind, Hashtable args, bool from)
    {
        _kind = kind;
        _args = args;
        _isLocal = GetBool("islocal", false);
        _delay = GetFloat("delay", 0f);
        _easeType = GetEnum("easetype", EaseType.easeOutExpo);
        _loopType = GetEnum("looptype", LoopType.none);
        Transform t = transform;

        switch (kind)
        {
            case Kind.Move:
            {
                Vector3 current = _isLocal ? t.localPosition : t.position;
                Vector3 target = GetVector("position", current, _isLocal);
                if (_args.Contains("path"))
                {
                    _path = GetPath();
                    if (_path.Length > 0 && _args.Contains("movetopath") && !GetBool("movetopath", true))
                    {
                        // Start on the first point instead of moving there from the current place.
                        current = _path[0];
                        SetPosition(current);
                    }
                    target = _path.Length > 0 ? _path[_path.Length - 1] : current;
                }
                if (from)
                {
                    SetPosition(target);
                    _from = target;
                    _to = current;
                }
                else
                {
                    _from = current;
                    _to = target;
                }
                break;
            }
            case Kind.Scale:
            {
                _from = t.localScale;
                _to = GetVector("scale", _from, true);
                break;
            }
            case Kind.Rotate:
            {
                _from = _isLocal ? t.localEulerAngles : t.eulerAngles;
                Vector3 target = GetVector("rotation", _from, _isLocal);
                _to = new Vector3(
                    _from.x + Mathf.DeltaAngle(_from.x, target.x),
                    _from.y + Mathf.DeltaAngle(_from.y, target.y),
                    _from.z + Mathf.DeltaAngle(_from.z, target.z));
                break;
            }
            case Kind.ShakePosition:
            {
                _from = _isLocal ? t.localPosition : t.position;
                _amount = GetVector("amount", Vector3.zero, true);
                break;
            }
            case Kind.ShakeScale:
            {
                _from = t.localScale;
                _amount = GetVector("amount", Vector3.zero, true);
                break;
            }
            case Kind.Fade:
            {
                _from = new Vector3(GetComponent<CameraFade>().alpha, 0f, 0f);
                _to = new Vector3(GetFloat("alpha", 0f), 0f, 0f);
                break;
            }
        }

        _time = GetTime();
    }

    private float GetTime()
    {
        if (_args.Contains("time"))
        {
            return Mathf.Max(0f, GetFloat("time", 1f));
        }
        if (_args.Contains("speed"))
        {
            float speed = GetFloat("speed", 0f);
            float distance = PathLength();
            return speed > 0f ? distance / speed : 0f;
        }
        return 1f;
    }

    private float PathLength()
    {
        if (_path != null && _path.Length > 0)
        {
            float d = 0f;
            Vector3 last = _from;
            foreach (Vector3 p in _path)
            {
                d += (p - last).magnitude;
                last = p;
            }
            return d;
        }
        return (_to - _from).magnitude;
    }

    private void Update()
    {
        if (_stopped)
        {
            return;
        }
        // Progress always follows scaled game time, so the ignoretimescale argument has no effect
        // here. In iTween that argument makes the tween advance by real time.
        float delta = Time.deltaTime;
        if (!_running)
        {
            if (_delay > 0f)
            {
                _delay -= delta;
                if (_delay > 0f)
                {
                    return;
                }
                delta = -_delay;
            }
            _running = true;
            Callback("onstart");
        }

        _elapsed += delta;
        float percent = _time > 0f ? Mathf.Clamp01(_elapsed / _time) : 1f;
        Apply(_reverse ? 1f - percent : percent);
        Callback("onupdate");

        if (percent >= 1f)
        {
            if (_loopType == LoopType.loop)
            {
                _elapsed = 0f;
            }
            else if (_loopType == LoopType.pingPong)
            {
                _elapsed = 0f;
                _reverse = !_reverse;
            }
            else
            {
                Finish();
            }
        }
    }

    private void Apply(float percent)
    {
        float e = Ease(_easeType, percent);
        switch (_kind)
        {
            case Kind.Move:
                if (_path != null && _path.Length > 0)
                {
                    SetPosition(PointOnPath(e));
                }
                else
                {
                    SetPosition(Vector3.LerpUnclamped(_from, _to, e));
                }
                break;
            case Kind.Scale:
                transform.localScale = Vector3.LerpUnclamped(_from, _to, e);
                break;
            case Kind.Rotate:
            {
                Vector3 euler = Vector3.LerpUnclamped(_from, _to, e);
                if (_isLocal)
                {
                    transform.localEulerAngles = euler;
                }
                else
                {
                    transform.eulerAngles = euler;
                }
                break;
            }
            case Kind.ShakePosition:
            {
                Vector3 offset = percent >= 1f ? Vector3.zero : RandomOffset(_amount * (1f - percent));
                SetPosition(_from + offset);
                break;
            }
            case Kind.ShakeScale:
            {
                Vector3 offset = percent >= 1f ? Vector3.zero : RandomOffset(_amount * (1f - percent));
                transform.localScale = _from + offset;
                break;
            }
            case Kind.Fade:
                GetComponent<CameraFade>().alpha = Mathf.LerpUnclamped(_from.x, _to.x, e);
                break;
        }
    }

    private static Vector3 RandomOffset(Vector3 amount)
    {
        return new Vector3(
            UnityEngine.Random.Range(-amount.x, amount.x),
            UnityEngine.Random.Range(-amount.y, amount.y),
            UnityEngine.Random.Range(-amount.z, amount.z));
    }

    private void SetPosition(Vector3 p)
    {
        if (_isLocal)
        {
            transform.localPosition = p;
        }
        else
        {
            transform.position = p;
        }
    }

    /// <summary>
    /// iTween moves along a curved Catmull-Rom spline through the points, while here the object
    /// runs straight between them. For example, from (0,0,0) with the path (3,0,0), (3,4,0), the
    /// length is 7, so percent 0.5 wants 3.5. The first segment uses 3 of that, leaving 0.5 of the
    /// 4-long second segment, which gives (3,0.5,0).
    /// </summary>
    private Vector3 PointOnPath(float percent)
    {
        // Piecewise linear along _from and the points, by length.
        float want = Mathf.Clamp01(percent) * PathLength();
        Vector3 last = _from;
        foreach (Vector3 p in _path)
        {
            float seg = (p - last).magnitude;
            if (want <= seg && seg > 0f)
            {
                return Vector3.Lerp(last, p, want / seg);
            }
            want -= seg;
            last = p;
        }
        return last;
    }

    private void Finish()
    {
        _stopped = true;
        Callback("oncomplete");
        Dispose();
    }

    private void Dispose()
    {
        _stopped = true;
        enabled = false;
        Destroy(this);
    }

    /// <summary>Sends the "onstart"/"onupdate"/"oncomplete" message to its target (this object by default) with its params.</summary>
    private void Callback(string name)
    {
        if (!_args.Contains(name))
        {
            return;
        }
        GameObject target = _args[name + "target"] as GameObject;
        if (target == null)
        {
            target = gameObject;
        }
        object value = _args[name];
        string method = value as string;
        if (method == null)
        {
            return;
        }
        if (_args.Contains(name + "params"))
        {
            target.SendMessage(method, _args[name + "params"], SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
    }

    #region Argument reading

    private float GetFloat(string key, float def)
    {
        object v = _args[key];
        if (v == null)
        {
            return def;
        }
        try
        {
            return Convert.ToSingle(v, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return def;
        }
    }

    private bool GetBool(string key, bool def)
    {
        object v = _args[key];
        if (v is bool)
        {
            return (bool)v;
        }
        return def;
    }

    /// <summary>A Vector3 or Transform under the key, with "x"/"y"/"z" overriding single components.</summary>
    private Vector3 GetVector(string key, Vector3 current, bool local)
    {
        Vector3 result = current;
        object v = _args[key];
        if (v is Vector3)
        {
            result = (Vector3)v;
        }
        else if (v is Vector2)
        {
            Vector2 v2 = (Vector2)v;
            result = new Vector3(v2.x, v2.y, current.z);
        }
        else if (v is Transform)
        {
            Transform t = (Transform)v;
            if (key == "scale")
            {
                result = t.localScale;
            }
            else if (key == "rotation")
            {
                result = local ? t.localEulerAngles : t.eulerAngles;
            }
            else
            {
                result = local ? t.localPosition : t.position;
            }
        }
        if (_args.Contains("x"))
        {
            result.x = GetFloat("x", result.x);
        }
        if (_args.Contains("y"))
        {
            result.y = GetFloat("y", result.y);
        }
        if (_args.Contains("z"))
        {
            result.z = GetFloat("z", result.z);
        }
        return result;
    }

    private Vector3[] GetPath()
    {
        object v = _args["path"];
        List<Vector3> points = new List<Vector3>();
        Vector3[] vs = v as Vector3[];
        Transform[] ts = v as Transform[];
        if (vs != null)
        {
            points.AddRange(vs);
        }
        else if (ts != null)
        {
            foreach (Transform t in ts)
            {
                points.Add(_isLocal ? t.localPosition : t.position);
            }
        }
        return points.ToArray();
    }

    /// <summary>An enum value under the key, given as the value or its name (any case).</summary>
    private T GetEnum<T>(string key, T def) where T : struct
    {
        object v = _args[key];
        if (v is T)
        {
            return (T)v;
        }
        string s = v as string;
        if (s != null)
        {
            try
            {
                return (T)Enum.Parse(typeof(T), s, true);
            }
            catch (ArgumentException)
            {
            }
        }
        return def;
    }

    #endregion

    #region Easing

    /// <summary>Eased progress for a linear progress t in 0..1.</summary>
    private static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return In(t, 2);
            case EaseType.easeOutQuad: return Out(t, 2);
            case EaseType.easeInOutQuad: return InOut(t, 2);
            case EaseType.easeInCubic: return In(t, 3);
            case EaseType.easeOutCubic: return Out(t, 3);
            case EaseType.easeInOutCubic: return InOut(t, 3);
            case EaseType.easeInQuart: return In(t, 4);
            case EaseType.easeOutQuart: return Out(t, 4);
            case EaseType.easeInOutQuart: return InOut(t, 4);
            case EaseType.easeInQuint: return In(t, 5);
            case EaseType.easeOutQuint: return Out(t, 5);
            case EaseType.easeInOutQuint: return InOut(t, 5);
            case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI * 0.5f);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI * 0.5f);
            case EaseType.easeInOutSine: return 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI);
            case EaseType.easeInExpo: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f || t >= 1f)
                {
                    return t;
                }
                return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
            case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
            case EaseType.easeOutCirc: return Mathf.Sqrt(1f - (t - 1f) * (t - 1f));
            case EaseType.easeInOutCirc:
                return t < 0.5f ? 0.5f * (1f - Mathf.Sqrt(1f - 4f * t * t))
                    : 0.5f * (Mathf.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
            default:
                // Bounce, back, elastic, spring and punch overshoot in iTween; here they run smoothly to the end.
                return InOut(t, 2);
        }
    }

    private static float In(float t, int power)
    {
        return Mathf.Pow(t, power);
    }

    private static float Out(float t, int power)
    {
        return 1f - Mathf.Pow(1f - t, power);
    }

    private static float InOut(float t, int power)
    {
        return t < 0.5f ? 0.5f * Mathf.Pow(2f * t, power) : 1f - 0.5f * Mathf.Pow(2f - 2f * t, power);
    }

    #endregion

    /// <summary>The full-screen fade made by CameraFadeAdd: keeps its texture and current alpha (nothing is drawn).</summary>
    public class CameraFade : MonoBehaviour
    {
        public Texture2D texture;
        public float alpha;
    }
}
