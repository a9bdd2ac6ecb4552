/*
 * Item icon in a gift cell: sets the background, frame and icon sprites plus the amount, and shows
 * an item tip while held.
 */
using UnityEngine;

public class UIActivityGiftCellHead : MonoBehaviour
{
    public UISprite _bg;
    public UISprite _frame;
    public UISprite _icon;
    public UILabel _labelCount;

    private DropItem _dropItem;

    public void Init(DropItem dropItem, int count)
    {
        // The item is kept for the long-press tip and is read without a null check.
        _dropItem = dropItem;

        _bg.spriteName = _dropItem.background;
        _frame.spriteName = _dropItem.frame;
        _icon.spriteName = _dropItem.icon;
        _labelCount.text = count.ToString();
    }

    //长按道具提示
    public void OnLongPressBegin()
    {
        UILongPressTip.Show(_dropItem._baseItem, gameObject, false);
    }

    public void OnLongPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }
}
