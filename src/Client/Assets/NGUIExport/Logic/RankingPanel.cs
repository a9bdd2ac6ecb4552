/*
 * Shows four leaderboards (level, war, army, hero) and requests a player's details from them. Init
 * wires the buttons and table view, then simulates a tab click; ClickTag marks the tab, sets the
 * refresh notice and sends a request for that type. Replies arrive in OnReceiveEvent, which is
 * registered only while the panel is enabled. A successful reply stores its list in the shared
 * RankingManager, records the player's own rank, switches _curType and rebuilds the table. The
 * table builds lazy cells from the list for _curType, and clicking a cell sends a detail request
 * whose reply opens a detail view.
 */
using UnityEngine;
using ixteTro;
using System.IO;
using ProtoBuf;
using System;

public class RankingPanel : UIBase, OWTableViewDelegate {
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened panel.
	/// </summary>
	public static RankingPanel _instance = null;
	public GameObject _btnClose;
	public GameObject _btnLevel;
	public GameObject _btnWar;
	public GameObject _btnArmy;
	public GameObject _btnHero;
	public UILabel _myRank;
	public UILabel _updateInfo;		// 更新时间
	public OWTableView _tableView;
	public Vector2 _CellSize;
	
	/// <summary>
	/// Type of the tab last clicked. _curType is the type whose data is on screen and changes only
	/// when a reply succeeds, so the two differ while a request is pending or after it fails.
	/// </summary>
	private RankingType _requestType;
	private PlayerInfo _playerInfo;	
	public RankingManager _rankingManager;
	private RankingType _curType = RankingType.Level;	
	/// <summary>
	/// Currently selected tab; null until the first ClickTag, so the initial tab chosen in Init
	/// always sends a request.
	/// </summary>
	private GameObject _lastBtn = null;

	void Awake()
	{
		_instance = this;
	}
	
	/// <summary>
	/// _rankingManager must be set before ClickTag runs, because ClickTag sends a request at once
	/// and the reply writes into the manager.
	/// </summary>
	public void Init( int tag , OnDelegateWithInt closeDelegate, RankingType type = RankingType.Level)
	{
		_playerInfo = Game.getGame()._playerInfo;
		_rankingManager = _playerInfo._playerRanking;
		InitBase(tag,closeDelegate);
		
		WSUITools.GetOrAddUIButtonMessage(_btnClose, this.gameObject, "Close");
		WSUITools.GetOrAddUIButtonMessage(_btnLevel, this.gameObject, "ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnWar, this.gameObject, "ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnArmy, this.gameObject, "ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnHero, this.gameObject, "ClickTag");
		
		// The table must be initialized here, before any reply calls UpdateTable on it.
		_tableView.Init(this);	
		// 默认进第一次请求
		switch(type)
		{
		case RankingType.Level:
			ClickTag(_btnLevel);
			break;
		case RankingType.War:
			ClickTag(_btnWar);
			break;
		case RankingType.Army:
			ClickTag(_btnArmy);
			break;
		case RankingType.Hero:
			ClickTag(_btnHero);
			break;
		}
		
	}
	
	/// <summary>
	/// 点击顶部标签
	/// </summary>
	/// <param name="sender">Sender.</param>
	private void ClickTag(GameObject sender)
	{
		// Clicking the tab that is already selected neither re-selects it nor re-requests data.
		if(sender == _lastBtn)
			return;
		
		UIButtonSelect btnSel = sender.GetComponent<UIButtonSelect>();
		btnSel.Select = true;
		if(_lastBtn != null)
		{
			btnSel = _lastBtn.GetComponent<UIButtonSelect>();
			btnSel.Select = false;
		}
		_lastBtn = sender;
		
		if(sender == _btnLevel)
		{
			_requestType = RankingType.Level;
		}
		else if(sender == _btnWar)
		{
			_requestType = RankingType.War;
		}
		else if(sender == _btnArmy)
		{
			_requestType = RankingType.Army;
		}
		else if(sender == _btnHero)
		{
			_requestType = RankingType.Hero;
		}
		// The hero board gets a different refresh notice from the other three boards.
		if(_requestType != RankingType.Hero)
		{
			_updateInfo.text = Language.Get("每2小时刷新");
		}
		else
		{
			_updateInfo.text = Language.Get("每5分钟刷新");
		}
		RequsetRanking(_requestType);
	}
	
	/// <summary>
	/// 显示排名 0:代表没上榜
	/// </summary>
	/// <param name="rank">Rank.</param>
	private void ShowRank(int rank)
	{
		// A rank of 0 means not ranked. On the army board it further checks the society id: any id
		// above 0 counts as a member who is not ranked, otherwise it says no society was joined.
		if(rank == 0)
		{
			if(_curType != RankingType.Army)
			{
				_myRank.text = Language.Get("我的排名:{0}",Language.Get("未上榜"));
			}
			else
			{
				if(Game.getGame()._playerInfo._societyInfo._baseInfo._id > 0)
					_myRank.text = Language.Get("我的军团排名:{0}",Language.Get("未上榜"));
				else
					_myRank.text = Language.Get("你未加入军团");
			}			
		}
		else
		{	
			if(_curType != RankingType.Army)
			{
				_myRank.text = Language.Get("我的排名:{0}",rank.ToString());
			}
			else
			{
				_myRank.text = Language.Get("我的军团排名:{0}",rank.ToString());
			}
		}		
	}
	
	#region tableview
	
	/// <summary>
	/// Returns a cell only for indices inside the list of _curType and null past its end. For
	/// example, with 50 entries, index 49 gets a cell and index 50 gets null.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable (OWTableView table, int index)
	{
		switch(_curType)
		{
		case RankingType.Level:
			if(index < _rankingManager._rankingLevelInfoList.Count)
			{
				return EmptyCellInstance(table, index, _CellSize);
			}
			break;
		case RankingType.War:
			if(index < _rankingManager._rankingWarInfoList.Count)
			{
				return EmptyCellInstance(table, index, _CellSize);
			}
			break;
		case RankingType.Army:
			if(index < _rankingManager._rankingArmyInfoList.Count)
			{
				return EmptyCellInstance(table, index, _CellSize);
			}
			break;
		case RankingType.Hero:
			if(index < _rankingManager._rankingHeroInfoList.Count)
			{
				return EmptyCellInstance(table, index, _CellSize);
			}
			break;
		}
		return null;
	}
	
	/// <summary>
	/// The empty cell defers building its content; InstancePrefabCell is passed in as the callback
	/// that fills it for this index.
	/// </summary>
	private OWTableViewCell EmptyCellInstance(OWTableView table, int index, Vector2 size)
	{
		EmptyCell cell = WSTools.InstanceEmptyCell(table, index, size);
		cell.Init(InstancePrefabCell, _tableView, index);
		return cell;
	}
	
	/// <summary>
	/// The army board uses its own society-cell prefab and component, while the other three share
	/// RankingCell and pass the type. Indexing assumes the list for _curType has not changed since
	/// the cell was counted.
	/// </summary>
	private void InstancePrefabCell(GameObject parent, int index)
	{
		switch(_curType)
		{
		case RankingType.Level:
			GameObject go = _tableView.GetPrefab("/package_UI/Ranking/UI_Ranking_Cell", parent);
			RankingCell cell = go.GetComponent<RankingCell>();
			cell.Init(_curType, _rankingManager._rankingLevelInfoList[index], CheckRanking);
			break;
		case RankingType.War:
			go = _tableView.GetPrefab("/package_UI/Ranking/UI_Ranking_Cell", parent);
			RankingCell cellWar = go.GetComponent<RankingCell>();
			cellWar.Init(_curType, _rankingManager._rankingWarInfoList[index], CheckRanking);
			break;
		case RankingType.Army:
			go = _tableView.GetPrefab("/package_UI/Ranking/UI_Ranking_Society_Cell", parent);
			UIRankingSocietyCell cellArmy = go.GetComponent<UIRankingSocietyCell>();
			cellArmy.Init(_rankingManager._rankingArmyInfoList[index], CheckRanking);
			break;
		case RankingType.Hero:
			go = _tableView.GetPrefab("/package_UI/Ranking/UI_Ranking_Cell", parent);
			RankingCell cellHero = go.GetComponent<RankingCell>();
			cellHero.Init(_curType, _rankingManager._rankingHeroInfoList[index], CheckRanking);
			break;
		}
	}
	
	/// <summary>
	/// 查看详情
	/// </summary>
	/// <param name="ranking">Ranking.</param>
	private void CheckRanking(int ranking)
	{
		// Army cells also report their ranking on click, but no detail request is sent for them.
		if(_curType == RankingType.Army)
			return;
		
		Stream stream = new MemoryStream();		
		ixteTro.RankingCheckRequest msg = new ixteTro.RankingCheckRequest();
		msg.ranking = ranking;
		msg.rankingType = this._curType;
		ProtoBuf.Serializer.Serialize(stream, msg);
		// Rewinds the stream after serializing so that Send reads the message from its start.
		stream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send(25105, stream, true);		
	}
	
	private void RequsetRanking(ixteTro.RankingType type)
	{
		// Every board request is a type-specific message sent with no fields set, each under its
		// own command number.
		Stream stream = new MemoryStream();
		switch(type)
		{
		case RankingType.Level:
			ixteTro.RankingLevelRequest msg_level = new ixteTro.RankingLevelRequest();			
			ProtoBuf.Serializer.Serialize(stream, msg_level);
			stream.Seek(0, SeekOrigin.Begin);			
			Game.getGame().Send(25101, stream, true);	
			break;
		case RankingType.War:
			ixteTro.RankingWarRequest msg_war = new ixteTro.RankingWarRequest();			
			ProtoBuf.Serializer.Serialize(stream, msg_war);
			stream.Seek(0, SeekOrigin.Begin);			
			Game.getGame().Send(25102, stream, true);	
			break;
		case RankingType.Army:
			ixteTro.RankingArmyRequest msg_army = new ixteTro.RankingArmyRequest();			
			ProtoBuf.Serializer.Serialize(stream, msg_army);
			stream.Seek(0, SeekOrigin.Begin);			
			Game.getGame().Send(25103, stream, true);	
			break;
		case RankingType.Hero:	
			ixteTro.RankingHeroRequest msg_hero = new ixteTro.RankingHeroRequest();			
			ProtoBuf.Serializer.Serialize(stream, msg_hero);
			stream.Seek(0, SeekOrigin.Begin);			
			Game.getGame().Send(25104, stream, true);	
			break;
		default:break;
		}
	}
	
	#endregion
	
	private void Close()
	{
		// Runs the base close first, then removes the panel's object from the UI root.
		base.Close();
		UIRootManage.DelChild(this.gameObject);
	}
	
	public void OnEnable()
	{
		// Registering in OnEnable and removing in OnDisable means replies that arrive while the
		// panel is disabled are not handled here.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}	
	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	/// <summary>
	/// 接收数据
	/// </summary>
	/// <param name="cmd">Cmd.</param>
	/// <param name="data">Data.</param>
	private void OnReceiveEvent(int cmd, byte[] data)
	{
		// Commands other than the five ranking ones are ignored.
		switch((CMD)cmd)
		{
		case CMD.RANKING_LEVEL:		// 等级
			ixteTro.RankingLevelResponse rankingLevel = ProtoBuf.Serializer.Deserialize<ixteTro.RankingLevelResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.RANKING_LEVEL, rankingLevel, 1);
			if(rankingLevel.messageResponse.state == 0)
			{
				// _curType changes only on success, so a failed request leaves the previous board
				// displayed.
				_curType = RankingType.Level;	
				this._rankingManager._rankingLevelInfoList = rankingLevel.RankingLeverList;
				// 自己数据
				RankingInfo own = this._rankingManager._rankingLevelInfoList.Find(x=> x.roleID == Game.getGame()._roleID);
				int ranking = 0;
				if(own != null)
				{
					ranking = own.ranking;
				}
				// 保存
				if(this._rankingManager._myRank.ContainsKey(RankingType.Level))
				{
					this._rankingManager._myRank[RankingType.Level] = ranking;
				}
				else
				{
					this._rankingManager._myRank.Add(RankingType.Level, ranking);
				}
				ShowRank(ranking);
				// Rebuilds the table after _curType and the list are replaced, so
				// ConfigCellAtTable counts and fills from the new data.
				_tableView.UpdateTable();
				_tableView.Reset(false);
			}
			else
			{
				// On a non-zero state, the server's message is shown in a modal and nothing is
				// stored.
				WSMessageDlg.DoModal(rankingLevel.messageResponse.msg, true);
			}
			break;
		case CMD.RANKING_WAR:		// 战力
			ixteTro.RankingWarResponse rankingWar = ProtoBuf.Serializer.Deserialize<ixteTro.RankingWarResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.RANKING_WAR, rankingWar, 1);
			if(rankingWar.messageResponse.state == 0)
			{
				_curType = RankingType.War;	
				this._rankingManager._rankingWarInfoList = rankingWar.RankingWarList;
				// 自己数据
				RankingInfo own = this._rankingManager._rankingWarInfoList.Find(x=> x.roleID == Game.getGame()._roleID);
				int ranking = 0;
				if(own != null)
				{
					ranking = own.ranking;
				}
				// 保存
				if(this._rankingManager._myRank.ContainsKey(RankingType.War))
				{
					this._rankingManager._myRank[RankingType.War] = ranking;
				}
				else
				{
					this._rankingManager._myRank.Add(RankingType.War, ranking);
				}
				ShowRank(ranking);
				_tableView.UpdateTable();
				_tableView.Reset(false);
			}
			else
			{
				WSMessageDlg.DoModal(rankingWar.messageResponse.msg, true);
			}
			break;
		case CMD.RANKING_ARMY:		// 军团
			ixteTro.RankingArmyResponse rankingArmy = ProtoBuf.Serializer.Deserialize<ixteTro.RankingArmyResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.RANKING_ARMY, rankingArmy, 1);
			if(rankingArmy.messageResponse.state == 0)
			{
				_curType = RankingType.Army;	
				this._rankingManager._rankingArmyInfoList = rankingArmy.RankingArmyList;
				// The army rank comes from the reply's myArmyRank field rather than from searching
				// the list.
				if(this._rankingManager._myRank.ContainsKey(RankingType.Army))
				{
					this._rankingManager._myRank[RankingType.Army] = rankingArmy.myArmyRank;
				}
				else
				{
					this._rankingManager._myRank.Add(RankingType.Army, rankingArmy.myArmyRank);
				}				
				ShowRank(rankingArmy.myArmyRank);
				_tableView.UpdateTable();
				_tableView.Reset(false);
			}
			else
			{
				WSMessageDlg.DoModal(rankingArmy.messageResponse.msg, true);
			}
			break;
		case CMD.RANKING_HERO:		// 英雄
			ixteTro.RankingHeroResponse rankingHero = ProtoBuf.Serializer.Deserialize<ixteTro.RankingHeroResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.RANKING_HERO, rankingHero, 1);
			if(rankingHero.messageResponse.state == 0)
			{
				_curType = RankingType.Hero;	
				this._rankingManager._rankingHeroInfoList = rankingHero.RankingHeroList;
				// 自己数据
				RankingInfo own = this._rankingManager._rankingHeroInfoList.Find(x=> x.roleID == Game.getGame()._roleID);
				int ranking = 0;
				if(own != null)
				{
					ranking = own.ranking;
				}
				// 保存
				if(this._rankingManager._myRank.ContainsKey(RankingType.Hero))
				{
					this._rankingManager._myRank[RankingType.Hero] = ranking;
				}
				else
				{
					this._rankingManager._myRank.Add(RankingType.Hero, ranking);
				}
				ShowRank(ranking);
				_tableView.UpdateTable();
				_tableView.Reset(false);
			}
			else
			{
				WSMessageDlg.DoModal(rankingHero.messageResponse.msg, true);
			}
			break;
		case CMD.RANKING_CHECK:		// 玩家详细信息
			ixteTro.RankingCheckResponse checkRankingInfo = ProtoBuf.Serializer.Deserialize<ixteTro.RankingCheckResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.RANKING_CHECK, checkRankingInfo, 1);
			if(checkRankingInfo.messageResponse.state == 0)
			{
				this.CheckDetail(checkRankingInfo.playerDetailInfo);
			}
			else
			{
				WSMessageDlg.DoModal(checkRankingInfo.messageResponse.msg, true);
			}			
			break;
		}
	}
	
	private void CheckDetail(ArenaRankPlayerInfo arenaRankPlayerInfo)
	{
		// Loads the detail prefab, adds it under the center anchor and hands it the player info
		// from the reply.
		GameObject UI_Normal_Pk_Rank_Detail_prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PVP/UI_Normal_Pk_Rank_Detail",".prefab",typeof(GameObject), false);
		UI_Normal_Pk_Rank_Detail compent = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, UI_Normal_Pk_Rank_Detail_prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None).GetComponent<UI_Normal_Pk_Rank_Detail>();
		compent.Init(arenaRankPlayerInfo);
	}
}
