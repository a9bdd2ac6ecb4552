/*
 * Shows one dropped item (background, icon, frame and count) from a DropItem, using the item's
 * atlas. On press begin and end it shows or hides a long-press tip for the item's base item.
 */
using UnityEngine;

public class UIDropItemCell : MonoBehaviour
{
	public UISprite _background;

	public UISprite _icon;

	public UISprite _frame;

	public UILabel _count;

	private DropItem _dropItem;

	public UIDropItemCell()
	{
	}

	public void Init(DropItem dt)
	{
		this._dropItem = dt;
		this._icon.atlas = dt._atlas;
		this._frame.atlas = dt._atlas;
		this._background.atlas = dt._atlas;
		this._background.spriteName = dt.background;
		this._icon.spriteName = dt.icon;
		this._frame.spriteName = dt.frame;
		this._count.text = "x" + dt.count;
	}

	public void OnPressBegin()
	{
		UILongPressTip.Show(this._dropItem._baseItem, base.gameObject, false);
	}

	public void OnPressEnd()
	{
		UILongPressTip.DestroyInstance();
	}
}
