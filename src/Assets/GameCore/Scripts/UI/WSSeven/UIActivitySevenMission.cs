/*
 * Lists the seven-day missions that are still unclaimed in a table, finished ones first. Init
 * copies the given list so that RefreshUI can remove and reorder entries without changing the
 * caller's list. ConfigCellAtTable then builds one cell for each remaining entry and passes it the
 * click delegate and the open flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UIActivitySevenMission : MonoBehaviour, OWTableViewDelegate 
{
	public OWTableView _table;
	public UILabel _labelEmpty;

	private List<PGActivitySevenMissionInfo> _missionList;
	private OnDelegateWithInt _clickDel;
	private bool _isOpen = true;

	public void Init(List<PGActivitySevenMissionInfo> list, OnDelegateWithInt clickDel,bool isOpen)
	{
		_missionList = new List<PGActivitySevenMissionInfo>();
		foreach (PGActivitySevenMissionInfo info in list)
		{
			_missionList.Add(info);
		}

		_clickDel = clickDel;
		_isOpen = isOpen;
		
		_table.Init(this);

		RefreshUI();
	}

	public OWTableViewCell ConfigCellAtTable( OWTableView table, int index) 
	{
		if(index < _missionList.Count)
		{
			GameObject bundle = (GameObject)(PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Seven_Mission_Cell", ".prefab", typeof(GameObject)));
			GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, bundle);
			
			UIActivitySevenMissionCell cell = child.GetComponent<UIActivitySevenMissionCell>();
			cell.Init(_missionList[index], _clickDel,_isOpen);
		
			return cell;
		}
		return null;
	}

	/// <summary>
	/// Removes claimed missions for good and sorts the rest by order. It then splits them into
	/// finished and unfinished while keeping the sorted order inside each group: orders 1
	/// (unfinished), 2 (finished), 3 (claimed), 4 (finished) end up as 2, 4, 1.
	/// </summary>
	public void RefreshUI()
	{
		List<PGActivitySevenMissionInfo> getList = new List<PGActivitySevenMissionInfo>();
		foreach (PGActivitySevenMissionInfo info in _missionList)
		{
			if(info._isGet)
			{
				getList.Add(info);
			}
		}
		// Removal happens after the scan because removing items inside the foreach would
		// invalidate the enumerator.
		foreach (PGActivitySevenMissionInfo destroyTarget in getList)
		{
			_missionList.Remove(destroyTarget);
		}

		_missionList.Sort(SortMissionByOrder);

		List<PGActivitySevenMissionInfo> finList = new List<PGActivitySevenMissionInfo>();
		List<PGActivitySevenMissionInfo> unFinList = new List<PGActivitySevenMissionInfo>();
		foreach (PGActivitySevenMissionInfo info in _missionList)
		{
			if(info.IsAchievementDone())
			{
				finList.Add(info);
			}
			else
			{
				unFinList.Add(info);
			}
		}
		_missionList.Clear();
		foreach (PGActivitySevenMissionInfo info in finList)
		{
			_missionList.Add(info);
		}
		foreach (PGActivitySevenMissionInfo info in unFinList)
		{
			_missionList.Add(info);
		}

		_table.UpdateTable();

		// When no missions are left, the empty label says that all rewards have been claimed.
		if(_missionList.Count > 0)
		{
			_labelEmpty.text = string.Empty;
		}
		else
		{
			_labelEmpty.text = Language.Get("奖励已全部领取");
		}
	}

	/// <summary>
	/// Sorts ascending by the base info's order value.
	/// </summary>
	private int SortMissionByOrder(PGActivitySevenMissionInfo a, PGActivitySevenMissionInfo b)
	{
		return a._baseInfo._order.CompareTo(b._baseInfo._order);
	}
}
