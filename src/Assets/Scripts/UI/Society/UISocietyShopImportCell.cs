/*
 * One table row that holds a fixed set of shop cells. Init fills as many cells as both the list
 * and the cell set allow, hides the rest, and greys the whole row when it is not open.
 */
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UISocietyShopImportCell : OWTableViewCell
{
    public List<UISocietyShopCell> _cellList = new List<UISocietyShopCell>();
	
	//初始化
	public void Init(List<UISocietyShop.UIImportItemInfo> list, bool isOpen, OnDelegateWithInt clickDel)
	{
		int index = 0;
		// Stops at the shorter of the two, e.g. 5 items and 3 cells shows only the first 3 items.
		for (; index < list.Count && index < _cellList.Count; index++)
		{
			NGUITools.SetActive(_cellList[index].gameObject, true);
			UISocietyShop.UIImportItemInfo info = list[index];
			_cellList[index].InitImportItem(info._itemId, info._costSocietyContribute, clickDel);
		}
		// Continues from where filling stopped, hiding every unused cell.
		for (; index < _cellList.Count; index++)
		{
			NGUITools.SetActive(_cellList[index].gameObject, false);
		}
		//置灰
		if (isOpen)
		{
			NGUITools.SetGrey(gameObject, false);
		}
		else
		{
			NGUITools.SetGrey(gameObject, true);
		}
	}
}
