/*
 * Fills the refine panel for one piece of equipment. It shows the current and next refine level
 * with their stats and talents, the stone and currency have/need counts, and a row of cells for
 * the pieces worn at the same general position. Init or a click on a row cell sets the current
 * equipment and calls RefreshUI. RefreshUI rebuilds the row, plays the hammer effect if the refine
 * level rose, checks the refine-master tier, and then runs InitIntro and InitMaterial. Refine only
 * sends the request, so RefreshUI has to be called again once the equipment changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArmyEquipDetailRefine : MonoBehaviour {
	
	public UILabel _labelPreLevel;
	public UILabel _labelAfterLevel;
	public UILabel _labelPreValue;
	public UILabel _labelAfterValue;
	
	public UISprite _spItem;
	public UILabel _labelItemCount;
	public UILabel _labelMoney;
	public GameObject _btnFive;
	public GameObject _btnOne;
	
	public List<UIEquipCell> _toolbarList = new List<UIEquipCell>();
	
	/// <summary>
	/// Init and OnEquipSelect set this to the new piece's level, so switching to another piece
	/// never plays the hammer.
	/// </summary>
	private int _curLv; // 如果精炼等级变化,则播动画.
	/// <summary>
	/// The start value of 9999 means the first tier computed can never exceed it, so no popup
	/// appears on the first refresh. After that it holds the last tier, so a popup appears only
	/// when the tier rises.
	/// </summary>
	private int _curRefineLevel = 9999;
	
	private CEquipInfo _equip;
	private UIEquipCell _curEquipCell;
	
	/// <summary>
	/// Set in InitBase and called with the id of any piece the user switches to.
	/// </summary>
	private OnDelegateWithLong _selectDel;
	
	public void InitBase(OnDelegateWithLong selectDel)
	{
		_selectDel = selectDel;
	}
	
	public void Init(CEquipInfo equip)
	{
		_equip = equip;
		_curLv = equip.RefineLevel;
		
		RefreshUI();
	}
	
	public void RefreshUI()
	{
		// _curEquipCell is the cell highlighted on the previous refresh, so the effect plays on
		// the piece that was just refined. It is null until some refresh finds a matching cell.
		if( _equip.RefineLevel > _curLv && _curEquipCell != null )
		{
			_curEquipCell._effectHammer.Play();
		}
		_curLv = _equip.RefineLevel;
		
		PlayerInfo player = Game.getGame()._playerInfo;
		
		int j = 0;
		int minLevel = int.MaxValue;
		int totalCount = 0;
		// Pairs equipment types from Weapon to Horse, in enum order, with the row cell at the same
		// index, and stops when either runs out. Empty slots still get Init with null.
		for( WSEquipType i = WSEquipType.Weapon; j < _toolbarList.Count && i <= WSEquipType.Horse; i ++, j++ )
		{
			CEquipInfo info = player.GetEquip( (GeneralPosition)_equip._equipPosition, i );
			
			if( info == null )
			{
				_toolbarList[j].Init( info, 0, OnEquipSelect );
			}
			else
			{
				_toolbarList[j].Init( info, info.RefineLevel, OnEquipSelect );
				// If nothing is worn, minLevel stays int.MaxValue, but totalCount is then 0 and
				// the master lookup is skipped.
				if( info.RefineLevel < minLevel ) minLevel = info.RefineLevel;
				totalCount++;
			}
		}
		
		// The master tier is only looked up when at least four pieces are worn. For example,
		// refine levels 5, 7, 6 and 9 give minLevel 5, which is the key used.
		if( totalCount >= 4 )
		{
			int level = 0;
			WSEquipRefineMasterInfo refineMaster = Game.getGame()._wsEquipRefineMasterContainer.GetPrototype( minLevel );
			if( refineMaster != null )
			{
				level = refineMaster._level;
			}
			
			// The popup lists the tier heading, then one line per talent id of that tier.
			if( level > _curRefineLevel )
			{
				List<string> list = new List<string>();
				string str = string.Empty;
				str = Language.Get( "装备精炼大师{0}级达成", refineMaster._level.ToString() ); 
				list.Add( str );
				foreach( int id in refineMaster._talents )
				{
					str = PGTalentInfo.GetTalentIntro( id, 0 );
					list.Add( str );
				}
				UIAttributeUp.Play( list );
			}
			_curRefineLevel = level;
		}
		
		foreach( UIEquipCell evo in _toolbarList )
		{
			// The current piece's cell is scaled to 1.2 and remembered for the hammer effect;
			// every other cell is reset to scale 1.
			if( _equip._id == evo.GetEquipId() )
			{
				evo.gameObject.transform.localScale = Vector3.one * 1.2f;
				_curEquipCell = evo;
			}
			else
			{
				evo.gameObject.transform.localScale = Vector3.one;
			}
		}
		
		InitIntro();
		InitMaterial();
	}
	
	private void InitIntro()
	{
		//..精炼信息
		List<string> strList = new List<string>();
		string text = string.Empty;
		// The same base values feed both columns, so the after column is simply base plus
		// increment.
		GeneralValueFloat value = _equip.GetValue ();
		_labelPreLevel.text = Language.Get("精炼等级:{0}",_equip.RefineLevel.ToString());
		// Only stats above zero get a line, formatted to one decimal, so 12.345 shows as +12.3.
		if( value._force > 0f )
			text += Language.Get("武力") +  "+" + string.Format ("{0:F1}",value._force) + System.Environment.NewLine;
		if( value._intellect > 0f )
			text += Language.Get("智力") + "+" + string.Format ("{0:F1}", value._intellect) + System.Environment.NewLine;
		if( value._troops > 0f )
			text += Language.Get("兵力") + "+" + string.Format ("{0:F1}",value._troops) + System.Environment.NewLine;
		
		strList = _equip.GetCurTalentsIntro(false);
		foreach (string talent in strList) {
			text += talent + System.Environment.NewLine;
		}
		_labelPreValue.text = text.Trim();
		
		// At the refine cap the after column is blanked.
		if( _equip.IsRefineFinish() )
		{
			_labelAfterLevel.text = string.Empty;
			_labelAfterValue.text = string.Empty;
		}
		else
		{
			//..精炼后属性
			_labelAfterLevel.text = Language.Get ("精炼等级:{0}",(_equip.RefineLevel + 1).ToString());
			strList = _equip.GetNextTalentsIntro( false );
			text = string.Empty;
			
			// One increment is added to every nonzero stat. For example, force 12.0 with an
			// increment of 1.5 shows +13.5.
			float refineAdd = _equip.GetPerValueByRefine();
			
			if( value._force > 0f )
				text += Language.Get("武力") + "+" + string.Format ("{0:F1}", (value._force + refineAdd )) + System.Environment.NewLine;
			if( value._intellect > 0f )
				text += Language.Get("智力") + "+" + string.Format ("{0:F1}", (value._intellect + refineAdd )) + System.Environment.NewLine;
			if( value._troops > 0f )
				text += Language.Get("兵力") + "+" + string.Format ("{0:F1}", (value._troops + refineAdd )) + System.Environment.NewLine;
			
			foreach (string talent in strList) {
				text += talent + System.Environment.NewLine;
			}
			_labelAfterValue.text = text.Trim();
		}
	}
	
	private void InitMaterial()
	{
		// The icon comes from the configured refine item; if its prototype is missing, the sprite
		// keeps its previous name.
		WSItemShared baseInfo = Game.getGame()._wsItemSharedContainer.GetPrototype( Game.getGame()._config.refineImteId );
		if( baseInfo != null )
		{
			_spItem.spriteName = baseInfo._icon;
		}
		
		if( _equip.IsRefineFinish() )
		{
			// At the cap, only the one-refine button is greyed; the count and money labels keep
			// whatever text they had.
			NGUITools.SetGrey( _btnOne, true, true );
		}
		else
		{
			NGUITools.SetGrey( _btnOne, false, true );
			WSEquipRefineInfo wsRefineInfo = Game.getGame()._wsEquipRefineInfoContainer.GetPrototype( _equip.RefineLevel + 1 );
			// Without a cost entry for the next level the whole method returns, so the five-refine
			// button is not updated either.
			if( wsRefineInfo == null ) return;
			
			CItem item = Game.getGame()._playerInfo.GetCItemInfoByItemId( Game.getGame()._config.refineImteId );
			int myCount = 0;
			if( item != null )
				myCount = item._count;
			
			int itemNeed = wsRefineInfo.GetItemCost( _equip._baseEquipInfo._equipQuality );
			// NGUI colour markup shows have/need in green when enough and red when short, for
			// example 3/5 in red.
			if( myCount >= itemNeed )
			{
				_labelItemCount.text = "[00FF00]" + myCount + "/" + itemNeed + "[-]";
			}
			else
			{
				_labelItemCount.text = "[FF0000]" + myCount + "/" + itemNeed + "[-]";
			}
			
			int moneyNeed = wsRefineInfo.GetMoneyCost( _equip._baseEquipInfo._equipQuality );
			int currentMoney = Game.getGame()._playerInfo._cardSoul;
			if( currentMoney >= moneyNeed )
			{
				_labelMoney.text = "[00FF00]" + currentMoney + "/" + moneyNeed + "[-]";
			}
			else
			{
				_labelMoney.text = "[FF0000]" + currentMoney + "/" + moneyNeed + "[-]";
			}
		}
		
		// Five-refine is enabled only when at least five refine steps remain.
		if( _equip.GetRefineLeft() >= 5 )
		{
			NGUITools.SetGrey(_btnFive, false, true);
		}
		else
		{
			NGUITools.SetGrey(_btnFive, true, true);
		}
	}
		
	/// <summary>
	/// Row-cell handler. Green-quality equipment is refused with a dialog and the current piece is
	/// kept. Otherwise _curLv is reset before RefreshUI so no hammer plays, and only then is the
	/// select callback told.
	/// </summary>
	void OnEquipSelect( long id )
	{
		CEquipInfo info = Game.getGame()._playerInfo.GetEquip( id );
		if( info != null )
		{
			if( info._baseEquipInfo._equipQuality == QualityType.QUALITY_TYPE_GREEN )
			{
				WSMessageDlg.DoModal( Language.Get( "绿色装备无法精炼" ), true );
				return;
			}
			
			_equip = info;
			_curLv = info.RefineLevel;
			RefreshUI();
			
			if( _selectDel != null )
			{
				_selectDel( id );
			}
		}
	}
	
	public void ClickRefineFive()
	{
		Refine( 5 );
	}
	
	public void ClickRefineOne()
	{
		Refine( 1 );
	}
	
	void Refine(int count)
	{
		// Both checks ask the equipment for the cost of count refines, so five refines compare
		// against the combined cost. Currency is checked before stones, and a failure sends
		// nothing.
		if( Game.getGame()._playerInfo._cardSoul < _equip.GetRefineMoney( count ) )
		{
			WSMessageDlg.DoModal( Language.Get("金币不足"), true );
			return;
		}
		
		CItem item = Game.getGame()._playerInfo.GetCItemInfoByItemId( Game.getGame()._config.refineImteId );
		int myCount = 0;
		if( item != null )
			myCount = item._count;
		
		if( myCount < _equip.GetRefineStoneCount( count ) )
		{
			WSMessageDlg.DoModal( Language.Get("精炼石不足"), true );
			return;
		}
		
		Game.getGame().SendEquipRefine( _equip._id, count );
	}
}
