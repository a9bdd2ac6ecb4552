/*
 * Fills an item cell's icon, frame, background and "x" count from a DropItem, keeping the sprites'
 * existing atlas.
 */
using UnityEngine;

public class UIDropItemCell2 : MonoBehaviour
{
	public UISprite _icon;

	public UISprite _frame;

	public UISprite _bg;

	public UILabel _labelCount;

	public UIDropItemCell2()
	{
	}

	public void Init(DropItem dropItem)
	{
		this._icon.spriteName = dropItem.icon;
		this._frame.spriteName = dropItem.frame;
		this._bg.spriteName = dropItem.background;
		this._labelCount.text = "x" + dropItem.count;
	}
}
