// Replacement for NGUI: NGUIMath, widget bounds and colour conversion.
using UnityEngine;

public static class NGUIMath
{
    /// <summary>Bounds of all active widgets under the transform, in its own space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans);
    }

    /// <summary>Bounds of all active widgets under <paramref name="content"/>, in the space of <paramref name="relativeTo"/>.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        if (relativeTo == null || content == null)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        bool found = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(false))
        {
            if (!w.enabled)
            {
                continue;
            }
            Vector2 a;
            Vector2 b;
            w.GetLocalRect(out a, out b);
            Transform wt = w.transform;
            Vector3[] corners =
            {
                new Vector3(a.x, a.y, 0f), new Vector3(a.x, b.y, 0f),
                new Vector3(b.x, b.y, 0f), new Vector3(b.x, a.y, 0f),
            };
            foreach (Vector3 c in corners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(wt.TransformPoint(c));
                if (!found)
                {
                    min = p;
                    max = p;
                    found = true;
                }
                else
                {
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
            }
        }
        if (!found)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        Bounds bounds = new Bounds((min + max) * 0.5f, max - min);
        return bounds;
    }

    /// <summary>0xRRGGBBAA to a colour.</summary>
    public static Color IntToColor(int val)
    {
        float inv = 1f / 255f;
        Color c = Color.black;
        c.r = inv * ((val >> 24) & 0xFF);
        c.g = inv * ((val >> 16) & 0xFF);
        c.b = inv * ((val >> 8) & 0xFF);
        c.a = inv * (val & 0xFF);
        return c;
    }
}
