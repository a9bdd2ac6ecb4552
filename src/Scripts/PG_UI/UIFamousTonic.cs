/*
 * One soul-chip cell in the upgrade panel's table: Init keeps the row index and callback, draws
 * quality background and frame, icon, stack count and the chip's value, and makes the whole cell
 * clickable.
 */
using UnityEngine;

public class UIFamousTonic : OWTableViewCell 
{
    public UISprite _background;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _label;
    public UILabel _labelDetail;

    private OnDelegateWithInt _itemCallback;
    private int _cellIndex;

	// Use this for initialization
	void Start () 
    {
	
	}

    /// <summary>
    /// Reports only the row index, so the receiver looks the chip up in its own list.
    /// </summary>
    private void ClickSquare(GameObject sender)
    {
        if (_itemCallback != null)
        {
            _itemCallback(_cellIndex);
        }
    }

    public void Init(CItem itemInfo, int cellIndex, OnDelegateWithInt del)
    {
        _itemCallback = del;
        _cellIndex = cellIndex;
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "ClickSquare");
        WSSoulChipInfo soulInfo = (WSSoulChipInfo)itemInfo._baseItemInfo;
        if (soulInfo != null)
        {
            _background.spriteName = Global.GetIconBackground((QualityType)soulInfo._soulChipType);
            _icon.spriteName = soulInfo._icon;
            _frame.spriteName = Global.GetIconFrame((QualityType)soulInfo._soulChipType);
            _label.text = itemInfo._count.ToString();
            _labelDetail.text = "＋" + soulInfo._value;
        }
    }
}
