// Replacement for NGUI: UITweener, the base of the Tween* components: moves a factor 0..1 over time and reports the end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    /// <summary>The tween whose finish callbacks are running.</summary>
    public static UITweener current;

    public Style style = Style.Once;
    public float delay = 0f;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    /// <summary>Object that receives <see cref="callWhenFinished"/> (with this tween as argument) when a one-shot tween ends.</summary>
    public GameObject eventReceiver;
    public string callWhenFinished;

    private bool _tweenStarted = false;
    private float _delayLeft = 0f;
    private float _factor = 0f;
    private float _direction = 1f;

    protected virtual void Update()
    {
        float delta = Time.deltaTime;
        if (!_tweenStarted)
        {
            _tweenStarted = true;
            _delayLeft = delay;
        }
        if (_delayLeft > 0f)
        {
            _delayLeft -= delta;
            if (_delayLeft > 0f)
            {
                return;
            }
            delta = -_delayLeft;
            _delayLeft = 0f;
        }
        float step = duration > 0f ? delta / duration : 1000f;
        _factor += step * _direction;

        if (style == Style.Loop)
        {
            if (_factor > 1f)
            {
                _factor -= Mathf.Floor(_factor);
            }
            else if (_factor < 0f)
            {
                _factor += Mathf.Ceil(-_factor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (_factor > 1f)
            {
                _factor = 1f - (_factor - Mathf.Floor(_factor));
                _direction = -_direction;
            }
            else if (_factor < 0f)
            {
                _factor = -_factor;
                _factor -= Mathf.Floor(_factor);
                _direction = -_direction;
            }
        }

        if (style == Style.Once && (_factor > 1f || _factor < 0f || duration <= 0f))
        {
            _factor = Mathf.Clamp01(_factor);
            Sample(_factor, true);
            enabled = false;
            Finish();
        }
        else
        {
            Sample(_factor, false);
        }
    }

    private void Finish()
    {
        UITweener before = current;
        current = this;
        try
        {
            EventDelegate.Execute(onFinished);
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
            }
        }
        finally
        {
            current = before;
        }
    }

    public void AddOnFinished(EventDelegate del)
    {
        if (del != null)
        {
            onFinished.Add(del);
        }
    }

    /// <summary>Applies the value for the factor (0..1).</summary>
    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Play()
    {
        Play(true);
    }

    /// <summary>Plays the tween forward (to 'to') or backward (to 'from') from where it is, and enables it
    /// (a tween already at that end finishes again on its next frame; call ResetToBeginning to start over).</summary>
    public void Play(bool forward)
    {
        _direction = forward ? 1f : -1f;
        enabled = true;
    }

    /// <summary>Puts the tween back at its start (for the current direction) and applies it; the delay counts again.</summary>
    public void ResetToBeginning()
    {
        _tweenStarted = false;
        _factor = _direction < 0f ? 1f : 0f;
        Sample(_factor, false);
    }

    /// <summary>Gets or adds a tween of type T on the object, set to run from its start over the duration.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp._tweenStarted = false;
        comp._factor = 0f;
        comp._direction = 1f;
        comp.duration = duration;
        comp.delay = 0f;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }
}
