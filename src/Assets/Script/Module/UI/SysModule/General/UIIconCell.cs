/*
 * Fills one head cell from a general's info, its index and whether it is selected, and reports
 * clicks: init stores the index and callback and routes the cell's own button message to Click,
 * which hands the stored index back to the callback.
 */
using UnityEngine;

/// <summary>
/// One general's head in the icon chooser (UIChooseIconPanel) and the generals manual.
/// Prefab: /package_UI/Player/UIIconCell
/// </summary>
public class UIIconCell : OWTableViewCell
{
    public UISprite _icon;
    public UILabel _name;
    public GameObject _state;

    private int _cellIndex;
    private OnDelegateWithInt _clickDel;

    public void init(WSGeneralInfo info, int cellIndex, OnDelegateWithInt clickDel, bool selected)
    {
        _cellIndex = cellIndex;
        _clickDel = clickDel;
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
        if (_icon != null)
        {
            // A null info blanks the sprite and the name instead of throwing.
            _icon.spriteName = info != null ? info._icon : string.Empty;
        }
        if (_name != null)
        {
            _name.text = info != null ? info._name : string.Empty;
        }
        if (_state != null)
        {
            _state.SetActive(selected);
        }
    }

    public void Click()
    {
        if (_clickDel != null)
        {
            _clickDel(_cellIndex);
        }
    }
}
