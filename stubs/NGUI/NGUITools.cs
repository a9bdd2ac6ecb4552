// Replacement for NGUI: NGUITools, helpers for activating, creating, layering, destroying and greying interface objects.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// Activates or deactivates an object. When activating, children are activated too if none of them
    /// is active (an object whose children were all switched off with it comes back whole).
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        if (state)
        {
            Activate(go.transform);
        }
        else
        {
            go.SetActive(false);
        }
    }

    private static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        int count = t.childCount;
        for (int i = 0; i < count; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }
        for (int i = 0; i < count; i++)
        {
            Activate(t.GetChild(i));
        }
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    /// <summary>Creates an empty child object under the parent, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        return Attach(new GameObject(), parent);
    }

    /// <summary>Instantiates the prefab under the parent, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null)
        {
            return AddChild(parent);
        }
        return Attach(Object.Instantiate(prefab) as GameObject, parent);
    }

    // Puts the object under the parent at its origin, on the parent's layer.
    private static GameObject Attach(GameObject go, GameObject parent)
    {
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>Puts the object and all its children on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null)
        {
            return;
        }
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            SetLayer(t.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>Destroys the object; a GameObject is taken out of its parent at once.</summary>
    public static void Destroy(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        Object.Destroy(obj);
    }

    /// <summary>Greys the widgets of the object and its children (or restores their colours).</summary>
    public static void SetGrey(GameObject go, bool grey)
    {
        SetGrey(go, grey, false);
    }

    /// <summary>
    /// Greys the widgets of the object and its children (or restores their colours). When
    /// <paramref name="changeCollider"/> is set, the colliders of the object follow too (disabled while grey),
    /// so a greyed button no longer takes clicks.
    /// </summary>
    public static void SetGrey(GameObject go, bool grey, bool changeCollider)
    {
        if (go == null)
        {
            return;
        }
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            w.SetGrey(grey);
        }
        if (changeCollider)
        {
            foreach (Collider c in go.GetComponents<Collider>())
            {
                c.enabled = !grey;
            }
        }
    }

    /// <summary>Greys (or restores) the widgets below the object, leaving the object's own widgets as they are.</summary>
    public static void SetGreyOnlyChildren(GameObject go, bool grey)
    {
        if (go == null)
        {
            return;
        }
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            SetGrey(t.GetChild(i).gameObject, grey, false);
        }
    }
}
