/*
 * One row of a point store. UpdateInfo fills the item visuals, the name with its amount, and the
 * price from a grocery record. It also stores the grocery id and the purchase callback. The
 * purchase button passes that id to the callback. A long press shows a tip for the item, and
 * releasing removes it.
 */
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UIPointStoreCell : OWTableViewCell
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _name;
    public UISprite _priceIcon;
    public UILabel _priceLabel;
    public GameObject _btnPurchase;

    private int _intIndex;
    private OnDelegateWithInt _intDelegate;

    private DropItem _dropItem;

    public void UpdateInfo(GroceryInfo info, OnDelegateWithInt del)
    {
        DropItem tmpDropItem = Game.getGame().GetItemDisplayInfo(info.itemId);
        // Kept for the long-press tip; every visual set below also reads this display info.
        _dropItem = tmpDropItem;

        _background.atlas = tmpDropItem._atlas;
        _icon.atlas = tmpDropItem._atlas;
        _frame.atlas = tmpDropItem._atlas;

        _background.spriteName = tmpDropItem.background;
        _icon.spriteName = tmpDropItem.icon;
        _frame.spriteName = tmpDropItem.frame;

        // Shows the name and amount, e.g. an amount of 3 gives "<name>x3".
        _name.text = string.Format("{0}x{1}", tmpDropItem._baseItem._name, info.amount);
        _priceIcon.spriteName = Global.GetMoneyIconSpriteName(info.mt);
        _priceLabel.text = info.price.ToString();

        // Stores the grocery record id, not the item id; the panel forwards it as the groceryId of
        // the purchase request.
        _intIndex = info.id;
        _intDelegate = del;

        // Binds Purchase by name on the button.
        WSUITools.GetOrAddUIButtonMessage(_btnPurchase, gameObject, "Purchase");
    }

    void Purchase()
    {
        if (_intDelegate != null)
        {
            _intDelegate(_intIndex);
        }
    }

    void OnPressedBegin(GameObject sender)
    {
        if (_dropItem == null)
        {
            return;
        }
        else
        {
            // General info takes priority over the base item. If neither exists, no tip is shown.
            if (_dropItem._generalInfo != null)
            {
                UILongPressTip.Show(_dropItem._generalInfo._baseGeneralInfo, sender);
            }
            else if (_dropItem._baseItem != null)
            {
                UILongPressTip.Show(_dropItem._baseItem, sender);
            }
        }
    }

    void OnPressedEnd()
    {
        UILongPressTip.DestroyInstance();
    }
	
}
