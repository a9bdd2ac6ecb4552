/*
 * Popup listing the player's candidate equipment for one slot type, in the order GetBestEquipList
 * returns, with the recommended item marked. Picking a cell or taking off reports through
 * OnSelectFinish to the owning UIArmyEquip and then destroys the popup; closing destroys it
 * without reporting.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArmyEquipSelect : MonoBehaviour, OWTableViewDelegate 
{
	public OWTableView _table;
	
	private UIArmyEquip _equipUI;
	private int _recommendEquipItemId;

	private List<CEquipInfo> _equipList = new List<CEquipInfo>();
	
	public void Init( UIArmyEquip del, WSEquipType type, int recommendEquipId )
	{
		_equipUI = del;
		_recommendEquipItemId = recommendEquipId;
		
		_table.Init( this );
		
		_equipList.Clear();
		// The list is replaced by the lookup result, so the earlier Clear does not affect what is
		// shown.
		_equipList = Game.getGame()._playerInfo.GetBestEquipList( type, _recommendEquipItemId );
		_table.UpdateTable();
	}
	
	public OWTableViewCell ConfigCellAtTable( OWTableView table, int index )
	{
		if( index < _equipList.Count )
		{
			CEquipInfo info = _equipList[index];
			
			GameObject cellGO = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Equip_Cell", ".prefab", typeof(GameObject), false);
			GameObject cellObj = UIRootManage.AddChild( table._uiTable.gameObject, cellGO, null, UIRootManage.UIType.UI_TYPE_DEFAULT );
			
			UIArmyEquipCell cell = cellObj.GetComponent<UIArmyEquipCell>();
			cell.Init( OnSelectFinish, info );
			
			WSEquipInfo ws = (WSEquipInfo)info._baseItemInfo;
			// Marks every listed piece whose item id equals the recommended one.
			if ( ws._itemId == _recommendEquipItemId )
			{
				cell.InitTipRecommend(true);
			}
			else
			{
				cell.InitTipRecommend(false);
			}
			
			return cell;
		}
		else
		{
			return null;
		}
	}
	
	public void ClickClose()
	{
		PGResouceManage.Instance.DestroyRes( this.gameObject, 0f );
	}
	
	public void ClickTakeOff()
	{
		// Sends id 0 through the same path as a pick.
		OnSelectFinish(0);
	}
	
	public void OnSelectFinish( long id )
	{
		_equipUI.OnSelectFinish( id );
		PGResouceManage.Instance.DestroyRes( this.gameObject, 0f );
	}
}
