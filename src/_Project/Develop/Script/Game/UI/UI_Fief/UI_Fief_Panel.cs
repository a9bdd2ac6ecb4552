/*
 * Drives the fief screen, where the player manages their own fiefs and can search for and rob
 * another player's fief. Init wires the buttons, and UpdateView asks the server for all fiefs. The
 * FIEF_GET_ALL reply then runs InitMyFief, which fills the fief slots and hands each slot
 * callbacks for NPC battle, harvesting and sowing. A search goes through a locked two-second
 * animation before the request is sent. The FIEF_SEARCH reply then shows either an enemy fief,
 * switching _curState to ENEMY_FIEF, or the player's own fiefs again. All server replies arrive
 * through OnReceiveEvent, which is registered only while the component is enabled.
 */
using System;
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;
using System.IO;
using UnityEngine;

public class UI_Fief_Panel : UIBase {
	public GameObject _myFiefUI;
	/// <summary>
	/// Slots are filled in order from the server's fief list, up to whichever of the two counts is
	/// smaller; extra slots keep their previous state.
	/// </summary>
	public List<UI_Fief_Item> _myFiefList = new List<UI_Fief_Item> ();
	public UI_Fief_Item_Enemy _enemyFief;
	public UI_Fief_Search _searchUI;
	public GameObject _bottomUI;
	public GameObject _btnBack;
	public GameObject _btnSearch;
	public GameObject _btnRecord;
	public GameObject _btnRule;
	public GameObject _btnRedPacket;
	public UILabel _labelSearchCost;
	public UILabel _labelTitle;
	private RPGManage _rpgManage;
	/// <summary>
	/// Becomes ENEMY_FIEF only when a search reply returns an enemy; the back button and UpdateView
	/// return it to MY_FIEF.
	/// </summary>
	private UIFiefState _curState = UIFiefState.MY_FIEF;
	/// <summary>
	/// Assigned only in InitMyFief, after a successful FIEF_GET_ALL reply. Gain, search, robbing,
	/// the seed UI and UpdateView's enemy branch all read it and depend on that reply having
	/// arrived.
	/// </summary>
	private PGFiefInfo _fiefInfo;
	/// <summary>
	/// Set by Gain before the request goes out, so the FIEF_GAIN reply can read the fief's seed
	/// type and credit the right resource.
	/// </summary>
	private	PGFiefItem _curGainFief;
	/// <summary>
	/// Stops a second search click while a request is pending; the FIEF_SEARCH handler clears it on
	/// both success and error replies.
	/// </summary>
	private bool _searchLock;
	private UI_Fief_Seed _seedUI;

	private enum UIFiefState
	{
		MY_FIEF = 1,
		ENEMY_FIEF,
	}

	public void Init (int tag, OnDelegateWithInt closeDelegate, RPGManage del)
	{
		// Hides every sub-view first, so nothing shows until the server's fief data arrives.
		DisableAll ();
		WSUITools.GetOrAddUIButtonMessage (_btnBack, gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage (_btnRecord, gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage (_btnRule, gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage (_btnSearch, gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage (_btnRedPacket, gameObject, "OnRedPacket");
		// The rule button is hidden whenever the client config's _isAppleCheck flag is set.
		NGUITools.SetActive (_btnRule, !LCClientConfig.Instance._clientConfig._isAppleCheck);
		UpdateView (tag, closeDelegate, del);
		// Shows the red-packet button's update marker if the player info already flags new red
		// packets.
		if (Game.getGame()._playerInfo._fiefInfo._isNewRed) {
			Global.SetObjectUpdateState (_btnRedPacket.gameObject, true);
		}
	}

	/// <summary>
	/// Rebinds the manager and close delegate, hides the own-fief view and asks for all fiefs. The
	/// view reappears through InitMyFief when the reply comes back. If the panel is still in the
	/// enemy view (a rob was started from it), the rob result popup is shown and the state goes
	/// back to MY_FIEF.
	/// </summary>
	public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del)
	{
#region 面板数据初始化
		_rpgManage = del;
		InitBase (tag, closeDelegate);
		_myFiefUI.SetActive (false);
		Game.getGame ().SendAllFief ();

		if (_curState == UIFiefState.ENEMY_FIEF) {
			_enemyFief.gameObject.SetActive (false);
			ShowRobResult ();
			// After robbing a stone-seed fief, the stone item count is requested again so the
			// inventory reflects the loot.
			if (_fiefInfo._curRobInfo._seedInfo._type == WSSeedType.STONE) {
				Game.getGame().SendRequestCheckOneItem(Game.getGame()._config.stoneId);
			}
			
			_curState = UIFiefState.MY_FIEF;
			_labelTitle.text = Language.Get("掠夺封地");
		}
#endregion
	}

	/// <summary>
	/// The popup reads _curRobInfo from the player's fief info by itself, so the search reply must
	/// have stored it first.
	/// </summary>
	private void ShowRobResult()
	{
		// show resule
		GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Rob_Result", ".prefab", typeof(GameObject),false);
		GameObject result = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT_MAX, UIPageName.None);
		UI_Fief_Rob_Result script = result.GetComponent<UI_Fief_Rob_Result>();
		script.Init();
	}

	/// <summary>
	/// Runs on every successful FIEF_GET_ALL reply. It refreshes the cached fief info reference and
	/// the cost label, then binds each slot to its fief data.
	/// </summary>
	private void InitMyFief()
	{
		_myFiefUI.SetActive (true);
		_fiefInfo = Game.getGame ()._playerInfo._fiefInfo;
		_labelSearchCost.text = "(" + _fiefInfo._searchCost;
		for (int i = 0; i < _fiefInfo._fiefList.Count && i < _myFiefList.Count; i++) {
			_myFiefList[i].Init(_fiefInfo._fiefList[i], StartNpcBattle, Gain, ShowSeedSelectUI);
		}
		
		//ui guide
		PGGuideManage guideManage = Game.getGame ()._playerInfo._guideManage;
		// At step 3 of the fief guide, a non-forced hint points at the first fief slot.
		if (guideManage.CheckCurGuide (WSGuideType.FIEF, 3)) {
			UIGuideNoForceManage.Show(string.Empty, _myFiefList[0].transform.position, gameObject);
		}
	}

	private void DisableAll()
	{
		_myFiefUI.SetActive (false);
		_enemyFief.gameObject.SetActive (false);
		_searchUI.gameObject.SetActive (false);
	}

	/// <summary>
	/// Stores a fief-NPC BattleInfo on the global Game object and opens the battle formation page
	/// against that fief's guard list. The battle itself starts from the formation page.
	/// </summary>
	private void StartNpcBattle(int id)
	{
		BattleInfo _battleInfo = new BattleInfo ();
		_battleInfo._type = BattleType.PVE_FIEF_NPC;
		_battleInfo._fiefId = id;
		_battleInfo._isLeft = true;
		_battleInfo._battleSceneId = Game.getGame().GetRandomBattleSceneId();
		Game.getGame()._battleInfo = _battleInfo;
		PGFiefItem item = Game.getGame()._playerInfo._fiefInfo.GetFiefItemById(id);
		_rpgManage.OpenFormation(UIFormationType.Battle, item._guardList,null, null);
	}

	private void Gain(int id)
	{
		_curGainFief = _fiefInfo.GetFiefItemById (id);
		Game.getGame().SendGainFief (id);
	}

	/// <summary>
	/// Given to the enemy fief view as its attack callback. It uses the rob target saved by the
	/// search reply: that fief id and the owner's role id.
	/// </summary>
	private void StartRobBattle()
	{
		BattleInfo _battleInfo = new BattleInfo ();
		_battleInfo._type = BattleType.PVE_FIEF_ROB;
		_battleInfo._fiefId = _fiefInfo._curRobInfo._fiefId;
		_battleInfo._fiefTargetID = _fiefInfo._curRobInfo._roleId;
		_battleInfo._isLeft = true;
		_battleInfo._battleSceneId = Game.getGame().GetRandomBattleSceneId();
		Game.getGame()._battleInfo = _battleInfo;
		_rpgManage.OpenFormation(UIFormationType.Battle);
	}

	public override void Close ()
	{
		// Closing the panel ends the current fief guide step, if one is active, before the panel
		// is removed from the UI root.
		PGGuideManage guideManage = Game.getGame ()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide (WSGuideType.FIEF)) {
			guideManage.FinishCurGuide();
		}
		base.Close ();
		UIRootManage.DelChild(gameObject);
	}

	/// <summary>
	/// One handler serves four buttons and branches on which object sent the click.
	/// </summary>
	private void OnBtnClick(GameObject obj)
	{
		if (_btnBack == obj) {
			// Back is ignored while the search animation is showing, so the player cannot leave
			// mid-search.
			if (_searchUI.gameObject.activeInHierarchy) {
				return;
			}
			if (_curState == UIFiefState.MY_FIEF) {
				Close ();
			} else if (_curState == UIFiefState.ENEMY_FIEF) {
				// Back from an enemy view returns to the player's own fiefs and requests the fief
				// list again to redraw them.
				_enemyFief.gameObject.SetActive (false);
				_curState = UIFiefState.MY_FIEF;
				_labelTitle.text = Language.Get("我的封地");
				Game.getGame().SendAllFief ();
			}
		} else if (_btnRecord == obj) {
			GameObject recordUIObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Record", ".prefab", typeof(GameObject),false);
			GameObject recordUIObjInst = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, recordUIObj, null, UIRootManage.UIType.UI_TYPE_DEFAULT_MAX, UIPageName.None);
			UI_Fief_Record script = recordUIObjInst.GetComponent<UI_Fief_Record>();
			script.Init();
		} else if (_btnRule == obj) {
			Game.getGame().ShowRuleUI("rule_fief", null);
		} else if (_btnSearch == obj && !_searchLock) {
			// Compares card soul with the current search cost. For example, a cost of 50 with 30
			// card soul goes to the money-shortage handler, and the lock is not taken.
			if (Game.getGame()._playerInfo._cardSoul < _fiefInfo._searchCost) {
				_rpgManage.HandleMoneyShortage();
				return;
			}
			_searchLock = true;
			_myFiefUI.SetActive (false);
			_enemyFief.gameObject.SetActive (false);
			_bottomUI.SetActive (false);
			_searchUI.gameObject.SetActive (true);
			_searchUI.Init();
			// The request is delayed by two seconds so the search animation can play. The search
			// view is hidden again only when the FIEF_SEARCH reply arrives.
			Invoke("SendSearch", 2f);
		}
	}

	private void SendSearch()
	{
		Game.getGame().SendFiefSearch ();
	}

	private void ShowSeedSelectUI(int fiefId)
	{
		// show seed
		GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Seed", ".prefab", typeof(GameObject),false);
		GameObject seedUIObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
		// The reference is kept so CloseProvingStage can refresh this seed view after the proving
		// page closes.
		_seedUI = seedUIObj.GetComponent<UI_Fief_Seed>();
		_seedUI.Init(_fiefInfo.GetFiefItemById(fiefId), OpenProvingStage);
	}

	private void OpenProvingStage()
	{
		if (_rpgManage != null) {
			_rpgManage.OpenPage(UIPageName.ProvingAdd, -1, CloseProvingStage);
		}
	}

	/// <summary>
	/// Callback for when the proving page closes; it redraws the seed selection view if one was
	/// opened.
	/// </summary>
	private void CloseProvingStage(int i)
	{
		if (_seedUI != null) {
			_seedUI.InitUI(false);
		}
	}

	#region net event
	/// <summary>
	/// Handlers are registered only while enabled, so replies that arrive while the panel is
	/// inactive are not handled here.
	/// </summary>
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate (OnReceiveEvent);
	}
	
	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate (OnReceiveEvent);
	}
	
	/// <summary>
	/// Each case deserializes its protobuf response. A messageResponse.state of 0 means success;
	/// any other value shows the server's message in a modal dialog.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		CMD _cmd = (CMD)cmd;
		switch(_cmd)
		{
		case	CMD.FIEF_GET_ALL:
			#region
		{
			ShowCitysResponse response = Serializer.Deserialize<ShowCitysResponse> (Game.BytesToStream (data));
			if (response.messageResponse.state == 0) {
				InitMyFief ();
			} else {
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
		}
			#endregion
		break;
		case CMD.FIEF_GAIN:
			#region
		{
			CityGainResponse response = Serializer.Deserialize<CityGainResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.FIEF_GAIN, response, 1);
			if (response.messageResponse.state == 0) {
				PlayerInfo playerInfo = Game.getGame()._playerInfo;
				WSSeedInfo seedInfo = _curGainFief.SeedInfo;
				// The gain value and the seed's result name are joined into one argument, e.g. 120
				// and the result name become "120" followed by that name.
				WSMessageDlg.DoModal (Language.Get("成功收取{0}",response.gainValue + seedInfo._resultName), true);
				Game.getGame().SendAllFief();
				// The player's local totals are credited by seed type: stone seeds update an item
				// count, while card soul and diamond add to the currency fields. Other types
				// credit nothing locally.
				if (seedInfo._type == WSSeedType.STONE) {
					playerInfo.UpdatePlayerItem(seedInfo._gainItemId, response.gainValue);
				} else if (seedInfo._type == WSSeedType.CARD_SOUL){
					playerInfo._cardSoul += response.gainValue;
				} else if (seedInfo._type == WSSeedType.DIAMOND) {
					playerInfo._diamond += response.gainValue;
				}

				// show share panel
				GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Share_Panel", ".prefab", typeof(GameObject),false);
				// The share panel is attached to the fief panel's parent rather than to the panel
				// itself.
				GameObject objInst = UIRootManage.AddChild(gameObject.transform.parent.gameObject, obj);
				obj.GetComponent<UI_Fief_Share_Panel>().Init(response, _curGainFief);
			} else {
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
		}
			#endregion
		break;
		case CMD.FIEF_SOW_SEED:
			#region
		{
			CityPlantResponse response = Serializer.Deserialize<CityPlantResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.FIEF_SOW_SEED, response, 1);
			if (response.messageResponse.state == 0) {
				// Looked up before RemovePlayerItem below removes one seed from the inventory.
				CItem citem = Game.getGame()._playerInfo.GetCItemInfoByItemId(response.seedItemId);
				if (citem != null) {
					WSSeedInfo seedInfo = (WSSeedInfo)citem._baseItemInfo;
					// Only diamond seeds schedule a local notification, set seedInfo._time minutes
					// from now.
					if (seedInfo._type == WSSeedType.DIAMOND) {
						SDK.AddLocalNotification("LocalNotificationName_Daily", Language.Get("将军你封地的果子可以去收获啦"), DateTime.Now.AddMinutes((double)seedInfo._time));
					}
				}

				Game.getGame()._playerInfo.RemovePlayerItem(response.seedItemId, 1, false);
				Game.getGame().SendAllFief();
				Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Fief_Sow, 0);
			} else {
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
		}
			#endregion
		break;
		case CMD.FIEF_REMOVE_SEED:
			#region
		{
			CityClearResponse response = Serializer.Deserialize<CityClearResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.FIEF_REMOVE_SEED, response, 1);
			// A successful seed removal needs no local action here.
			if (response.messageResponse.state == 0) {
			} else {
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
		}
			#endregion
		break;
		case CMD.FIEF_SEARCH:
			#region
		{
			CitySearchResponse response = Serializer.Deserialize<CitySearchResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.FIEF_SEARCH, response, 1);
			if (response.messageResponse.state == 0) {
				// The reply carries the cost of the next search, which replaces the cached cost
				// and the label.
				_fiefInfo._searchCost = response.searchCost;
				_labelSearchCost.text = "(" + _fiefInfo._searchCost;
				// A null enemyCityInfo means no target was found, so the player's own fiefs are
				// shown again.
				if (response.enemyCityInfo != null) {
					FiefRobInfo robInfo = new FiefRobInfo();
					robInfo._roleType = (FiefRoleType)response.roleType;
					robInfo._roleId = response.cityOtherPlayerInfo.roleId;
					robInfo._name = response.cityOtherPlayerInfo.name;
					robInfo._fiefId = response.enemyCityInfo.cityId;
					// The seed prototype is saved with the rob info because the rob result popup
					// later reads its icon from it.
					robInfo._seedInfo = Game.getGame()._wsSeedInfoContainer.GetPrototypeByItemId(response.enemyCityInfo.seedItemId);
					_fiefInfo._curRobInfo = robInfo;
					// show enemy 
					_searchUI.gameObject.SetActive(false);
					_enemyFief.gameObject.SetActive(true);
					_enemyFief.Init(StartRobBattle, response.enemyCityInfo, response.cityOtherPlayerInfo, response.formationOfficerInfos);
					_curState = UIFiefState.ENEMY_FIEF;
					_labelTitle.text = Language.Get("掠夺封地");
				} else {
					WSMessageDlg.DoModal(Language.Get("没有搜索到玩家"), true);
					_searchUI.gameObject.SetActive(false);
					_myFiefUI.SetActive(true);
				}
				// The bottom bar, hidden when the search started, comes back on both the found and
				// not-found paths.
				_bottomUI.SetActive(true);
				Game.getGame().SendRequestPlayerMoney(true);
				Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Fief_Search, 0);
			} else {
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
				_searchUI.gameObject.SetActive(false);
				_myFiefUI.SetActive(true);
				_bottomUI.SetActive(true);
			}
			// Unlocked after every reply, success or error, so the player can search again.
			_searchLock = false;

		}
			#endregion
		break;
		case CMD.FIEF_PUSH_PACKET:
			#region
			{
				Global.SetObjectUpdateState(_btnRedPacket.gameObject, true);
			}
			#endregion
			break;
		case CMD.FIEF_SHARE:
			#region
		{
			CityShareResponse response = Serializer.Deserialize<CityShareResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.FIEF_SHARE, response, 1);
			if (response.messageResponse.state == 0) {
				WSMessageDlg.DoModal(Language.Get("红包分享成功!"), true);
			} else {
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
		}
			#endregion
		break;
		case CMD.FIEF_RED_PACKET_LIST:
			#region
			{
				CityRedPacketListResponse response = Serializer.Deserialize<CityRedPacketListResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.FIEF_RED_PACKET_LIST, response, 1);
				if (response.messageResponse.state == 0) {
					// An empty list shows a message and no panel is opened.
					if (response.redPacketList.Count == 0) {
						WSMessageDlg.DoModal(Language.Get("没有红包可以抢！"), true);
					} else {
						GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_RedPacketPanel", ".prefab", typeof(GameObject),false);
						GameObject objInst = UIRootManage.AddChild(gameObject.transform.parent.gameObject, obj);
						obj.GetComponent<UI_FIEF_RedPacket_Panel>().Init(response, _curGainFief, UpdateRedState);
					}
				} else {
					WSMessageDlg.DoModal(response.messageResponse.msg, true);
				}
			}
			#endregion
			break;
		}
	}

	/// <summary>
	/// Passed to the red-packet panel so it can clear the button's update marker.
	/// </summary>
	private void UpdateRedState()
	{
		Global.SetObjectUpdateState(_btnRedPacket, false);
	}

	private void OnRedPacket()
	{
		CityRedPacketListRequest request = new CityRedPacketListRequest ();
		MemoryStream stream = new MemoryStream ();
		Serializer.Serialize (stream, request);
		// Serialize leaves the stream at its end, so it is rewound before Send reads it.
		stream.Seek (0, SeekOrigin.Begin);
		Game.getGame ().Send (7011, stream);
	}
	#endregion
}
