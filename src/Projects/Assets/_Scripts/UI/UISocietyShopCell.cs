/*
 * One item cell of the society shop tables, filled either as a sell item or as an import item.
 * Clicking anywhere on the cell passes its item id to the callback given when it was filled. Sell
 * items show the remaining count and a price with the sp_jtkj1 sprite; import items show a blank
 * count and a price with sp_jtkj2.
 */
using UnityEngine;

public class UISocietyShopCell : OWTableViewCell
{
    public UISprite _bg;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _labelName;
    public UILabel _labelCount;
    public UISprite _spPrice;
    public UILabel _labelPrice;

    private int _itemId;
    private OnDelegateWithInt _clickDel;

    private void Awake()
    {
        // The whole cell object is the click target.
        WSUITools.GetOrAddUIEventTrigger(gameObject, this, "ClickCell");
    }

    public void InitSellItem(ixteTro.SociatyShopInfo info, OnDelegateWithInt clickDel)
    {
        _itemId = info.itemId;
        _clickDel = clickDel;
        DropItem itemInfo = Game.getGame().GetItemDisplayInfo(_itemId);
        // Without display info, the background, icon, frame and name keep whatever they showed
        // before; the count and price are still set.
        if (itemInfo != null)
        {
            _bg.spriteName = itemInfo.background;
            _icon.spriteName = itemInfo.icon;
            _frame.spriteName = itemInfo.frame;
            _labelName.text = itemInfo._baseItem._name;
        }
        _labelCount.text = info.leftCount.ToString();
        _spPrice.spriteName = "sp_jtkj1";
        _labelPrice.text = info.costContribute.ToString();
    }
    public void InitImportItem(int itemId, int price, OnDelegateWithInt clickDel)
    {
        _itemId = itemId;
        _clickDel = clickDel;
        DropItem itemInfo = Game.getGame().GetItemDisplayInfo(_itemId);
        if (itemInfo != null)
        {
            _bg.spriteName = itemInfo.background;
            _icon.spriteName = itemInfo.icon;
            _frame.spriteName = itemInfo.frame;
            _labelName.text = itemInfo._baseItem._name;
        }
        _labelCount.text = string.Empty;
        _spPrice.spriteName = "sp_jtkj2";
        _labelPrice.text = price.ToString();
    }

    public void ClickCell()
    {
        // Clicks that arrive before the cell is filled, while there is no callback, are ignored.
        if (_clickDel != null)
        {
            _clickDel(_itemId);
        }
    }
}
