/*
 * One icon in the society icon picker. The hook object shows whether it is selected, and a click
 * reports the icon's sprite name to the picker.
 */
using UnityEngine;

public class UISocietyIconCell : OWTableViewCell
{
    public GameObject _hook;
    public UISprite _icon;

    private OnDelegateWithStr _selectDel;

    void Awake()
    {
        // The icon sprite itself is what the player clicks.
        WSUITools.GetOrAddUIEventTrigger(_icon.gameObject, this, "ClickIcon");
    }

    public void Init(string icon, OnDelegateWithStr selectDel, bool select)
    {
        _icon.spriteName = icon;
        _selectDel = selectDel;
        _hook.SetActive(select);
    }

    public void ClickIcon()
    {
        if (_selectDel != null)
        {
            _selectDel(_icon.spriteName);
        }
    }

    /// <summary>
    /// Shows the hook only when curIcon equals this cell's sprite name, so each picker click
    /// updates every cell.
    /// </summary>
    public void SetSelect(string curIcon)
    {
        if (curIcon.Equals(_icon.spriteName))
        {
            _hook.SetActive(true);
        }
        else
        {
            _hook.SetActive(false);
        }
    }
}
