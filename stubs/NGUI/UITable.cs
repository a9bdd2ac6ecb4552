// Replacement for NGUI: UITable, lays its active children out in rows and columns sized by their widgets.
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIChildLayout
{
    /// <summary>Children per row (0 = everything on one row).</summary>
    public int columns = 0;
    /// <summary>Space around each cell (x left and right, y above and below).</summary>
    public Vector2 padding = Vector2.zero;

    /// <summary>
    /// Places the children: each column is as wide as its widest cell and each row as tall as its tallest,
    /// starting at this object's origin and growing right and down.
    /// </summary>
    protected override void Place(List<Transform> children)
    {
        int count = children.Count;
        int cols = columns > 0 ? columns : Mathf.Max(count, 1);
        int rows = count == 0 ? 0 : (count + cols - 1) / cols;

        Vector3[] mins = new Vector3[count];
        Vector3[] maxs = new Vector3[count];
        float[] colWidth = new float[cols];
        float[] rowHeight = new float[rows];
        for (int i = 0; i < count; i++)
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i]);
            Vector3 scale = children[i].localScale;
            mins[i] = Vector3.Scale(b.min, scale);
            maxs[i] = Vector3.Scale(b.max, scale);
            int c = i % cols;
            int r = i / cols;
            colWidth[c] = Mathf.Max(colWidth[c], maxs[i].x - mins[i].x);
            rowHeight[r] = Mathf.Max(rowHeight[r], maxs[i].y - mins[i].y);
        }

        float y = 0f;
        for (int r = 0; r < rows; r++)
        {
            float x = 0f;
            for (int c = 0; c < cols; c++)
            {
                int i = r * cols + c;
                if (i >= count)
                {
                    break;
                }
                Transform t = children[i];
                Vector3 pos = t.localPosition;
                pos.x = x + padding.x - mins[i].x;
                pos.y = -(y + padding.y) - maxs[i].y;
                t.localPosition = pos;
                x += colWidth[c] + padding.x * 2f;
            }
            y += rowHeight[r] + padding.y * 2f;
        }
    }
}
