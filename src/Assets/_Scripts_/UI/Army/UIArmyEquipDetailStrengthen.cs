/*
 * Drives the strengthen panel for one piece of equipment. It shows its exp bar and label, a row of
 * the pieces worn at the same general position, and a table of exp books followed by idle
 * equipment. Each table cell is given this panel; the public upgrade methods check the equipment
 * and player level caps before sending a request. Fast upgrade simulates level gains locally,
 * using one book per progress-bar animation. It chains FastUp through the bar's completion
 * callback until books run out, the player cap is passed, or StopFastUp sends a single request for
 * every book spent. InitBase must run before Init, since it initialises the table and reads both
 * level caps.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UIArmyEquipDetailStrengthen : MonoBehaviour, OWTableViewDelegate {
	
	public FProgress _progressbarExp;
	public UILabel _labelExp;
	public UILabel _labelItemCount;
	public OWTableView _tableView;
	public GameObject _emptyTipObj;
	
	public List<UIEquipCell> _toolbarList = new List<UIEquipCell>();
	
	/// <summary>
	/// Reset on Init and on switching pieces, so only a rise on the same piece plays the hammer.
	/// </summary>
	private int _currentLevel; // 如果强化等级变化,则播动画.
	/// <summary>
	/// Starts at 9999 so the first computed tier never triggers the popup; later it holds the last
	/// tier.
	/// </summary>
	private int _curStrengthLevel = 9999;
	
	private CEquipInfo _equip;
	/// <summary>
	/// _maxLevel is the table's top level. _levelLimit is the player's current cap, read only in
	/// InitBase.
	/// </summary>
	private int _maxLevel;
	private int _levelLimit;
	
	private UIEquipCell _currentEquipCell;
	
	private OnDelegateWithNoArgs _closeDel;
	private OnDelegateWithLong _selectDel;
	private OnDelegateWithNoArgs _guideDel;
	
	/// <summary>
	/// Recomputed on each table refresh and handed to every table cell.
	/// </summary>
	private int _totalExpToLimitLevel;
	private int _rightExpToLimitLevel;
	
	/// <summary>
	/// Fast-upgrade state: the book item id, books used so far, books still held, and the cell
	/// label that shows the remaining count.
	/// </summary>
	private int _expBookItemId;
	private int _itemSpend;
	private int _itemLeft;
	private UILabel _itemCellLabel;
	
	private List<CItem> _expBookList = new List<CItem>();
	private List<CEquipInfo> _equipList = new List<CEquipInfo>();
	
	/// <summary>
	/// _fastLv and _fastExp are the simulated level and exp during fast upgrade, kept apart from
	/// _equip. _fastUping stays true until StopFastUp.
	/// </summary>
	private int _fastLv;
	private int _fastExp;
	private bool _fastUping;
	
	public void InitBase(OnDelegateWithLong selectDel)
	{
		_tableView.Init( this );
		_selectDel = selectDel;
		
		_maxLevel = Game.getGame()._wsEquipUpgradeInfoContainer._maxLevel;
		_levelLimit = Game.getGame()._playerInfo._curLevelInfo._equipLevelMax;
		
		_labelItemCount.text = string.Empty;
	}
	
	public void Init( CEquipInfo equip )
	{
		_equip = equip;
		_currentLevel = equip._level;
		RefreshUI( false );
		RefreshTableView();
	}
	
	public void RefreshUI( bool animated = false )
	{
		// total is the exp needed to finish the current level; when it is zero the bar is shown
		// full instead of dividing by zero.
		int total = _equip.GetTotalExp( _equip._level );
		_labelExp.text = _equip._curExp.ToString() + "/" + total;
		float progress = 1f;
		if( total > 0 )
		{
			progress = _equip._curExp * 1f / total;
		}
		_progressbarExp.SetValue( progress, 0.1f, animated, null );
		
		if( _equip._level > _currentLevel && _currentEquipCell != null )
		{
			_currentEquipCell._effectHammer.Play();
		}
		_currentLevel = _equip._level;
		
		PlayerInfo player = Game.getGame()._playerInfo;
		
		int j = 0;
		int minLevel = int.MaxValue;
		int totalCount = 0;
		// Pairs types from Weapon to Horse with row cells by index and tracks the lowest worn
		// level for the master lookup.
		for( WSEquipType i = WSEquipType.Weapon; j < _toolbarList.Count && i <= WSEquipType.Horse; i ++, j++ )
		{
			CEquipInfo info = player.GetEquip( (GeneralPosition)_equip._equipPosition, i );
			
			if( info == null )
			{
				_toolbarList[j].Init( info, 0, OnEquipSelect );
			}
			else
			{
				_toolbarList[j].Init( info, info._level, OnEquipSelect );
				if( info._level < minLevel ) minLevel = info._level;
				totalCount++;
			}
		}
		
		// With four or more pieces worn, a rise in master tier pops a heading plus one line for
		// each bonus above zero.
		if( totalCount >= 4 )
		{
			int level = 0;
			WSEquipStrengthenMasterInfo strengthenMaster = Game.getGame()._wsEquipStrengthenMasterContainer.GetPrototype( minLevel );
			if( strengthenMaster != null )
			{
				level = strengthenMaster._level;
			}

			if( level > _curStrengthLevel )
			{
				List<string> list = new List<string>();
				string str = string.Empty;
				str = Language.Get( "装备强化大师{0}级达成", strengthenMaster._level.ToString() ); 
				list.Add( str );
				if( strengthenMaster._addForce > 0 )
				{
					str = Language.Get( "武力＋{0}", strengthenMaster._addForce.ToString() );
					list.Add( str );
				}
				if( strengthenMaster._addIntellect > 0 )
				{
					str = Language.Get( "智力＋{0}", strengthenMaster._addIntellect.ToString() );
					list.Add( str );
				}
				if( strengthenMaster._addTroops > 0 )
				{
					str = Language.Get( "兵力＋{0}", strengthenMaster._addTroops.ToString() );
					list.Add( str );
				}
				if( strengthenMaster._addMorale > 0 )
				{
					str = Language.Get( "初始士气＋{0}", strengthenMaster._addMorale.ToString() );
					list.Add( str );
				}
				UIAttributeUp.Play( list );
			}
			_curStrengthLevel = level;
		}
		
		foreach( UIEquipCell evo in _toolbarList )
		{
			if( _equip._id == evo.GetEquipId() )
			{
				evo.gameObject.transform.localScale = Vector3.one * 1.2f;
				_currentEquipCell = evo;
			}
			else
			{
				evo.gameObject.transform.localScale = Vector3.one;
			}
		}
		
		// Init also calls RefreshTableView after this, so the table is rebuilt twice there.
		RefreshTableView();
	}
	
	public void RefreshTableView()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		
		// 0级时, curLevelEquip算出来为1级所需经验, 所以经验要-1.
		_totalExpToLimitLevel = _equip.GetNeedExpToLevel( player._curLevelInfo._equipLevelMax + 1 ) - 1;
		_rightExpToLimitLevel = _equip.GetNeedExpToLevel( player._curLevelInfo._equipLevelMax );
		
		_expBookList = player.GetExpBookList();
		
		_equipList = player.GetOrderIdleEquipList();
		// The empty tip shows only when there are neither books nor idle equipment.
		if( _expBookList.Count == 0 && _equipList.Count == 0 )
		{
			_emptyTipObj.SetActive( true );
		}
		else
		{
			_emptyTipObj.SetActive( false );
		}
		
		_tableView.UpdateTable();
	}
	
	public void SetGuideUI( OnDelegateWithNoArgs guideDel )
	{
		_guideDel = guideDel;
		
		PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
		if( guide.CheckCurGuide( WSGuideType.EQUIP_UPGRADE ) )
		{
			// Points the guide at the first table cell, so the table must already have built at
			// least one cell.
			UIGuideNewManage.Show( string.Empty, _tableView._cellList[0].gameObject, null, true );
		}
	}
	
	// 换装备回调.
	void OnEquipSelect( long id )
	{
		CEquipInfo info = Game.getGame()._playerInfo.GetEquip( id );
		if( info != null )
		{
			_equip = info;
			_currentLevel = info._level;
			RefreshUI( false );
			
			if( _selectDel != null )
			{
				_selectDel( id );
			}
		}
	}
	
	public OWTableViewCell ConfigCellAtTable( OWTableView table, int index )
	{
		// Books take the first indices and equipment follows. With 3 books and 2 pieces, rows 0–2
		// are books, row 3 maps to _equipList[0] and row 4 to _equipList[1]; higher rows get null.
		if( index < _expBookList.Count )
		{
			GameObject cellGO = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Equip_Upgrade_Cell", ".prefab", typeof(GameObject), false);
			GameObject cellObj = UIRootManage.AddChild( _tableView._uiTable.gameObject, cellGO, null, UIRootManage.UIType.UI_TYPE_DEFAULT );
			UIEquipUpgradeCell cell = cellObj.GetComponent<UIEquipUpgradeCell>();
			
			CItem info = _expBookList[index];
			
			cell.Init( info, index, this, _totalExpToLimitLevel );
			
			return cell;
		}
		else if( index - _expBookList.Count < _equipList.Count )
		{
			GameObject cellGO = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Equip_Upgrade_Cell", ".prefab", typeof(GameObject), false);
			GameObject cellObj = UIRootManage.AddChild( _tableView._uiTable.gameObject, cellGO, null, UIRootManage.UIType.UI_TYPE_DEFAULT );
			
			UIEquipUpgradeCell cell = cellObj.GetComponent<UIEquipUpgradeCell>();
			
			cell.Init( _equipList[index-_expBookList.Count], this, _totalExpToLimitLevel );
			
			return cell;
		}
		else
		{
			return null;
		}
	}
	
	public void UpgradeByEquip( long id )
	{
		PGGuideManage gm = Game.getGame()._playerInfo._guideManage;
		// The guide callback runs before the cap checks, so it fires even when the upgrade is
		// refused; SetGuideUI must have set it.
		if (gm.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		{
			_guideDel();
		}
		
		if( _equip._level >= _maxLevel )
		{
			WSMessageDlg.DoModal( Language.Get("当前已经是最高等级了"), true );
			return;
		}
		
		// At the player cap, equipment can still take exp until one point or less is left before
		// the next level.
		if( _equip._level == _levelLimit && _equip.GetNeedExpNextLevel() <= 1 )
		{
			WSMessageDlg.DoModal( Language.Get("已到达等级上限，主公升级后将开放更高等级"), true );
			return;
		}
		// Recording the level before sending lets the hammer play when a later refresh sees the
		// level rise.
		_currentLevel = _equip._level;
		Game.getGame().SendEquipUpgradeByEquip( _equip._id, id );
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstStrengthEquip);
	}
	
	public void UpgradeByBook( int itemId, int count )
	{
		PGGuideManage gm = Game.getGame()._playerInfo._guideManage;
		if (gm.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		{
			_guideDel();
		}
		
		if( _equip._level >= _maxLevel )
		{
			WSMessageDlg.DoModal( Language.Get("当前已经是最高等级了"), true );
			return;
		}
		
		if( _equip._level == _levelLimit && _equip.GetNeedExpNextLevel() <= 1 )
		{
			WSMessageDlg.DoModal( Language.Get("已到达等级上限，主公升级后将开放更高等级"), true );
			return;
		}
		
		_currentLevel = _equip._level;
		Game.getGame().SendEquipUpgradeByBook( _equip._id, itemId, count );
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstStrengthEquip);
	}
	
	public void FastUpgradeByBook( int ebookItemId, UILabel label )
	{
		PGGuideManage gm = Game.getGame()._playerInfo._guideManage;
		if (gm.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		{
			_guideDel();
		}
		
		// Fast upgrade checks _currentLevel and refuses at the player cap itself, unlike the
		// single-use path.
		if( _currentLevel >= _maxLevel )
		{
			WSMessageDlg.DoModal( Language.Get("当前已经是最高等级了"), true );
			return;
		}
		
		if( _currentLevel >= _levelLimit )
		{
			WSMessageDlg.DoModal( Language.Get("君主等级不够!"), true );
			return;
		}
		
		_expBookItemId = ebookItemId;
		_itemCellLabel = label;
		
		_itemSpend = 0;
		_itemLeft = 0;
		// The held count comes from the list loaded at the last table refresh. If no books are
		// held, _itemLeft stays 0 and FastUp stops with a dialog.
		foreach( CItem item in _expBookList )
		{
			if( item._itemId == _expBookItemId )
			{
				_itemLeft = item._count;
			}
		}
		
		_fastLv = _equip._level;
		_fastExp = _equip._curExp;
		
		_fastUping = true;
		FastUp();
	}
	
	/// <summary>
	/// Applies one book per call to the simulated level and exp.
	/// </summary>
	void FastUp()
	{
		if( !_fastUping )
		{
			return;
		}
		
		if( _itemLeft < 1 )
		{
			WSMessageDlg.DoModal( Language.Get("道具使用完了"), true );
			StopFastUp();
			return;
		}

		CItem item = null;
		foreach( CItem citem in _expBookList )
		{
			if( citem._itemId == _expBookItemId )
			{
				item = citem;
			}
		}
		
		// Takes the last matching entry and reads its base info as an exp book.
		WSEquipExpBookInfo book = (WSEquipExpBookInfo)item._baseItemInfo;
		int exp = book._exp;
		int total = _equip.GetTotalExp( _fastLv );
		int more = total - _fastExp;
		// Leftover exp carries on through as many levels as it covers. For example, at 80/100 a
		// 150-exp book finishes that level with 130 left; if the next level needs 100, the piece
		// rises again and ends with 30.
		if( exp >= more )
		{
			exp -= more;
			_fastLv++;
			_fastExp = 0;
			
			while( _fastLv <= _levelLimit )
			{
				total = _equip.GetTotalExp( _fastLv );
				if( exp >= total )
				{
					exp -= total;
					_fastLv++;
				}
				else
				{
					break;
				}
			}
			_fastExp = exp;
			
			// Returns before the spend counters and labels are updated.
			if( _fastLv > _levelLimit )
			{
				StopFastUp();
				return;
			}
		}
		else
		{
			_fastExp += exp;
		}
		
		_itemSpend++;
		_itemLeft--;
		_itemCellLabel.text = string.Empty + _itemLeft;
		_labelItemCount.text = "x" + _itemSpend;
		_currentEquipCell._labelLevel.text = string.Empty + _fastLv;
		_labelExp.text = _fastExp + "/" + total;
		
		_currentEquipCell._effect.Play();
		Game.PlayUpgradeSound( "package_Sound_normal/common_equip_lvlup" );
		// The delay grows with books used: 0.11s after the first book, 0.15s after 50, 0.2s after
		// 100.
		float timer = 0.1f * ( 1f + _itemSpend / 100f );
		// Passing FastUp as the bar's completion callback is what makes the loop continue.
		_progressbarExp.SetValue( _fastExp * 1f / total, timer, true, FastUp );
	}
	
	public void StopFastUp()
	{
		// Clearing the flag makes any pending FastUp callback return at once.
		_fastUping = false;
		_labelItemCount.text = string.Empty;
		
		CItem item = null;
		foreach( CItem citem in _expBookList )
		{
			if( citem._itemId == _expBookItemId )
			{
				item = citem;
			}
		}
		
		if( _itemSpend > 0 && item != null )
		{
			// Sends one request for every book used; _itemSpend is then reset, so a second stop
			// sends nothing.
			Game.getGame().SendEquipUpgradeByBook( _equip._id, item._itemId, _itemSpend );
		}
		_itemSpend = 0;
	}
}
