// Replacement for NGUI: UICenterOnChild, scrolls its scroll view so that one of its children sits in the middle of the view.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    /// <summary>Page dots showing which child is centred (optional).</summary>
    public UIPointIndicator _indicator;
    /// <summary>Object told (message callWhenFinished, with the centred GameObject) each time a child is centred.</summary>
    public GameObject eventReceiver;
    public string callWhenFinished;

    private GameObject _centeredObject;

    /// <summary>The child that was centred last.</summary>
    public GameObject centeredObject
    {
        get { return _centeredObject; }
    }

    private UIScrollView GetScrollView()
    {
        return GetComponentInParent<UIScrollView>();
    }

    public void CenterOn(Transform target)
    {
        CenterOn(target, true);
    }

    /// <summary>
    /// Centres the target (moves are instant here, so animated and direct centring give the same result),
    /// then updates the indicator and sends callWhenFinished to eventReceiver.
    /// </summary>
    public void CenterOn(Transform target, bool animated)
    {
        if (target == null)
        {
            return;
        }
        UIScrollView sv = GetScrollView();
        UIPanel panel = sv != null ? sv.panel : null;
        if (sv != null && panel != null)
        {
            Vector4 view = panel.finalClipRegion;
            Vector3 local = panel.transform.InverseTransformPoint(target.position);
            Vector3 move = new Vector3(view.x - local.x, view.y - local.y, 0f);
            if (sv.movement == UIScrollView.Movement.Horizontal)
            {
                move.y = 0f;
            }
            else if (sv.movement == UIScrollView.Movement.Vertical)
            {
                move.x = 0f;
            }
            if (move.x != 0f || move.y != 0f)
            {
                sv.MoveRelative(move);
            }
        }
        _centeredObject = target.gameObject;
        if (_indicator != null)
        {
            int index = IndexOfChild(target);
            if (index >= 0)
            {
                _indicator.SetCurrentIndex(index);
            }
        }
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished, _centeredObject, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>Centres the active child nearest to the middle of the view.</summary>
    public void Recenter(bool animated)
    {
        UIScrollView sv = GetScrollView();
        UIPanel panel = sv != null ? sv.panel : null;
        Transform best = null;
        float bestDist = float.MaxValue;
        Vector3 center = Vector3.zero;
        if (panel != null)
        {
            Vector4 view = panel.finalClipRegion;
            center = panel.transform.TransformPoint(new Vector3(view.x, view.y, 0f));
        }
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeInHierarchy)
            {
                continue;
            }
            float d = (child.position - center).sqrMagnitude;
            if (d < bestDist)
            {
                bestDist = d;
                best = child;
            }
        }
        if (best != null)
        {
            CenterOn(best, animated);
        }
    }

    /// <summary>Hides the page dots.</summary>
    public void HideIndicator()
    {
        if (_indicator != null)
        {
            _indicator.gameObject.SetActive(false);
        }
    }

    /// <summary>Shows the page dots, one per active child, the centred child lit.</summary>
    public void InitIndicator()
    {
        if (_indicator == null)
        {
            return;
        }
        _indicator.gameObject.SetActive(true);
        int total = 0;
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                total++;
            }
        }
        int current = _centeredObject != null ? IndexOfChild(_centeredObject.transform) : 0;
        _indicator.init(total, current < 0 ? 0 : current);
    }

    private int IndexOfChild(Transform target)
    {
        int index = 0;
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            if (child == target)
            {
                return index;
            }
            index++;
        }
        return -1;
    }
}
