/*
 * Lists seeds in an OWTableView and tracks one selected item id, reporting each change through the
 * owner's callback. The table asks ConfigCellAtTable for each cell. Building the first cell
 * selects it automatically, so the owner's detail view gets content without a click.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Fief_Seed_Select:MonoBehaviour, OWTableViewDelegate
{
	public OWTableView _table;
	List<CItem> _seedList=new List<CItem>();
	int _curSelectItemId=0;
	OnDelegateWithInt _selectDel;

	public void Init(List<CItem> seedList,OnDelegateWithInt selectDel)
	{
		_selectDel=selectDel;
		_table.Init(this);
		_seedList=seedList;

		_table.UpdateTable();
	}

	public void UpdateView(List<CItem> seedList,OnDelegateWithInt selectDel)
	{
		_selectDel=selectDel;
		_seedList=seedList;

		_table.UpdateTable();
	}

	public OWTableViewCell ConfigCellAtTable (OWTableView table,int index)
	{
		// Indices past the end of the list produce no cell.
		if(index<_seedList.Count)
		{
			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Seed_Cell", ".prefab",typeof(GameObject),false);
			UI_Fief_Seed_Select_Cell cell = UIRootManage.AddChild(_table._uiTable.gameObject,go,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None).GetComponent<UI_Fief_Seed_Select_Cell>();
			cell.Init(_seedList[index],OnSelect);

			if(index==0)
			{
				// OnSelect ignores an id equal to the current one. So a rebuild that keeps the
				// same first seed highlights it again without notifying the owner.
				OnSelect(_seedList[index]._itemId);
				cell.SetSelect();
			}

			return cell;
		}

		return null;
	}

	void OnSelect(int itemId)
	{
		// Resets the highlight of the previously selected cell before storing the new id. The
		// clicked cell highlights itself.
		if(_curSelectItemId!=itemId)
		{
			foreach(OWTableViewCell cell in _table._cellList)
			{
				UI_Fief_Seed_Select_Cell _cell=cell.gameObject.GetComponent<UI_Fief_Seed_Select_Cell>();
				if(_cell!=null&&_cell._item._itemId==_curSelectItemId)
					_cell.SetDefault();
			}

			_curSelectItemId=itemId;
			if(_selectDel!=null)
				_selectDel(_curSelectItemId);
		}
	}

}
