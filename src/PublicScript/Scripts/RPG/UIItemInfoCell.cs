/*
 * One row of the item info panel. It shows a StageInfo's sprite and text and, when clicked, passes
 * its stored row index back to the panel's callback.
 */
using UnityEngine;

public class UIItemInfoCell : OWTableViewCell {

    public UISprite _icon;
    public UILabel _label;

    private OnDelegateWithInt _delegate;
    private int _cellIndex;

    #region interface

    public void UpdateInfo(UIItemInfoPanel.StageInfo info, int cellIndex, OnDelegateWithInt del) {
        _delegate = del;
        _cellIndex = cellIndex;

        // Click is wired on the cell's own object, so tapping anywhere on the row fires it.
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");

        _icon.spriteName = info.spriteName;
        _label.text = info.describe;
    }

    private void Click() {
        if (_delegate != null) {
            _delegate(_cellIndex);
        }
    }

    #endregion
}
