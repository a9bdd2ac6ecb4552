// Replacement for NGUI: UIToggle, a check box (or radio button when it has a group) switched by clicks.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    /// <summary>Toggles of the same non-zero group on the same parent are radio buttons.</summary>
    public int group = 0;
    /// <summary>Optional widget shown while the toggle is on.</summary>
    public UIWidget activeSprite;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] private bool mValue = false;

    public bool value
    {
        get { return mValue; }
        set { Set(value); }
    }

    private void OnClick()
    {
        if (!enabled)
        {
            return;
        }
        if (group != 0 && mValue)
        {
            return;
        }
        value = !mValue;
    }

    private void Set(bool state)
    {
        if (mValue == state)
        {
            return;
        }
        if (state && group != 0 && transform.parent != null)
        {
            foreach (UIToggle other in transform.parent.GetComponentsInChildren<UIToggle>(true))
            {
                if (other != this && other.group == group && other.mValue)
                {
                    other.Set(false);
                }
            }
        }
        mValue = state;
        if (activeSprite != null)
        {
            activeSprite.alpha = state ? 1f : 0f;
        }
        UIToggle before = current;
        current = this;
        try
        {
            EventDelegate.Execute(onChange);
        }
        finally
        {
            current = before;
        }
    }
}
