/*
 * One item slot in the package grid. UpdateInfo shows the item's art and count and stores two
 * optional callbacks. A click on the slot calls the GameObject callback with the sender first,
 * then the item callback with the stored item.
 */
using UnityEngine;
using ixteTro;

public class UIPackageItemScript : OWTableViewCell {

    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;
    public UILabel _label;
    public UISprite _lightFrame;

    private CItem _itemInfo;
    
    private OnDelegateWithItem _delegate;
    private OnDelegateWithGO _goDelegate;

    #region 初始化

    // Use this for initialization
    void Start() {
        // The click is wired on the slot's own object, so tapping anywhere on it fires OnDidClick.
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "OnDidClick");
        NGUITools.SetActive(_lightFrame.gameObject, false);
    }

    private void OnDidClick(GameObject sender) {
        if (_goDelegate != null) {
            _goDelegate(sender);
        }
        if (_delegate != null) {
            _delegate(_itemInfo);
        }
    }

    public void UpdateInfo(CItem info, OnDelegateWithItem del = null, OnDelegateWithGO go = null) {
        _itemInfo = info;
        _delegate = del;
        _goDelegate = go;
        DropItem resultItemInfo = Game.getGame().GetItemDisplayInfo(info._baseItemInfo._uniqueId);
        _iconBackground.atlas = resultItemInfo._atlas;
        _frame.atlas = resultItemInfo._atlas;
        _icon.atlas = resultItemInfo._atlas;
        _iconBackground.spriteName = resultItemInfo.background;
        _frame.spriteName = resultItemInfo.frame;
        // The icon name comes from the base item, while the background, frame and atlas come from
        // the display info.
        _icon.spriteName = info._baseItemInfo._icon;
        _label.text = info._count.ToString();
        // Equipment shows no count, so a stack of 3 shows "3" but any equip item shows a blank
        // label.
        if (info._itemType == ItemType.equip) {
            _label.text = string.Empty;
        }
    }

    #endregion
}
