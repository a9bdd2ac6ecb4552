/*
 * Draws one pyramid reward row from a server RewardInfo plus the pyramid and drop tables, and
 * passes the reward id to the owner's callback when its button is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPyramidRewardCell : OWTableViewCell {

	public UILabel _title;
	public UILabel _count;
	public GameObject _btnGet;
	public UILabel _btnLabel;
	public List<UISquareItem> _squares = new List<UISquareItem>();
	
	private int _intIndex;
	private OnDelegateWithInt _intDelegate;
	
	public UIPyramidRewardCell()
	{
	}
	
	public void UpdateInfo(ixteTro.RewardInfo info, OnDelegateWithInt del)
	{
		WSPyramidInfoContainer infoContainer = Game.getGame()._wsPyramidInfoContainer;
		WSPyramidInfo pyramidInfo = infoContainer.GetPrototype(info.id);
		// If either table lookup fails, the method returns before anything is drawn or the button
		// is wired.
		if(pyramidInfo == null)	return;
		
		WSDropInfoContainer dropContainer = Game.getGame()._wsDropInfoContainer;
		WSDropInfo dropInfo = dropContainer.GetPrototype(pyramidInfo._dropId);
		if(dropInfo == null) return;
		for(int i = 0; i < _squares.Count; ++i)
		{
			UISquareItem square = _squares[i];
			// Squares show the drop's items in order, and any beyond the item count are hidden;
			// e.g. three squares and two items hide the third.
			if(dropInfo._baseItemList.Count > i)
			{
				NGUITools.SetActive(square.gameObject, true);
				DropItem di = dropInfo._baseItemList[i];
				square.UpdateInfo(di, 0, null);
			}
			else
			{
				NGUITools.SetActive(square.gameObject, false);
			}
		}

		_intIndex = info.id;
		_intDelegate = del;
		WSUITools.GetOrAddUIButtonMessage(_btnGet, this.gameObject, "GetReward");
		
		_title.text = pyramidInfo._description;
		_count.text = string.Format("{0}/{1}", info.useCount, pyramidInfo._amountLimit);
		// Claims are capped at _amountLimit; reaching it marks the row done and greys the button.
		if(info.useCount >= pyramidInfo._amountLimit)
		{
			_btnLabel.text = Language.Get("已完成");
			NGUITools.SetGrey(_btnGet, true, true);
		}
		else
		{
			// The claimable amount is finishCount capped at the limit, minus useCount; e.g.
			// finishCount 5, limit 3 and useCount 1 give x2 with an active button, while useCount
			// equal to the capped count greys it.
			int count = info.finishCount;
			if(count > pyramidInfo._amountLimit)
			{
				count = pyramidInfo._amountLimit;
			}
			_btnLabel.text = Language.Get("领取x{0}", count - info.useCount);
			NGUITools.SetGrey(_btnGet, info.useCount >= count, true);
		}
	}
	
	private void GetReward()
	{
		if(_intDelegate != null)
		{
			_intDelegate(_intIndex);
		}
	}
}
