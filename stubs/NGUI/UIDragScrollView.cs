// Replacement for NGUI: UIDragScrollView, lets dragging this object scroll a scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    private void OnDrag(Vector2 delta)
    {
        UIScrollView sv = scrollView != null ? scrollView : GetComponentInParent<UIScrollView>();
        if (enabled && sv != null && sv.enabled)
        {
            sv.Drag(delta);
        }
    }
}
