// Replacement for NGUI: UIGrid, places its active children on a grid of fixed-size cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIChildLayout
{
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

    public override List<Transform> GetChildList()
    {
        List<Transform> list = base.GetChildList();
        if (sorted)
        {
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        }
        return list;
    }

    /// <summary>Horizontal: fills a row left to right, then the next row below; vertical: columns top to bottom.</summary>
    protected override void Place(List<Transform> children)
    {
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
    }
}
