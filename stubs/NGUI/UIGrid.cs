// Replacement for NGUI: UIGrid, places its active children on a grid of fixed-size cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Cells per line (0 = one line).</summary>
    public int maxPerLine = 0;
    /// <summary>Sort children by name before placing them.</summary>
    public bool sorted = false;
    public bool hideInactive = true;
    /// <summary>Set to lay the grid out again on its next update.</summary>
    public bool repositionNow = false;
    public OnReposition onReposition;

    protected virtual void Start()
    {
        Reposition();
    }

    protected virtual void LateUpdate()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child != null && (!hideInactive || child.gameObject.activeSelf))
            {
                list.Add(child);
            }
        }
        if (sorted)
        {
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        }
        return list;
    }

    /// <summary>Horizontal: fills a row left to right, then the next row below; vertical: columns top to bottom.</summary>
    public void Reposition()
    {
        repositionNow = false;
        List<Transform> children = GetChildList();
        for (int i = 0; i < children.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int pos = maxPerLine > 0 ? i % maxPerLine : i;
            Transform t = children[i];
            Vector3 p = t.localPosition;
            if (arrangement == Arrangement.Horizontal)
            {
                p.x = cellWidth * pos;
                p.y = -cellHeight * line;
            }
            else
            {
                p.x = cellWidth * line;
                p.y = -cellHeight * pos;
            }
            t.localPosition = p;
        }
        if (onReposition != null)
        {
            onReposition();
        }
    }
}
