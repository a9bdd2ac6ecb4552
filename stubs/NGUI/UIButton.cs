// Replacement for NGUI: UIButton, a clickable control that runs its onClick delegates and shows a sprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIWidgetContainer
{
    /// <summary>The button whose onClick is running.</summary>
    public static UIButton current;

    /// <summary>Object whose sprite shows the button's state (this object when not set).</summary>
    public GameObject tweenTarget;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] private string mNormalSprite;

    /// <summary>Sprite shown in the normal state; setting it changes the target sprite at once.</summary>
    public string normalSprite
    {
        get
        {
            if (mNormalSprite == null)
            {
                UISprite sp = GetTargetSprite();
                if (sp != null)
                {
                    mNormalSprite = sp.spriteName;
                }
            }
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            UISprite sp = GetTargetSprite();
            if (sp != null)
            {
                sp.spriteName = value;
            }
        }
    }

    private UISprite GetTargetSprite()
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        UISprite sp = go.GetComponent<UISprite>();
        return sp;
    }

    private void OnClick()
    {
        if (!enabled)
        {
            return;
        }
        UIButton before = current;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = before;
        }
    }
}
