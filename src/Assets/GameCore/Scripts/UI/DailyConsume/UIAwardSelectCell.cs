/*
 * A selectable reward cell with two modes: InitItem shows an item with a given count, and InitDrop
 * shows the first item of a drop. Each init clears the other mode's id and delegate, so ClickHook
 * reports only the id from the last init before it shows the hook.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UIAwardSelectCell : MonoBehaviour
{
	public UILabel _labelName;
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public GameObject _hook;

	private int _itemId;
	private OnDelegateWithInt _itemSelectDel;

	private int _dropId;
	private OnDelegateWithInt _dropSelectDel;

	public void InitItem(int itemId, int count, OnDelegateWithInt itemDel)
	{
		_itemId = itemId;
		_itemSelectDel = itemDel;

		_dropId = -1;
		_dropSelectDel = null;

		DropItem item = Game.getGame().GetItemDisplayInfo(itemId);
		if (item != null)
		{
			_labelName.text = item._baseItem._name + "x" + count;
			_icon.spriteName = item.icon;

			SetSelect(false);
		}
	}

	public void InitDrop(int dropId, OnDelegateWithInt dropDel)
	{
		_itemId = -1;
		_itemSelectDel = null;

		_dropId = dropId;
		_dropSelectDel = dropDel;

		List<DropItem> items = Game.getGame().GetItemSharedListByDropId(dropId);
		// An empty drop leaves the labels and the hook as they were.
		if (items.Count == 0) { return; }

		DropItem item = items[0];
		if (item != null)
		{
			// The count comes from the drop's own item, not from a parameter.
			_labelName.text = item._baseItem._name + "x" + item.count;
			_icon.spriteName = item.icon;
			
			SetSelect(false);
		}
	}

	public void SetSelect(bool select)
	{
		_hook.SetActive(select);
	}

	public void ClickHook()
	{
		// The item delegate is used if both are set, though each init leaves only one of them set.
		if (_itemSelectDel != null)
		{
			_itemSelectDel(_itemId);
		}
		else if (_dropSelectDel != null)
		{
			_dropSelectDel(_dropId);
		}

		SetSelect(true);
	}
}
