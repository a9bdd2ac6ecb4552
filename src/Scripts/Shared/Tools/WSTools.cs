using System;
using UnityEngine;

/// <summary>
/// General helpers: server time stamps (milliseconds since 1970), time and date texts,
/// version comparison, object parenting and a few geometry helpers.
/// </summary>
public class WSTools
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    #region time

    /// <summary>
    /// A server time stamp (milliseconds since 1970-01-01 UTC) as the device's local time.
    /// </summary>
    public static DateTime DateTimeSince1970AddMilliseconds(long milliseconds)
    {
        return Epoch.AddMilliseconds(milliseconds).ToLocalTime();
    }

    /// <summary>
    /// The current time as the server counts it (like Java's System.currentTimeMillis).
    /// </summary>
    public static long CurTimeForJava()
    {
        return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
    }

    /// <summary>
    /// A count of seconds as "HH:mm:ss" (hours are not wrapped at 24; below zero shows 00:00:00).
    /// </summary>
    public static string GetTimeStr(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        long hours = seconds / 3600;
        long minutes = seconds % 3600 / 60;
        long secs = seconds % 60;
        return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, secs);
    }

    /// <summary>
    /// A server time stamp (milliseconds since 1970) as a local date "yyyy-MM-dd",
    /// followed by " HH:mm" when withTime is set.
    /// </summary>
    public static string GetDateStr(long milliseconds, bool withTime)
    {
        DateTime date = DateTimeSince1970AddMilliseconds(milliseconds);
        return date.ToString(withTime ? "yyyy-MM-dd HH:mm" : "yyyy-MM-dd");
    }

    #endregion

    /// <summary>
    /// Compares two dotted versions ("1.2.10" against "1.2.9") number by number; a missing part counts as 0.
    /// Returns -1 when a is older than b, 0 when equal, 1 when newer.
    /// </summary>
    public static int CompareVersion(string a, string b)
    {
        string[] partsA = (a ?? string.Empty).Split('.');
        string[] partsB = (b ?? string.Empty).Split('.');
        int count = Math.Max(partsA.Length, partsB.Length);
        for (int i = 0; i < count; i++)
        {
            int numA = i < partsA.Length ? ParseVersionPart(partsA[i]) : 0;
            int numB = i < partsB.Length ? ParseVersionPart(partsB[i]) : 0;
            if (numA != numB)
            {
                return numA < numB ? -1 : 1;
            }
        }
        return 0;
    }

    private static int ParseVersionPart(string part)
    {
        int value;
        int.TryParse(part.Trim(), out value);
        return value;
    }

    #region objects

    /// <summary>
    /// Puts an instantiated object (PGResouceManage.InstantiateRes already made the copy) under parent,
    /// with local position zero, no rotation, scale one, and the parent's layer. Returns the object.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject child)
    {
        if (child == null)
        {
            return null;
        }
        if (parent != null)
        {
            Transform t = child.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            child.layer = parent.layer;
        }
        return child;
    }

    /// <summary>
    /// A placeholder cell of the given size for row index of a table view: an EmptyCell on a new object
    /// under the table's grid, sized by a widget so the table lays it out like a real cell.
    /// </summary>
    public static EmptyCell InstanceEmptyCell(OWTableView table, int index, Vector2 size)
    {
        GameObject go = new GameObject("EmptyCell_" + index);
        AddChild(table._uiTable.gameObject, go);
        UIWidget widget = go.AddComponent<UIWidget>();
        widget.width = (int)size.x;
        widget.height = (int)size.y;
        return go.AddComponent<EmptyCell>();
    }

    #endregion

    #region geometry

    public static float SqrDistance(Vector3 a, Vector3 b)
    {
        return (a - b).sqrMagnitude;
    }

    /// <summary>
    /// Whether p lies inside the convex quadrilateral c1-c2-c3-c4 (corners in order, either way round),
    /// on the ground plane (x and z; y is ignored). A point on an edge is inside.
    /// </summary>
    public static bool IsInRect(Vector3 p, Vector3 c1, Vector3 c2, Vector3 c3, Vector3 c4)
    {
        float d1 = CrossXZ(c1, c2, p);
        float d2 = CrossXZ(c2, c3, p);
        float d3 = CrossXZ(c3, c4, p);
        float d4 = CrossXZ(c4, c1, p);
        bool hasNeg = d1 < 0 || d2 < 0 || d3 < 0 || d4 < 0;
        bool hasPos = d1 > 0 || d2 > 0 || d3 > 0 || d4 > 0;
        return !(hasNeg && hasPos);
    }

    // z-component of (b - a) x (p - a) taken on the x/z plane: which side of a->b the point p is on
    private static float CrossXZ(Vector3 a, Vector3 b, Vector3 p)
    {
        return (b.x - a.x) * (p.z - a.z) - (b.z - a.z) * (p.x - a.x);
    }

    /// <summary>
    /// Where the ray from camera through a screen point meets plane (Vector3.zero when it does not).
    /// </summary>
    public static Vector3 ScreenPointToWorldPointOnPlane(Vector2 screenPoint, Plane plane, Camera camera)
    {
        Ray ray = camera.ScreenPointToRay(new Vector3(screenPoint.x, screenPoint.y, 0f));
        float distance;
        if (plane.Raycast(ray, out distance))
        {
            return ray.GetPoint(distance);
        }
        return Vector3.zero;
    }

    /// <summary>
    /// A point of the 3D scene (seen by the main camera) as a world position on the NGUI interface
    /// (the camera of the UI root), so an interface object can be placed over it.
    /// </summary>
    public static Vector3 WorldToNGUIPoint(Vector3 worldPos)
    {
        Camera sceneCamera = Camera.main;
        Camera uiCamera = WSUITools.FindUICamera();
        if (sceneCamera == null || uiCamera == null)
        {
            return worldPos;
        }
        Vector3 screen = sceneCamera.WorldToScreenPoint(worldPos);
        Vector3 uiPos = uiCamera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0f));
        // on the interface's own plane, not on the camera's
        uiPos.z = UIRootManage.Instance.transform.position.z;
        return uiPos;
    }

    #endregion
}
