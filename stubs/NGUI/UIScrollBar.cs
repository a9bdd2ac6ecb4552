// Replacement for NGUI: UIScrollBar, the bar showing a scroll view's position.
using UnityEngine;

public class UIScrollBar : UISlider
{
    [SerializeField] private float mSize = 1f;

    /// <summary>Part of the content that is visible, 0..1.</summary>
    public float barSize
    {
        get { return mSize; }
        set { mSize = Mathf.Clamp01(value); }
    }
}
