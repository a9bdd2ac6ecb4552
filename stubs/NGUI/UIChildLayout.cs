// Replacement for NGUI: the part UIGrid and UITable share: which children they lay out, and when (at start and on repositionNow).
using System.Collections.Generic;
using UnityEngine;

public abstract class UIChildLayout : UIWidgetContainer
{
    public delegate void OnReposition();

    public bool hideInactive = true;
    /// <summary>Set to lay the children out again on the next update.</summary>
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
            Reposition();
        }
    }

    /// <summary>Children that take part in the layout, in sibling order.</summary>
    public virtual List<Transform> GetChildList()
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
        return list;
    }

    public void Reposition()
    {
        repositionNow = false;
        Place(GetChildList());
        if (onReposition != null)
        {
            onReposition();
        }
    }

    /// <summary>Sets the children's local positions.</summary>
    protected abstract void Place(List<Transform> children);
}
