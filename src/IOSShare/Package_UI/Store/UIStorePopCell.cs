/*
 * A row in the sell popup that draws an item's background, frame and icon from its display atlas
 * and labels it with name and count, such as "Name" + "x3".
 */
using UnityEngine;


public class UIStorePopCell : OWTableViewCell
{
	public UISprite _background;

	public UISprite _frame;

	public UISprite _icon;

	public UILabel _label;

	void Start()
	{
	}

	public void UpdateInfo(CItem item)
	{
		DropItem di = Game.getGame().GetItemDisplayInfo(item._itemId);
		_background.atlas = di._atlas;
		_frame.atlas = di._atlas;
		_icon.atlas = di._atlas;

		_background.spriteName = di.background;
		_frame.spriteName = di.frame;
		_icon.spriteName = di.icon;

		_label.text = di._baseItem._name + "x" + item._count;
	}
}
