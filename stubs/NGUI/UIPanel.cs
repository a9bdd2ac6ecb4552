// Replacement for NGUI: UIPanel, a depth-sorted group of widgets with an alpha and an optional clipping rectangle.
using UnityEngine;

public class UIPanel : UIRect
{
    [SerializeField] private float mAlpha = 1f;
    [SerializeField] private int mDepth = 0;
    [SerializeField] private Vector2 mClipOffset = Vector2.zero;
    // Clip rectangle in the panel's space: x, y = centre, z, w = width, height. Zero size = no clipping.
    [SerializeField] private Vector4 mClipRange = Vector4.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    /// <summary>Offset of the clip rectangle (a scroll view moves its content and shifts this the other way).</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>Clip rectangle without the offset: centre x, y and size z, w.</summary>
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    /// <summary>The clip rectangle as older code sets it: centre x, y and size z, w (same as baseClipRegion).</summary>
    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    /// <summary>Visible rectangle in the panel's space, offset included.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (!hasClipping)
            {
                Vector2 size = GetViewSize();
                return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
            }
            return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
        }
    }

    public bool hasClipping
    {
        get { return mClipRange.z > 0f && mClipRange.w > 0f; }
    }

    /// <summary>Size of the visible area: the clip size, or the screen when the panel does not clip.</summary>
    public Vector2 GetViewSize()
    {
        if (hasClipping)
        {
            return new Vector2(mClipRange.z, mClipRange.w);
        }
        return new Vector2(Screen.width, Screen.height);
    }

    /// <summary>True when the rectangle (x, y = bottom-left corner, in the panel's space) overlaps the visible area.</summary>
    public bool CalculateConstrain(Rect rect)
    {
        return CalculateConstrain(new Vector4(rect.x + rect.width * 0.5f, rect.y + rect.height * 0.5f, rect.width, rect.height));
    }

    /// <summary>True when the rectangle (x, y = centre, z, w = size, in the panel's space) overlaps the visible area.</summary>
    public bool CalculateConstrain(Vector4 rect)
    {
        if (!hasClipping)
        {
            return true;
        }
        Vector4 view = finalClipRegion;
        bool overlapX = Mathf.Abs(rect.x - view.x) * 2f < rect.z + view.z;
        bool overlapY = Mathf.Abs(rect.y - view.y) * 2f < rect.w + view.w;
        return overlapX && overlapY;
    }
}
