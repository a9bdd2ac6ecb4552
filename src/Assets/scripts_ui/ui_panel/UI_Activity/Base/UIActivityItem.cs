/*
 * Reward icon for activity lists, filled either from an item id and count or from a ready display
 * item, with a tip shown on long press.
 */
using UnityEngine;

public class UIActivityItem : MonoBehaviour
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _count;

    private DropItem _dropItem;

    public void Init(ixteTro.ActivityItemInfo info)
    {
        // Looks up display info by item id. If there is none, the sprites keep their previous
        // names but the count is still set.
        _dropItem = Game.getGame().GetItemDisplayInfo(info.itemId);
        if (null != _dropItem)
        {
            _background.spriteName = _dropItem.background;
            _icon.spriteName = _dropItem.icon;
            _frame.spriteName = _dropItem.frame;
        }
        _count.text = info.count.ToString();
    }

    public void Init(DropItem dropItem)
    {
        _dropItem = dropItem;

        _background.spriteName = _dropItem.background;
        _icon.spriteName = _dropItem.icon;
        _frame.spriteName = _dropItem.frame;

        // This overload takes the count from the display item itself.
        _count.text = _dropItem.count.ToString();
    }

    public void OnLongPressBegin()
    {
        UILongPressTip.Show(_dropItem._baseItem, this.gameObject, false);
    }

    //长按道具提示
    public void OnLongPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }
}
