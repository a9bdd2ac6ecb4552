/*
 * Shows one reward entry: all three sprites take the drop item's atlas before their sprite names
 * are set, and the label shows "x " followed by the count.
 */
using UnityEngine;
using ixteTro;

public class UIMissionCellItem : MonoBehaviour
{
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _background;
    public UILabel _value;

    public void init(DropItem dropItem)
    {
        _icon.atlas = dropItem._atlas;
        _frame.atlas = dropItem._atlas;
        _background.atlas = dropItem._atlas;
        _background.spriteName = dropItem.background;
        _icon.spriteName = dropItem.icon;
        _frame.spriteName = dropItem.frame;
        _value.text = "x " + dropItem.count;
    }
}
