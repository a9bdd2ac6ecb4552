/*
 * A single reward icon showing the name and count (count 5 adds x5). It keeps the DropItem so that
 * a long press can show that item's tip and releasing removes the tip again.
 */
using UnityEngine;

public class UIActivityVipGiftCellHead : MonoBehaviour
{
	public UISprite _bg;
	public UISprite _frame;
	public UISprite _icon;

	public UILabel _name;

	private DropItem _dropItem;

	public void Init(DropItem dropItem, int count)
	{
		_dropItem = dropItem;

		_bg.spriteName = _dropItem.background;
		_frame.spriteName = _dropItem.frame;
		_icon.spriteName = _dropItem.icon;

		_name.text = _dropItem._baseItem._name + "x" + count;
	}
	
	public void OnLongPressBegin()
	{
		UILongPressTip.Show(_dropItem._baseItem, gameObject, false);
	}
	
	public void OnLongPressEnd()
	{
		UILongPressTip.DestroyInstance();
	}
}
