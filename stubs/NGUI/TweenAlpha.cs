// Replacement for NGUI: TweenAlpha, fades the object's widget or panel from 'from' to 'to'.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIRect _rect;
    private bool _searched;

    /// <summary>Alpha of the object's UIRect (widget or panel); without one, of every widget below the object.</summary>
    public float value
    {
        get
        {
            UIRect rect = GetRect();
            if (rect != null)
            {
                return rect.alpha;
            }
            UIWidget w = GetComponentInChildren<UIWidget>();
            return w != null ? w.alpha : 1f;
        }
        set
        {
            UIRect rect = GetRect();
            if (rect != null)
            {
                rect.alpha = value;
                return;
            }
            // Without a UIRect on this object, this stub sets the alpha of every widget below it,
            // inactive ones included; NGUI's own TweenAlpha instead drives a single component it
            // finds.
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
            {
                w.alpha = value;
            }
        }
    }

    private UIRect GetRect()
    {
        if (!_searched || _rect == null)
        {
            _rect = GetComponent<UIRect>();
            _searched = true;
        }
        return _rect;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
