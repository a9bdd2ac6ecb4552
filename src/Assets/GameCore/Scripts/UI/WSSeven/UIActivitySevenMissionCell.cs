/*
 * One seven-day mission row. It picks a button sprite from the open flag and the mission's state,
 * shows the condition text and the rewards of its drop, and reports a claim through the click
 * delegate.
 */
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UIActivitySevenMissionCell : OWTableViewCell
{
	public List<UIActivityItem> _headList = new List<UIActivityItem>();

	public UILabel _labelTitle;
	public UISprite _spBtn;

	private PGActivitySevenMissionInfo _missionInfo;
	private OnDelegateWithInt _clickDel;
	private bool _isOpen;

	public void Init(PGActivitySevenMissionInfo info, OnDelegateWithInt clickDel,bool isOpen)
	{
		_missionInfo = info;
		_clickDel = clickDel;
		_isOpen = isOpen;

		RefreshUI();
	}

	public void RefreshUI()
	{
		// Sprite precedence: not open, then claimed, then goal done, then whether the seven-day
		// activity is over, otherwise the last sprite.
		if(_isOpen)
		{
			if(_missionInfo._isGet)
			{
				_spBtn.spriteName = "sp_renwuwancheng2";
			}
			else 
			{
				if(_missionInfo.IsAchievementDone())
				{
					_spBtn.spriteName = "sp_renwuwancheng";
				}
				else
				{
					if(Game.getGame()._playerInfo._activityInfo._sevenInfo.IsOver())
					{
						_spBtn.spriteName = "sp_renwuwancheng3";
					}
					else
					{
						_spBtn.spriteName = "sp_renwuwancheng4";
					}
				}
			}
		}
		else
		{
			_spBtn.spriteName = "sp_weikaishi";
		}

		_labelTitle.text = _missionInfo._baseInfo._conditionInfo._intro;

		List<int> dropIds = new List<int>();
		dropIds.Add(_missionInfo._baseInfo._dropId);
		List<DropItem> items = Game.getGame().GetItemSharedListByDropIds(dropIds);
		
		int index = 0;
		// Heads are initialized with the item alone, and unused heads are hidden.
		for (; index < _headList.Count && index < items.Count; index++)
		{
			_headList[index].Init(items[index]);
		}
		
		for (; index < _headList.Count; index++)
		{
			_headList[index].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Calls the delegate with the mission id only when the activity is open, the mission is
	/// unclaimed and its goal is done. The row's sprite is not changed here.
	/// </summary>
	public void ClickBtn()
	{
		if(!_isOpen)
		{
			return;
		}

		if(_missionInfo != null && !_missionInfo._isGet)
		{
			//如果已经达成目标并且未领取奖励则发送领取请求
			if (_missionInfo.IsAchievementDone())
			{
				_clickDel(_missionInfo._id);
			}
		}
	}
}
