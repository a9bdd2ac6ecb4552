/*
 * Manages the row of general portraits; head i is given general position i+1. Clicking a head with
 * a positive id selects it and tells UIArmyManage to switch general and redraw. An id of zero or
 * below, or the team button, starts team editing. SetArmyManage must be called before any click.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArmyHeadManage : MonoBehaviour {
	
	public List<UI_Army_Head> _headList = new List<UI_Army_Head>();
	
	public UIButton _btnTeam;
	
	private UI_Army_Head _lastSelectHead;
	private UIArmyManage _armyManage;
	
	public void Init()
	{
		for( int i = 0; i < _headList.Count; i++ )
		{
			GeneralPosition position = (GeneralPosition)(i+1);
			_headList[i].Init( position, HandleClick );
		}
		
		WSUITools.GetOrAddUIButtonMessage( _btnTeam.gameObject, this.gameObject, "OnModifyTeam" );
	}
	
	public void SetArmyManage( UIArmyManage armyManage )
	{
		_armyManage = armyManage;
	}
	
	// 通过id找到head并设置选中状态.
	public void setHeadSelect( long id )
	{
		// Unselects the previous head and then selects every head with this id, remembering the
		// last one found.
		if( _lastSelectHead != null )
		{
			_lastSelectHead.SetUnSelect();
		}
		
		foreach( UI_Army_Head head in _headList )
		{
			if( head.GetId() == id )
			{
				head.SetSelect();
				_lastSelectHead = head;
			}
		}
	}
	
	// 在换装备时调用.
	public void UpdateHeadSelect( GeneralInfo g )
	{
		foreach( UI_Army_Head head in _headList )
		{
			if( head.GetId() == g._gID )
			{
				// Only the first head with this general's id gets its frame updated.
				head.UpdateFrame( g );
				break;
			}
		}
	}
	
	private void OnModifyTeam()
	{
		_armyManage.StartModifyTeam();
	}
	
	private void HandleClick( long id )
	{
		if( id > 0 )
		{
			setHeadSelect( id );
		
			GeneralInfo general = Game.getGame()._playerInfo.GetGeneralWithGID( id );
			_armyManage.UpdateCurGeneral(general);
			_armyManage.UpdateContentUI();
			_armyManage.UpdateDynamicUI();
		}
		else
		{
			OnModifyTeam();
		}
	}
}
