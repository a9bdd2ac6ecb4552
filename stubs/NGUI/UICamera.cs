// Replacement for NGUI: UICamera, the event camera; here the static entry point that delivers clicks and presses to objects.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>Where the last click landed (the clicked object's world position).</summary>
    public static RaycastHit lastHit;

    /// <summary>
    /// Clicks the object as a touch on it would: "OnPress"(true), "OnPress"(false), then "OnClick" go to the
    /// object's scripts. Returns false (and does nothing) when the object is missing, inactive, or its collider is disabled.
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (!IsClickable(go))
        {
            return false;
        }
        SetHit(go);
        Press(go, true);
        Press(go, false);
        Notify(go, "OnClick", null);
        return true;
    }

    /// <summary>Presses (true) or releases (false) the object: sends "OnPress" with the state.</summary>
    public static bool Press(GameObject go, bool pressed)
    {
        if (pressed && !IsClickable(go))
        {
            return false;
        }
        if (go == null)
        {
            return false;
        }
        SetHit(go);
        Notify(go, "OnPress", pressed);
        return true;
    }

    /// <summary>Sends the message (with the optional argument) to every script of the object.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        if (obj == null)
        {
            go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>An active object whose own collider (if it has one) is enabled.</summary>
    public static bool IsClickable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        Collider col = go.GetComponent<Collider>();
        return col == null || col.enabled;
    }

    private static void SetHit(GameObject go)
    {
        RaycastHit hit = new RaycastHit();
        hit.point = go.transform.position;
        lastHit = hit;
    }
}
