// Replacement for NGUI: UIScrollView, moves the content of a clipped panel (drag amount, relative moves, reset to the start or end).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public enum ShowCondition
    {
        Always,
        OnlyIfNeeded,
        WhenDragging,
    }

    public Movement movement = Movement.Horizontal;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    /// <summary>No dragging when the content fits in the view.</summary>
    public bool disableDragIfFits = false;
    public UIScrollBar horizontalScrollBar;
    public UIScrollBar verticalScrollBar;

    private UIPanel _panel;

    public UIPanel panel
    {
        get
        {
            if (_panel == null)
            {
                // Usually on this object; otherwise the panel above it clips this content.
                _panel = GetComponent<UIPanel>();
                if (_panel == null)
                {
                    _panel = GetComponentInParent<UIPanel>();
                }
            }
            return _panel;
        }
    }

    /// <summary>Bounds of the content (every widget below this object), in the panel's space.</summary>
    public Bounds bounds
    {
        get
        {
            UIPanel p = panel;
            return NGUIMath.CalculateRelativeWidgetBounds(p != null ? p.transform : transform, transform);
        }
    }

    /// <summary>True when the content is larger than the view along the movement.</summary>
    public bool shouldMove
    {
        get
        {
            UIPanel p = panel;
            if (p == null)
            {
                return false;
            }
            Vector2 view = p.GetViewSize();
            Bounds b = bounds;
            bool h = movement != Movement.Vertical && b.size.x > view.x;
            bool v = movement != Movement.Horizontal && b.size.y > view.y;
            return h || v;
        }
    }

    /// <summary>Moves the content by the offset while the visible area stays where it is.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
        UIPanel p = panel;
        if (p != null && p.gameObject == gameObject)
        {
            // The panel moved with the content: shift its clip rectangle back.
            Vector2 co = p.clipOffset;
            co.x -= relative.x;
            co.y -= relative.y;
            p.clipOffset = co;
        }
    }

    /// <summary>Moves the content by the offset, kept to the movement's axis.</summary>
    public void Drag(Vector2 delta)
    {
        if (disableDragIfFits && !shouldMove)
        {
            return;
        }
        Vector3 move = new Vector3(delta.x, delta.y, 0f);
        if (movement == Movement.Horizontal)
        {
            move.y = 0f;
        }
        else if (movement == Movement.Vertical)
        {
            move.x = 0f;
        }
        MoveRelative(move);
    }

    /// <summary>
    /// Scrolls to the given place: x 0 = left edge of the content at the left of the view, 1 = right edge at the right;
    /// y 0 = top at the top, 1 = bottom at the bottom. Content that fits is aligned left / top.
    /// </summary>
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null)
        {
            return;
        }
        Bounds b = bounds;
        if (b.size.x <= 0f && b.size.y <= 0f)
        {
            return;
        }
        Vector4 view = p.finalClipRegion;
        float viewLeft = view.x - view.z * 0.5f;
        float viewTop = view.y + view.w * 0.5f;
        Vector3 move = Vector3.zero;
        if (movement != Movement.Vertical)
        {
            float overflow = Mathf.Max(0f, b.size.x - view.z);
            move.x = viewLeft - Mathf.Clamp01(x) * overflow - b.min.x;
        }
        if (movement != Movement.Horizontal)
        {
            float overflow = Mathf.Max(0f, b.size.y - view.w);
            move.y = viewTop + Mathf.Clamp01(y) * overflow - b.max.y;
        }
        if (move.x != 0f || move.y != 0f)
        {
            MoveRelative(move);
        }
        if (updateScrollbars)
        {
            UpdateScrollbars(x, y);
        }
    }

    /// <summary>Scrolls to the start of the content, or to its end (bottom / right) when toEnd is set.</summary>
    public void ResetPosition(bool toEnd)
    {
        if (!toEnd)
        {
            SetDragAmount(0f, 0f, true);
        }
        else if (movement == Movement.Horizontal)
        {
            SetDragAmount(1f, 0f, true);
        }
        else
        {
            SetDragAmount(0f, 1f, true);
        }
    }

    private void UpdateScrollbars(float x, float y)
    {
        if (horizontalScrollBar != null)
        {
            horizontalScrollBar.value = x;
        }
        if (verticalScrollBar != null)
        {
            verticalScrollBar.value = y;
        }
    }
}
