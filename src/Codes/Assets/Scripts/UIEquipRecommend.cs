/*
 * Lists recommended equips for a general position in a centring table view and tracks which item
 * is centred. Init stores the list and callbacks, then InitTable rebuilds the cells and centres
 * one. During the equip compose guide, it also points the guide at the item for the player's
 * level. Clicking an item opens a detail window. When that window closes, the caller's refresh
 * delegate runs and the table is rebuilt so each item's state is recomputed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEquipRecommend : MonoBehaviour, OWTableViewDelegate {

	public OWTableView _table;
	public UILabel _labelTitle;

	public GameObject _btnLeft;
	public GameObject _btnRight;
	public UICenterOnChild _centerOnChild;

	private List<WSEquipRecommendInfo> _recommendList = new List<WSEquipRecommendInfo>();
	private GeneralPosition _gPos;
	private OnDelegateWithNoArgs _refreshDel;

	private UIArmyDynamicManage _dynamicManage;
	
	private UIEquipRecommendDetail _detailUI;

	/// <summary>
	/// Index of the centred item as set by OnChildCenter; it stays -1 until an item has been
	/// centred.
	/// </summary>
	private int _curIndex = -1;

	/// <summary>
	/// Stays true until an item matching the player's level is found. The first centring follows
	/// the player's level, and later rebuilds restore _curIndex.
	/// </summary>
	private bool _firstInitTable = true;

	void Awake () 
	{
		// Registers this object as the table's delegate before Init can trigger UpdateTable, which
		// calls ConfigCellAtTable.
		_table.Init(this);
	}
	
	public void Init(List<WSEquipRecommendInfo> infoList, GeneralPosition pos, OnDelegateWithNoArgs refreshDel, UIArmyDynamicManage dManage)
	{
		_recommendList = infoList;
		_gPos = pos;
		_refreshDel = refreshDel;
		_dynamicManage = dManage;

		_labelTitle.text = string.Empty;
		_centerOnChild.HideIndicator();

		StartCoroutine(InitTable());
	}

	public void RefreshUI(int arg = 0)
	{
		StartCoroutine(InitTable());

		if(_detailUI != null)
		{
			_detailUI.RefreshUI();
		}
	}

	private IEnumerator InitTable()
	{
		// UpdateTable builds the cells through ConfigCellAtTable. The indicator and centring run
		// one frame later, and the guide check one frame after that.
		_table.UpdateTable();

		yield return null;
		_centerOnChild.InitIndicator();

		AutoSelect();

		yield return null;
		PlayerInfo player = Game.getGame()._playerInfo;
		// The guide is shown only while no detail window is open.
		if(player._guideManage.CheckCurGuide(WSGuideType.EQUIP_COMPOSE) && _detailUI == null)
		{
			foreach(OWTableViewCell cell in _table._cellList)
			{
				UIEquipRecommendItem item = cell.gameObject.GetComponent<UIEquipRecommendItem>();
				if(item != null && item.isCurInfo(player._level))
				{
					item.ShowGuide();
				}
			}
		}
	}

	private void AutoSelect()
	{
		foreach (OWTableViewCell cell in _table._cellList)
		{
			// While _firstInitTable holds, the loop looks for the item matching the player's
			// level. If none matches, nothing is centred and the flag stays set for the next
			// rebuild.
			if(_firstInitTable)
			{
				UIEquipRecommendItem item = cell.gameObject.GetComponent<UIEquipRecommendItem>();
				if(item != null)
				{
					if(item.isCurInfo(Game.getGame()._playerInfo._level))
					{
						_centerOnChild.CenterOn(cell.gameObject.transform, false);
						_firstInitTable = false;
					break;
					}
				}
			}
			else if(cell.Index == _curIndex)
			{
				_centerOnChild.CenterOn(cell.gameObject.transform, false);
				break;
			}
		}
	}

	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		// Returns null for indexes past the recommend list.
		if(index < _recommendList.Count)
		{
			GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Equip_Recommend_Item", ".prefab", typeof(GameObject), false);
			UIEquipRecommendItem item = UIRootManage.AddChild(_table._uiTable.gameObject, prefab).GetComponent<UIEquipRecommendItem>();
			item.Init(_recommendList[index], _gPos, this);
			return item;
		}
		return null;
	}

	public void OnChildCenter(GameObject obj)
	{
		UIEquipRecommendItem item = obj.GetComponent<UIEquipRecommendItem>();
		if(item != null)
		{
			_labelTitle.text = item.GetTitle();
			_curIndex = item.Index;
			
			// These tests treat Index as counting from 1. The left arrow shows from the second
			// item on, and the right arrow hides on the item whose Index equals the cell count.
			if(_curIndex > 1)
			{
				_btnLeft.SetActive(true);
			}
			else
			{
				_btnLeft.SetActive(false);
			}
			
			if(_curIndex < _table._cellList.Count)
			{
				_btnRight.SetActive(true);
			}
			else
			{
				_btnRight.SetActive(false);
			}
		}
	}
	
	public void ClickLeft()
	{
		// With Index counting from 1, _curIndex minus 2 is the list position of the previous item.
		// For example, _curIndex 3 centres _cellList[1].
		int index = _curIndex - 1;
		index--;
		if(index >= 0 && index < _table._cellList.Count)
		{
			_centerOnChild.CenterOn(_table._cellList[index].gameObject.transform, true);
		}
	}
	
	public void ClickRight()
	{
		// Likewise, _curIndex itself is the list position of the next item. For example, _curIndex
		// 3 centres _cellList[3].
		int index = _curIndex + 1;
		index--;
		if(index >= 0 && index < _table._cellList.Count)
		{
			_centerOnChild.CenterOn(_table._cellList[index].gameObject.transform, true);
		}
	}

	public void OpenDetail(int itemId, GeneralPosition pos)
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		// Opening a detail during the compose guide removes the guide from the list items, because
		// the detail window shows its own guide.
		if(player._guideManage.CheckCurGuide(WSGuideType.EQUIP_COMPOSE) && _detailUI == null)
		{
			foreach (OWTableViewCell cell in _table._cellList)
			{
				UIEquipRecommendItem item = cell.gameObject.GetComponent<UIEquipRecommendItem>();
				if(item != null && item.isCurInfo(player._level))
				{
					item.CancelComposeGuide();
				}
			}
		}

		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Equip_Recommend_Detail", ".prefab", typeof(GameObject), false);
		_detailUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child).GetComponent<UIEquipRecommendDetail>();
		// OnDetailCallback is passed as the close delegate, so closing the detail window refreshes
		// this list.
		_detailUI.Init(itemId, pos, OpenStage, OnDetailCallback);
	}

	private void OnDetailCallback()
	{
		if(_refreshDel != null)
		{
			// Runs the caller's refresh first, then rebuilds the table so each item recomputes its
			// state.
			_refreshDel();
		}
		StartCoroutine(InitTable());
	}

	private void OpenStage(int stageType, int stageId)
	{
		if(_dynamicManage != null)
		{
			// The int stage type from the detail window is cast back to WSAchieveWayStageType.
			_dynamicManage.OpenAchieveWay((WSAchieveWayStageType)stageType, stageId);
		}
	}
}
