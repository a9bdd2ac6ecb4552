/*
 * Shows one day's half-price offer: remaining stock for server-limited offers, the old and new
 * price, a buy button whose state depends on the day and the stock, and the rewards from the
 * offer's drop. A buy click is passed to the owner's delegate with the offer's day.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIActivitySevenHalf : MonoBehaviour
{
	public UILabel _labelCountTitle;
	public UILabel _labelCount;
	public UILabel _labelPriceNew;
	public UILabel _labelPriceOld;
	public GameObject _objBtn;
	public UILabel _labelBtn;

	public List<UIActivityVipGiftCellHead> _headList = new List<UIActivityVipGiftCellHead>();

	private WSActivitySevenInfo _baseInfo;
	private OnDelegateWithInt _buyDel;

	public void Init(WSActivitySevenInfo baseInfo, int leftCount, bool hasBuy, OnDelegateWithInt buyDel)
	{
		_baseInfo = baseInfo;
		_buyDel = buyDel;

		// Only server-limited offers show the left/total count, for example 3/50; other types
		// blank both labels.
		if (_baseInfo._halfType == WSActivitySevenHalfType.Server_Limit)
		{
			_labelCountTitle.text = Language.Get("全服剩余:");
			_labelCount.text = leftCount.ToString() + "/" + baseInfo._halfNum;
		}
		else
		{
			_labelCountTitle.text = string.Empty;
			_labelCount.text = string.Empty;
		}

		_labelPriceOld.text = baseInfo._halfOldPrice.ToString();
		_labelPriceNew.text = baseInfo._halfCurPrice.ToString();

		// Button precedence: a future day shows not-started, then a bought offer shows bought,
		// then stock above 0 allows buying, otherwise sold out. leftCount gates the button for
		// every offer type, not only server-limited ones.
		if(_baseInfo._day > Game.getGame()._playerInfo._activityInfo._sevenInfo._curDay)
		{
			_labelBtn.text = Language.Get("未开始");
			NGUITools.SetGrey(_objBtn, true);
		}
		else
		{
			if (hasBuy)
			{
				_labelBtn.text = Language.Get("已购买");
				NGUITools.SetGrey(_objBtn, true);
			}
			else
			{
				if (leftCount > 0)
				{
					_labelBtn.text = Language.Get("购买");
					NGUITools.SetGrey(_objBtn, false);
				}
				else
				{
					_labelBtn.text = Language.Get("已售罄");
					NGUITools.SetGrey(_objBtn, true);
				}
			}
		}

		// The single drop id is looked up through the overload that takes a list. Heads show each
		// item's own count, and unused heads are hidden.
		List<int> dropIds = new List<int>();
		dropIds.Add(baseInfo._halfDropId);
		List<DropItem> items = Game.getGame().GetItemSharedListByDropIds(dropIds);

		int index = 0;
		for (; index < items.Count && index < _headList.Count; index++)
		{
			_headList[index].Init(items[index], items[index].count);
		}

		for (; index < _headList.Count; index++)
		{
			_headList[index].gameObject.SetActive(false);
		}
	}

	public void ClickBuy()
	{
		// Needs Init to have run. Only the day is checked again before the day number is passed to
		// the buy delegate.
		if (_baseInfo != null && _buyDel != null)
		{
			if(_baseInfo._day > Game.getGame()._playerInfo._activityInfo._sevenInfo._curDay)
			{
				return;
			}
			_buyDel(_baseInfo._day);
		}
	}
}
