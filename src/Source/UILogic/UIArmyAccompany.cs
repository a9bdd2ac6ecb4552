/*
 * Manages the four accompany slots (force, intelligence, troops, morale) of one master general at
 * its position. Each head cell reports a change through OnChange, which opens a UIAccompanySelect
 * popup and saves a backup of the current battle power. The popup's choice returns to
 * OnSelectFinish, which unseats the slot's current general, seats the chosen one, refreshes the
 * heads and plays the power change. ClickOneKey fills every unlocked slot, trying the designated
 * friend first and the best friend second. All changes are made locally on GeneralInfo objects,
 * and Close calls SendAccompanyChange only when something may have changed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArmyAccompany : MonoBehaviour
{

	public UI_Accompany_Head _forceCell;
	public UI_Accompany_Head _intellectCell;
	public UI_Accompany_Head _troopsCell;
	public UI_Accompany_Head _specialCell;

	public UI_Accompany_Recommend _recommendUI;

	private GeneralPosition _position;
	/// <summary>
	/// Holds the slot type being edited. OnChange sets it before the popup opens, and
	/// OnSelectFinish reads it when the choice comes back.
	/// </summary>
	private ixteTro.RetainerType _selectState;
	private GeneralInfo _gMaster;
	private UIArmyDynamicManage _dynamicManage;
	/// <summary>
	/// Set by every assignment path and checked in Close to decide whether to report the position.
	/// </summary>
	private bool _mayChange;
	private UIAccompanySelect _selectUI;

	public void Init(GeneralInfo info, UIArmyDynamicManage del)
	{
		_gMaster = info;
		// Slot lookups use the position saved here rather than reading the master's position
		// again.
		_position = _gMaster._position;
		_dynamicManage = del;

		_forceCell.Init(_gMaster, ixteTro.RetainerType.FORCE, OnChange, OnHeadClick);
		_intellectCell.Init(_gMaster, ixteTro.RetainerType.INTELLIGENCE, OnChange, OnHeadClick);
		_troopsCell.Init(_gMaster, ixteTro.RetainerType.TROOPS, OnChange, OnHeadClick);
		_specialCell.Init(_gMaster, ixteTro.RetainerType.MORALE, OnChange, OnHeadClick);

		WSGeneralFriendsInfo friendsInfo = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(_gMaster._baseGeneralID);
		_recommendUI.Init(friendsInfo, _gMaster._position);
	}

	public void OnSelectFinish(long id)
	{
		_mayChange = true;
		GeneralInfo g = Game.getGame()._playerInfo.GetAccompany(_position, _selectState);
		// The current general is unseated first so a slot never holds two generals; this also runs
		// for id 0 (take off).
		if (g != null)
		{
			g.State = ixteTro.OfficerState.IDLE;
			g._accompany._position = GeneralPosition.IDLE;
			g._accompany._type = ixteTro.RetainerType.NONE;
		}

		// A positive ID seats that general in the slot type chosen in OnChange, while 0 leaves the
		// slot empty.
		if (id > 0)
		{
			g = Game.getGame()._playerInfo.GetGeneralWithGID(id);
			g.State = ixteTro.OfficerState.ACCOMPANY;
			g._accompany._position = _position;
			g._accompany._type = _selectState;
		}

		_forceCell.RefreshView();
		_intellectCell.RefreshView();
		_troopsCell.RefreshView();
		_specialCell.RefreshView();
		
		//显示战力改变
		PlayerInfo pInfo = Game.getGame()._playerInfo;
		// Shows the change against the backup made in OnChange before the popup opened.
		UIAttributeUp.Play(pInfo.GetCurBattleChange(), false);
	}

	public void OnChange(int type)
	{
		// The head cell's int is cast to RetainerType; a value outside the four cases opens no
		// popup but still saves the battle power backup.
		ixteTro.RetainerType t = (ixteTro.RetainerType)type;
		switch(t)
		{
		case ixteTro.RetainerType.FORCE:
			_selectState = ixteTro.RetainerType.FORCE;
			ShowSelect(ESortType.E_SORT_STRENGTH, t);
			break;
		case ixteTro.RetainerType.INTELLIGENCE:
			_selectState = ixteTro.RetainerType.INTELLIGENCE;
			ShowSelect(ESortType.E_SORT_INTELLIGENCE, t);
			break;
		case ixteTro.RetainerType.TROOPS:
			_selectState = ixteTro.RetainerType.TROOPS;
			ShowSelect(ESortType.E_SORT_TROOPS, t);
			break;
		case ixteTro.RetainerType.MORALE:
			_selectState = ixteTro.RetainerType.MORALE;
			ShowSelect(ESortType.E_SORT_MORALE, t);
			break;
		}
		
		//记录战力
		PlayerInfo pInfo = Game.getGame()._playerInfo;	
		// The backup is taken while the popup opens, so GetCurBattleChange in OnSelectFinish
		// compares against the state before selection.
		pInfo.BackupCurBattleAddition();
	}

	private void ShowSelect(ESortType type, ixteTro.RetainerType retainerType)
	{
		GameObject uiObject = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Accompany_Select", ".prefab", typeof(GameObject), false);
		GameObject temp = UIRootManage.AddChild(gameObject, uiObject,null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		_selectUI = (UIAccompanySelect)temp.GetComponent<UIAccompanySelect>();
		_selectUI.Init(OnSelectFinish, type, retainerType, _gMaster);
	}

	public void OnHeadClick(int type)
	{
		ixteTro.RetainerType t = (ixteTro.RetainerType)type;
		// Only a filled slot leads anywhere; clicking an empty head does nothing.
		GeneralInfo g = Game.getGame()._playerInfo.GetAccompany(_position, t);
		if (g != null)
		{
			// Close runs first, so a pending change is reported and the close callback fires
			// before AccompanyHeadClick.
			Close();
			_dynamicManage.AccompanyHeadClick(g, _gMaster);
		}
	}

	public void ClickOneKey()
	{
		_mayChange = true;
		int lv = 0;
		bool forceShow = false;
		bool intellectShow = false;
		bool troopsShow = false;
		bool specialShow = false;

		PlayerInfo player = Game.getGame()._playerInfo;

		//记录战力
		player.BackupCurBattleAddition();

		// All four slots are emptied first, locked ones included, so their previous generals are
		// IDLE again before candidates are picked.
		SetAccompanyIdle(ixteTro.RetainerType.FORCE);
		SetAccompanyIdle(ixteTro.RetainerType.INTELLIGENCE);
		SetAccompanyIdle(ixteTro.RetainerType.TROOPS);
		SetAccompanyIdle(ixteTro.RetainerType.MORALE);

		WSGeneralFriendsInfo friendsInfo = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(_gMaster._baseGeneralID);
		if (friendsInfo != null)
		{
			// First pass: for each slot whose unlock level the player has reached, try to seat an
			// idle copy of the designated friend general.
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.FORCE);
			if (player._level >= lv)
			{
				forceShow = SetAccompanyByFriends(ixteTro.RetainerType.FORCE, friendsInfo._forceGeneral);
			}
			
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.INTELLIGENCE);
			if (player._level >= lv)
			{
				intellectShow = SetAccompanyByFriends(ixteTro.RetainerType.INTELLIGENCE, friendsInfo._intellectGeneral);
			}
			
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.TROOPS);
			if (player._level >= lv)
			{
				troopsShow = SetAccompanyByFriends(ixteTro.RetainerType.TROOPS, friendsInfo._troopsGeneral);
			}
			
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.MORALE);
			if (player._level >= lv)
			{
				specialShow = SetAccompanyByFriends(ixteTro.RetainerType.MORALE, friendsInfo._moraleGeneral);
			}
		}

		// Second pass fills only the slots the friend pass left empty, with the same level check;
		// for example, at player level 20 a slot that unlocks at 30 stays empty in both passes.
		if (!forceShow)
		{
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.FORCE);
			if (player._level >= lv)
			{
				OneKeyAccompany(ixteTro.RetainerType.FORCE, ESortType.E_SORT_STRENGTH);
			}
		}
		if (!intellectShow)
		{
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.INTELLIGENCE);
			if (player._level >= lv)
			{
				OneKeyAccompany(ixteTro.RetainerType.INTELLIGENCE, ESortType.E_SORT_INTELLIGENCE);
			}
		}
		if (!troopsShow)
		{
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.TROOPS);
			if (player._level >= lv)
			{
				OneKeyAccompany(ixteTro.RetainerType.TROOPS, ESortType.E_SORT_TROOPS);
			}
		}
		if (!specialShow)
		{
			lv = Game.getGame().GetAccompanyLimitLevel(ixteTro.RetainerType.MORALE);
			if (player._level >= lv)
			{
				OneKeyAccompany(ixteTro.RetainerType.MORALE, ESortType.E_SORT_MORALE);
			}
		}

		_forceCell.RefreshView();
		_intellectCell.RefreshView();
		_troopsCell.RefreshView();
		_specialCell.RefreshView();

		//显示战力改变
		UIAttributeUp.Play(player.GetCurBattleChange(), false);
	}

	private void SetAccompanyIdle(ixteTro.RetainerType type)
	{
		GeneralInfo g = Game.getGame()._playerInfo.GetAccompany(_position, type);
		if (g != null)
		{
			g.State = ixteTro.OfficerState.IDLE;
			g._accompany._position = GeneralPosition.IDLE;
			g._accompany._type = ixteTro.RetainerType.NONE;
		}
	}

	private void OneKeyAccompany(ixteTro.RetainerType type, ESortType sortType)
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		// Seats the general returned by GetBestFriend for this master and slot type; a null result
		// leaves the slot empty.
		GeneralInfo g = player.GetBestFriend(_gMaster._baseGeneralID, type);
		if (g != null)
		{
			g.State = ixteTro.OfficerState.ACCOMPANY;
			g._accompany._position = _position;
			g._accompany._type = type;
		}
	}

	private bool SetAccompanyByFriends(ixteTro.RetainerType type, int friendId)
	{
		// Only idle generals with this base ID count, and the first one is taken; an empty list
		// returns false so the caller falls back to OneKeyAccompany.
		List<GeneralInfo> idleFriends = Game.getGame()._playerInfo.GetIdleGeneralList(friendId);
		if (idleFriends.Count > 0)
		{
			GeneralInfo g = idleFriends[0];
			g.State = ixteTro.OfficerState.ACCOMPANY;
			g._accompany._position = _position;
			g._accompany._type = type;
			return true;
		}
		return false;
	}

	public void Close()
	{
		// If nothing changed, the popup closes without calling SendAccompanyChange.
		if (_mayChange)
		{
			Game.getGame().SendAccompanyChange(_position);
		}
		_dynamicManage.AccompanyCloseCallback();
		PGResouceManage.Instance.DestroyRes(gameObject, 0);
	}

}
