/*
 * Shows one grid entry: a name, a sprite, a selection marker and up to two buttons. Each button is
 * wired back to this cell, so a click calls the item's matching delegate with the item's tag.
 */
using ixteTro;
using UnityEngine;

public class UIGridView : OWTableViewCell
{
	public UILabel _name;

	public UISprite _sprite;

	public UISprite _selSprite;

	public GameObject _button;

	public GameObject _button2;

	private UIGridViewItem _item;

	public void UpdateView(UIGridViewItem item)
	{
		this._item = item;
		this._name.text = item._name;
		this._sprite.spriteName = item._spriteName;
		if (item._isSel)
		{
			NGUITools.SetActive(this._selSprite.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(this._selSprite.gameObject, false);
		}
		// The first button needs both a caption and a delegate; the second needs only a delegate
		// and keeps its existing caption.
		if (string.IsNullOrEmpty(item._buttonName) || item._delegate == null)
		{
			NGUITools.SetActive(this._button, false);
		}
		else
		{
			NGUITools.SetActive(this._button, true);
			// Rewiring happens only if the button already carries a UIButtonMessage.
			UIButtonMessage component = this._button.GetComponent<UIButtonMessage>();
			if (component != null)
			{
				component.target = base.gameObject;
				component.functionName = "OnButtonClick";
			}
			this._button.GetComponentInChildren<UILabel>().text = item._buttonName;
		}
		if (item._delegate2 == null)
		{
			NGUITools.SetActive(this._button2, false);
		}
		else
		{
			NGUITools.SetActive(this._button2, true);
			UIButtonMessage component2 = this._button2.GetComponent<UIButtonMessage>();
			if (component2 != null)
			{
				component2.target = base.gameObject;
				component2.functionName = "OnButtonClick";
			}
		}
	}

	private void OnButtonClick(GameObject go)
	{
		// Both buttons report to this one method, and the sender object decides which delegate
		// runs.
		if (go == this._button)
		{
			if (this._item._delegate != null)
			{
				this._item._delegate(this._item._tag);
			}
		}
		else if (go == this._button2 && this._item._delegate2 != null)
		{
			this._item._delegate2(this._item._tag);
		}
	}
}
