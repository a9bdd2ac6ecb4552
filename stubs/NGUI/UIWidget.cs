// Replacement for NGUI: UIWidget, a sized, coloured, depth-sorted rectangle that keeps the values set on it.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    // Grey state set by NGUITools.SetGrey: the colour shown while grey and the colour to restore.
    private bool _isGrey;
    private Color _colorBeforeGrey;

    public Color color
    {
        get { return mColor; }
        set
        {
            if (_isGrey)
            {
                _colorBeforeGrey = value;
                mColor = ToGrey(value);
            }
            else
            {
                mColor = value;
            }
        }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set
        {
            Color c = color;
            c.a = value;
            color = c;
        }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = value < 2 ? 2 : value; }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = value < 2 ? 2 : value; }
    }

    /// <summary>Width and height of the widget in its own space.</summary>
    public virtual Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    /// <summary>Offset of the pivot inside the rectangle: (0,0) bottom-left, (1,1) top-right.</summary>
    public Vector2 pivotOffset
    {
        get { return GetPivotOffset(mPivot); }
    }

    /// <summary>Corners of the widget in its own transform's space: bottom-left and top-right.</summary>
    public void GetLocalRect(out Vector2 min, out Vector2 max)
    {
        Vector2 size = localSize;
        Vector2 po = pivotOffset;
        min = new Vector2(-po.x * size.x, -po.y * size.y);
        max = new Vector2(min.x + size.x, min.y + size.y);
    }

    public static Vector2 GetPivotOffset(Pivot p)
    {
        float x = 0.5f;
        float y = 0.5f;
        if (p == Pivot.TopLeft || p == Pivot.Left || p == Pivot.BottomLeft)
        {
            x = 0f;
        }
        else if (p == Pivot.TopRight || p == Pivot.Right || p == Pivot.BottomRight)
        {
            x = 1f;
        }
        if (p == Pivot.TopLeft || p == Pivot.Top || p == Pivot.TopRight)
        {
            y = 1f;
        }
        else if (p == Pivot.BottomLeft || p == Pivot.Bottom || p == Pivot.BottomRight)
        {
            y = 0f;
        }
        return new Vector2(x, y);
    }

    /// <summary>Turns the grey tint on or off, restoring the previous colour when turned off.</summary>
    public void SetGrey(bool grey)
    {
        if (grey == _isGrey)
        {
            return;
        }
        if (grey)
        {
            _colorBeforeGrey = mColor;
            mColor = ToGrey(mColor);
            _isGrey = true;
        }
        else
        {
            _isGrey = false;
            mColor = _colorBeforeGrey;
        }
    }

    // a greyed widget shows dimmed to grey: half its colour's brightness (white shows as Color.gray)
    private static Color ToGrey(Color c)
    {
        float g = (c.r * 0.299f + c.g * 0.587f + c.b * 0.114f) * 0.5f;
        return new Color(g, g, g, c.a);
    }
}
