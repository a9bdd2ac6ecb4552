/*
 * One gift pack cell: it shows the pack's old and new price, its reward heads and a choose-one
 * marker, and lets AutoSelect match it by VIP level.
 */
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UIActivityVipGiftCell : OWTableViewCell
{
	public UILabel _labelPriceOld;
	public UILabel _labelPriceNew;
	public GameObject _objChoose;

	public VipLimitActivityAwardInfo _info;

	public List<UIActivityVipGiftCellHead> _headList = new List<UIActivityVipGiftCellHead>();

	public void Init(VipLimitActivityAwardInfo info)
	{
		_info = info;
		RefreshUI();
	}

	public void RefreshUI()
	{
		// The old price is shown as twice the current price; a price of 300 shows 600.
		_labelPriceOld.text = string.Empty + _info.price * 2;
		_labelPriceNew.text = _info.price.ToString();

		int index = 0;
		// Fills heads up to the shorter of the item list and the head list. Heads whose item has
		// no display info are left as they were, and heads beyond the items are hidden.
		for (; index < _info.itemInfos.Count && index < _headList.Count; index++)
		{
			ActivityItemInfo awardInfo = _info.itemInfos[index];
			DropItem item = Game.getGame().GetItemDisplayInfo(awardInfo.itemId);
			if (item != null)
			{
				_headList[index].Init(item, awardInfo.count);
			}
		}

		for (; index < _headList.Count; index++)
		{
			_headList[index].gameObject.SetActive(false);
		}

		if(_info._awardType == ActivityAwardType.ChooseOne)
		{
			_objChoose.SetActive(true);
		}
		else
		{
			_objChoose.SetActive(false);
		}
	}

	public bool CheckVip(int targetVip)
	{
		if (_info != null && _info.vl == targetVip)
		{
			return true;
		}
		return false;
	}
}
