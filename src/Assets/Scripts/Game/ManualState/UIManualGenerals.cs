/*
 * Shows the non-NPC generals of the config in a table view, owned ones first, with an owned/total
 * count and the selected general's details. Refresh rebuilds and sorts _infoList, then asks the
 * table to rebuild its cells through ConfigCellAtTable, which reads the same list by index.
 * _curIndex is the shared selection that the cells, ClickCell and ShowDetail all follow.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The generals manual: every general of the config as a head (grey when not owned), the count
/// owned, and the chosen general's name, army and camp.
/// Prefab: /package_UI/Manual/UIManualGenerals
/// </summary>
public class UIManualGenerals : MonoBehaviour, OWTableViewDelegate
{
	public OWTableView _tableView;
	public UILabel _labelCount;
	public UILabel _labelName;
	public UILabel _labelInfo;

	private List<WSGeneralInfo> _infoList = new List<WSGeneralInfo>();
	/// <summary>
	/// Index into _infoList of the selected general; it is kept across Refresh and reset to 0 when
	/// the list no longer reaches it.
	/// </summary>
	private int _curIndex = 0;

	void Start ()
	{
		// Registers this object as the delegate before the first Refresh, so UpdateTable can call
		// ConfigCellAtTable.
		_tableView.Init (this);
		Refresh ();
	}

	/// <summary>
	/// Rebuilds the list from the config and the player's generals.
	/// </summary>
	public void Refresh ()
	{
		_infoList.Clear ();
		foreach (WSGeneralInfo info in Game.getGame ()._wsGeneralInfoContainer._prototypeList) {
			if (!info._isNpc) {
				_infoList.Add (info);
			}
		}
		_infoList.Sort (SortInfo);
		int owned = 0;
		foreach (WSGeneralInfo info in _infoList) {
			if (IsOwned (info._id)) {
				owned++;
			}
		}
		if (_labelCount != null) {
			// E.g. 3 owned of 10 listed generals reads "3/10".
			_labelCount.text = owned + "/" + _infoList.Count;
		}
		if (_curIndex >= _infoList.Count) {
			_curIndex = 0;
		}
		_tableView.UpdateTable ();
		ShowDetail (_curIndex);
	}

	int SortInfo (WSGeneralInfo a, WSGeneralInfo b)
	{
		bool ownA = IsOwned (a._id);
		bool ownB = IsOwned (b._id);
		if (ownA != ownB) {
			// Owned generals come first, then lower ids; e.g. ids 5 owned, 2 not owned and 3 owned
			// sort as 3, 5, 2.
			return ownA ? -1 : 1;
		}
		return a._id.CompareTo (b._id);
	}

	static bool IsOwned (int generalId)
	{
		return Game.getGame ()._playerInfo.ContainGeneral (generalId);
	}

	public OWTableViewCell ConfigCellAtTable (OWTableView table, int index)
	{
		if (index < _infoList.Count) {
			GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes ("/package_UI/Player/UIIconCell", ".prefab", typeof(GameObject), false);
			GameObject obj = UIRootManage.AddChild (table._uiTable.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIIconCell cell = obj.GetComponent<UIIconCell> ();
			WSGeneralInfo info = _infoList [index];
			cell.init (info, index, ClickCell, index == _curIndex);
			// Greys the icon, or the whole cell when it has no icon, for generals the player does
			// not have.
			NGUITools.SetGrey (cell._icon != null ? cell._icon.gameObject : obj, !IsOwned (info._id));
			return cell;
		}
		return null;
	}

	void ClickCell (int n)
	{
		if (n < 0 || n >= _infoList.Count) {
			return;
		}
		// Hides the old selection mark before _curIndex moves, so only one cell shows as selected.
		if (_curIndex < _tableView._cellList.Count) {
			UIIconCell last = _tableView._cellList [_curIndex] as UIIconCell;
			if (last != null && last._state != null) {
				last._state.SetActive (false);
			}
		}
		_curIndex = n;
		UIIconCell cur = _tableView._cellList [n] as UIIconCell;
		if (cur != null && cur._state != null) {
			cur._state.SetActive (true);
		}
		ShowDetail (n);
	}

	void ShowDetail (int n)
	{
		if (n >= _infoList.Count) {
			_labelName.text = string.Empty;
			_labelInfo.text = string.Empty;
			return;
		}
		WSGeneralInfo info = _infoList [n];
		_labelName.text = info._name;
		_labelInfo.text = Global.GetNameByArmyType (info._armyType) + " " + Global.GetCampNameWithCampType (info._camp)
			+ (IsOwned (info._id) ? string.Empty : " " + Language.Get ("未获得"));
	}
}
