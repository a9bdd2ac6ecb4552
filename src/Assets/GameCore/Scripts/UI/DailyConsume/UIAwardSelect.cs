/*
 * A picker panel of reward cells. Either init fills cells up to the shorter list and hides the
 * rest, and the cells report clicks to OnSelect. ClickConfirm passes the chosen id to the caller's
 * delegate and then destroys the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAwardSelect : MonoBehaviour
{
	public List<UIAwardSelectCell> _cellList = new List<UIAwardSelectCell>();

	private OnDelegateWithInt _selectDel;

	/// <summary>
	/// -1 means nothing has been chosen; ClickConfirm accepts only ids above 0.
	/// </summary>
	private int _curSelectId = -1;

	public void InitWithDropIds(List<int> dropIds, OnDelegateWithInt selectDel)
	{
		_selectDel = selectDel;

		int index = 0;
		for (; index < dropIds.Count && index < _cellList.Count; index++)
		{
			_cellList[index].InitDrop(dropIds[index], OnSelect);
		}

		for (; index < _cellList.Count; index++)
		{
			_cellList[index].gameObject.SetActive(false);
		}
	}

	public void InitWithItems(List<ixteTro.ActivityItemInfo> items, OnDelegateWithInt selectDel)
	{
		_selectDel = selectDel;
		
		int index = 0;
		for (; index < items.Count && index < _cellList.Count; index++)
		{
			_cellList[index].InitItem(items[index].itemId, items[index].count, OnSelect);
		}
		
		for (; index < _cellList.Count; index++)
		{
			_cellList[index].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clears every hook before recording the id. The clicked cell sets its own hook after calling
	/// back, so only that cell stays marked.
	/// </summary>
	private void OnSelect(int id)
	{
		foreach (UIAwardSelectCell c in _cellList)
		{
			c.SetSelect(false);
		}
		_curSelectId = id;
	}

	public void Close()
	{
		PGResouceManage.Instance.DestroyRes(this.gameObject);
	}

	public void ClickConfirm()
	{
		// Without a delegate, confirming does nothing and the panel stays open.
		if (_selectDel != null)
		{
			if (_curSelectId > 0)
			{
				_selectDel(_curSelectId);
				Close();
			}
			else
			{
				//提示
				WSMessageDlg.DoModal(Language.Get("请先选择奖励"), true);
			}
		}
	}
}
