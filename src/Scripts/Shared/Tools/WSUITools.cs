using UnityEngine;

/// <summary>
/// Interface helpers: hooking NGUI click handlers onto objects, and camera rectangles from interface markers.
/// </summary>
public class WSUITools
{
    public static T GetOrAddComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// Makes a click on go send functionName to target (through the object's UIButtonMessage,
    /// added if missing; one message per object, a second call replaces the first).
    /// </summary>
    public static void GetOrAddUIButtonMessage(GameObject go, GameObject target, string functionName)
    {
        if (go == null)
        {
            return;
        }
        UIButtonMessage message = GetOrAddComponent<UIButtonMessage>(go);
        message.target = target;
        message.functionName = functionName;
    }

    /// <summary>
    /// Makes a click on go call target's method methodName (through the object's UIEventTrigger,
    /// added if missing; the click handler replaces any set before); a method taking a GameObject gets go.
    /// </summary>
    public static void GetOrAddUIEventTrigger(GameObject go, MonoBehaviour target, string methodName)
    {
        if (go == null)
        {
            return;
        }
        UIEventTrigger trigger = GetOrAddComponent<UIEventTrigger>(go);
        trigger.onClick.Clear();
        // a handler that takes a GameObject gets the clicked object (NGUI's delegate parameter set to it)
        System.Reflection.MethodInfo method = target.GetType().GetMethod(methodName,
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
            null, new[] { typeof(GameObject) }, null);
        if (method != null)
        {
            trigger.onClick.Add(new EventDelegate(() => method.Invoke(target, new object[] { go })));
            return;
        }
        trigger.onClick.Add(new EventDelegate(target, methodName));
    }

    /// <summary>
    /// The screen area between two interface markers (world positions of the lower-left and the
    /// upper-right corner) as a normalised camera rect, so a model camera draws just inside it.
    /// </summary>
    public static Rect WorldToCameraRect(Vector3 leftDown, Vector3 rightUp)
    {
        Camera uiCamera = FindUICamera();
        if (uiCamera == null)
        {
            return new Rect(0f, 0f, 1f, 1f);
        }
        Vector3 p1 = uiCamera.WorldToViewportPoint(leftDown);
        Vector3 p2 = uiCamera.WorldToViewportPoint(rightUp);
        float xMin = Mathf.Min(p1.x, p2.x);
        float yMin = Mathf.Min(p1.y, p2.y);
        return new Rect(xMin, yMin, Mathf.Abs(p2.x - p1.x), Mathf.Abs(p2.y - p1.y));
    }

    /// <summary>
    /// The camera that draws the NGUI interface (the one under the UI root).
    /// </summary>
    internal static Camera FindUICamera()
    {
        UIRootManage root = UIRootManage.Instance;
        if (root == null)
        {
            return null;
        }
        return root.GetComponentInChildren<Camera>();
    }
}
