/*
 * Raises every active UIWidget under this object by a fixed depth offset so it draws above other
 * widgets, and ResetDepth lowers it back by the same offset. The _changed flag pairs the two
 * calls, so repeated ChangeToTop calls do not stack offsets.
 */
using UnityEngine;
using ixteTro;

public class UIGuideChangeDepth : MonoBehaviour
{
    public bool _changed = false;

    public void ChangeToTop()
    {
        if (_changed)
        {
            return;
        }

        int step = 730; 
        UIWidget[] objs = gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in objs)
        {
            widget.depth += step;
        }

        _changed = true;
    }

    public void ResetDepth()
    {
        if (!_changed)
        {
            return;
        }

        int step = 730;
        UIWidget[] objs = gameObject.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget widget in objs)
        {
            widget.depth -= step;
        }

        _changed = false;
    }
}
