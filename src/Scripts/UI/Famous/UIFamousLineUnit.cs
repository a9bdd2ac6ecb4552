/*
 * Table row for one WSFamousType. It fills a grid of icons with that type's famous items, greys
 * empty slots and items below level 1, and shows the stat bonus for the type. The icon list is
 * built from the children of the line objects on the first UpdateInfo and then reused. Clicking an
 * icon moves the selection marker onto it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFamousLineUnit : OWTableViewCell
{
	public List<GameObject> _lines = new List<GameObject>();

	public GameObject _selectedState;

	public UILabel _label;

	private WSFamousType _curFamousType;

	private List<GameObject> _iconList = new List<GameObject>();

	public void UpdateInfo(WSFamousType ft, OnDelegateWithPGFamousItem del = null)
	{
		this._curFamousType = ft;
		this._selectedState.SetActive(false);
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		List<PGFamousItem> itemListByFamousType = playerInfo._famousInfo.GetItemListByFamousType(ft);
		if (this._iconList.Count < 1)
		{
			foreach (GameObject current in this._lines)
			{
				for (int i = 0; i < current.transform.childCount; i++)
				{
					this._iconList.Add(current.transform.GetChild(i).gameObject);
				}
			}
		}
		for (int j = 0; j < this._iconList.Count; j++)
		{
			GameObject gameObject = this._iconList[j];
			UISquareItem component = gameObject.GetComponent<UISquareItem>();
			// Slots past the item count get a placeholder sprite, greyed out with no item.
			if (j >= itemListByFamousType.Count)
			{
				NGUITools.SetGrey(gameObject, true, false);
				component._icon.spriteName = "mei_kai";
				component.UpdateInfo(null, null, null);
			}
			else
			{
				PGFamousItem item = itemListByFamousType[j];
				component.UpdateInfo(item, del, new OnDelegateWithGO(this.ClickSquareCallback));
				// Items below level 1 are shown grey but stay bound and clickable.
				if (item._level < 1)
				{
					NGUITools.SetGrey(gameObject, true, false);
				}
				else
				{
					NGUITools.SetGrey(gameObject, false, false);
				}
			}
		}
		this.UpdateAddition();
	}

	public void UpdateAddition()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		float addByType = playerInfo._famousInfo.GetAddByType(this._curFamousType);
		// The bonus is shown to one decimal place, for example 2.34 becomes "2.3"; other types
		// leave the label unchanged.
		if (this._curFamousType == WSFamousType.WEI)
		{
			this._label.text = Language.Get("当前出战武将武力+{0}", new object[]
			{
				string.Format("{0:F1}", addByType)
			});
		}
		else if (this._curFamousType == WSFamousType.SHU)
		{
			this._label.text = Language.Get("当前出战武将智力+{0}", new object[]
			{
				string.Format("{0:F1}", addByType)
			});
		}
		else if (this._curFamousType == WSFamousType.WU)
		{
			this._label.text = Language.Get("当前出战武将兵力+{0}", new object[]
			{
				string.Format("{0:F1}", addByType)
			});
		}
	}

	private void ClickSquareCallback(GameObject sender)
	{
		if (!this._selectedState.activeSelf)
		{
			this._selectedState.SetActive(true);
		}
		// The marker is reparented to the clicked icon and centred on it.
		this._selectedState.transform.parent = sender.transform;
		this._selectedState.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Returns the first icon whose item is level 1 or higher. It returns null when there is none,
	/// including before UpdateInfo has filled the icon list.
	/// </summary>
	public GameObject GetOneFamousGeneral()
	{
		GameObject result = null;
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		List<PGFamousItem> itemListByFamousType = playerInfo._famousInfo.GetItemListByFamousType(this._curFamousType);
		for (int i = 0; i < this._iconList.Count; i++)
		{
			if (i < itemListByFamousType.Count)
			{
				PGFamousItem pGFamousItem = itemListByFamousType[i];
				if (pGFamousItem._level >= 1)
				{
					result = this._iconList[i];
					break;
				}
			}
		}
		return result;
	}
}
