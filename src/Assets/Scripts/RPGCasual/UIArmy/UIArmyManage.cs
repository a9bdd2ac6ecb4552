/*
 * Runs the army screen, keeping one current general (_curGeneral and its _position) that the head
 * list, content panel and dynamic panel all display. The first Init opens normal mode and picks a
 * general waiting for promotion or the first deployed one. The second Init opens card view, which
 * cycles a given list with left and right arrows. Quality and star upgrades open child windows
 * that hide the card model camera through a shared counter and reopen it when they close. Upgrade
 * requests go out as protobuf messages, and replies arrive through a receive delegate held only
 * while the object is enabled, then update player data and refresh the panels.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArmyManage : UIBase 
{
	public UIArmyDynamicManage	 	_dynamicUI;
	public UIArmyHeadManage 		_headUI;
	public UIArmyContentManage		_contentUI;
	public GameObject				_btnBack;
	/// <summary>
	/// Position of _curGeneral inside _glist in card-view mode, wrapped around at both ends by
	/// ClickLeft and ClickRight.
	/// </summary>
	int								_browseIndex;
	
	public GameObject				_mainView;
	public GameObject				_btnLeft;
	public GameObject				_btnRight;
	
	UIUpQuality						_upQuality;
	UIGeneralsUpgradeStar			_upStar;
	/// <summary>
	/// Chooses what Back does and is passed into every _contentUI.Init call.
	/// </summary>
	UIArmyState						_state;
	UIArmySelect					_selectUI;
	GeneralInfo						_curGeneral;
	GeneralPosition					_curPosition;
	/// <summary>
	/// General that was current before ShowAccompanyGeneral switched away, restored by Back.
	/// </summary>
	GeneralInfo						_lastGeneral;
	List<GeneralInfo>				_glist 		= new List<GeneralInfo>();
	/// <summary>
	/// Optional callback from the card-view Init, run in Close before base.Close.
	/// </summary>
	OnDelegateWithNoArgs			_delegate;
	RPGManage 						_rpgManage	= null;
	
	/// <summary>
	/// Number of open child windows that asked to hide the card model; the camera is re-enabled
	/// only once this drops to zero or below.
	/// </summary>
	int _amount = 0;
	
	public void Init(RPGManage rpgManage, int state)
	{
		_state = UIArmyState.NORMAL;
		_rpgManage = rpgManage;
		// Each panel gets its manager reference before InitUI initializes it.
		_headUI.SetArmyManage(this);
		_contentUI.SetArmyManage(this);
		_dynamicUI.SetArmyManage(this);
		UIArmyDynamicState enumState = (UIArmyDynamicState)state;
		InitUI(enumState);
		
		//从中将指引过来显示详情页
		if(enumState == UIArmyDynamicState.EQUIP)
		{
			// InitUI has already shown the EQUIP state and updated the content buttons for it, and
			// only after that is the dynamic panel switched to IMAGE.
			_dynamicUI.Show(UIArmyDynamicState.IMAGE,_curGeneral);
		}
		//引导
		SetGuideUI();
		
		WSUITools.GetOrAddUIButtonMessage(_btnBack, gameObject, "Back");
		// Normal mode browses through the head list, so the arrows stay hidden and get no click
		// handlers here.
		_btnLeft.SetActive(false);
		_btnRight.SetActive(false);
	}
	
	/// <summary>
	/// Passes the new RPGManage on to whichever upgrade windows have been opened, skipping any that
	/// never were.
	/// </summary>
	public void UpdateUI(RPGManage rpgManage)
	{
		_rpgManage = rpgManage;
		if(_upQuality != null)
		{
			_upQuality.UpdateUpQuality(_rpgManage);
		}
		if(_upStar != null)
		{
			_upStar.UpdateView(_rpgManage);
		}
	}
	
	/// <summary>
	/// Checks the current guide step in order, and the first match places a forced pointer: head
	/// entries 1 or 3, the level-up button, or the equip button.
	/// </summary>
	void SetGuideUI()
	{
		PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
		if(guide.CheckCurGuide(WSGuideType.ARMY_EDIT))
		{
			GameObject parent = _headUI._headList[1].gameObject;
			UIGuideNewManage.Show("", parent);
		}
		else if(guide.CheckCurGuide(WSGuideType.CARD_UPGRADE))
		{
			UIGuideNewManage.Show("", _contentUI._btnLevelUp.gameObject);
		}
		else if(guide.CheckCurGuide(WSGuideType.GENERAL_4))
		{
			GameObject parent = _headUI._headList[3].gameObject;
			UIGuideNewManage.Show("", parent);
		}
		else if((guide.CheckCurGuide(WSGuideType.ARMY_EQUIP))
		   || (guide.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		   || (guide.CheckCurGuide(WSGuideType.EQUIP_COMPOSE)))
		{
			UIGuideNewManage.Show("", _contentUI._btnEquip.gameObject);
		}
	}
	
	public void Init(List<GeneralInfo> glist, GeneralInfo info, RPGManage rpgManage, OnDelegateWithNoArgs del = null)
	{
		_delegate = del;
		_rpgManage = rpgManage;
		_state = UIArmyState.VIEW_CARD;
		_headUI.gameObject.SetActive (false);
		_contentUI.SetArmyManage(this);
		_dynamicUI.SetArmyManage(this);
		_glist = glist;
		// If info is not in glist, IndexOf gives -1; a left click then wraps to the last entry and
		// a right click moves to 0.
		_browseIndex = glist.IndexOf(info);
		UpdateCurGeneral(info);
		_contentUI.Init(_curGeneral, _state);
		_dynamicUI.Show(UIArmyDynamicState.IMAGE,_curGeneral);
		_contentUI.UpdateBtn(_dynamicUI._state);
		
		WSUITools.GetOrAddUIButtonMessage(_btnBack, gameObject, "Back");
		
		// The main view moves 52 units left because the head list is hidden; Back from accompany
		// view resets it to zero.
		_mainView.transform.localPosition = new Vector3(-52,0,0);
		_btnLeft.SetActive(true);
		_btnRight.SetActive(true);
		WSUITools.GetOrAddUIButtonMessage(_btnLeft, gameObject, "ClickLeft");
		WSUITools.GetOrAddUIButtonMessage(_btnRight, gameObject, "ClickRight");
	}
	
	void ClickLeft()
	{
		// Example with three generals: index 0 steps to -1 and wraps to 2.
		_browseIndex--;
		if(_browseIndex < 0)
		{
			_browseIndex = _glist.Count -1;
		}
		UpdateCurGeneral(_glist[_browseIndex]);
		RefreshUI();
	}
	
	void ClickRight()
	{
		// Example with three generals: index 2 steps to 3 and wraps to 0.
		_browseIndex++;
		if(_browseIndex >= _glist.Count)
		{
			_browseIndex = 0;
		}
		UpdateCurGeneral(_glist[_browseIndex]);
		RefreshUI();
	}
	
	public void InitUI(UIArmyDynamicState state)
	{
		// 判断是否从升星界面返回新手
		bool noUpStarPromote = true;
		
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		// A general waiting for promotion takes priority and is cleared on the game object, so it
		// is used for one entry only.
		_curGeneral = Game.getGame()._generalNeedPromote;
		if(_curGeneral != null)
		{ 
			_curPosition = _curGeneral._position;
			noUpStarPromote = false;
			Game.getGame()._generalNeedPromote = null;
		}

		// 如果不是从升星界面跳转过来，则寻找已上阵武将
		if(noUpStarPromote)
		{
			NewCurGeneral();
		}
		
		
		_headUI.Init();
		// The head list is rebuilt before the current general is marked selected in it.
		_headUI.setHeadSelect(_curGeneral._gID);
		_contentUI.Init(_curGeneral, _state);
		_dynamicUI.Show(state, _curGeneral);
		_contentUI.UpdateBtn(_dynamicUI._state);
	}
	
	/// <summary>
	///新选中武将
	/// </summary>
	public void NewCurGeneral()
	{
		// Scans the five positions in enum order and takes the first one that is occupied; if all
		// are empty, _curGeneral and _curPosition keep their earlier values.
		for(GeneralPosition pos = GeneralPosition.POSITION_1; pos <= GeneralPosition.POSITION_5; pos++)
		{
			PlayerInfo playerInfo = Game.getGame()._playerInfo;
			GeneralInfo general = playerInfo.GetGeneralWithPos (pos);
			if(general != null)
			{
				_curGeneral = general;
				_curPosition = pos;
				break;
			}
		}
	}
	
	public void ShowAccompanyGeneral(GeneralInfo info, GeneralInfo master)
	{
		// The master is kept so that Back can return to it and leave accompany view.
		_lastGeneral = master;
		_state = UIArmyState.VIEW_ACCOMPANY;
		UpdateCurGeneral(info);
		_headUI.gameObject.SetActive(false);
		_mainView.transform.localPosition = new Vector3(-52,0,0);
		_contentUI.Init(_curGeneral, _state);
		_dynamicUI.Show(UIArmyDynamicState.IMAGE,_curGeneral);
		_contentUI.UpdateBtn(UIArmyDynamicState.IMAGE);
	}
	
	public void RefreshUI()
	{
		_headUI.Init();
		_contentUI.Init(_curGeneral, _state);
		_dynamicUI.Show(_curGeneral);
		_contentUI.UpdateBtn(_dynamicUI._state);
	}
	
	public void UpdateCurGeneral(GeneralInfo info)
	{
		_curGeneral = info;
		// The position is saved apart from the general, so ModifyTeamFinish can find whoever sits
		// in that slot after the team changes.
		_curPosition = _curGeneral._position;
	}
	
	public void UpdateDynamicUI()
	{
		_dynamicUI.Show(_curGeneral);
	}
	
	public void UpdateContentUI()
	{
		_contentUI.Init(_curGeneral, _state);
		_contentUI.UpdateBtn(_dynamicUI._state);
	}
	
	public void UpdateHeadUI()
	{
		_headUI.Init();
	}
	
	public void SetCloseGuide()
	{
		PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
		// These three guide steps get a forced pointer on the back button, and every other case
		// gets a non-forced hint at its world position.
		if((guide.CheckCurGuide(WSGuideType.ARMY_EQUIP))
		   ||(guide.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
		   ||(guide.CheckCurGuide(WSGuideType.CARD_UPGRADE)))
		{
			UIGuideNewManage.Show("", _btnBack);
		}
		else
		{
			UIGuideNoForceManage.Show("", _btnBack.transform.position, gameObject);
		}
	}
	
	public void ShowDetail()
	{
		_dynamicUI.Show(UIArmyDynamicState.DETAIL, _curGeneral);
	}
	
	public void ShowImage()
	{
		_dynamicUI.Show(UIArmyDynamicState.IMAGE, _curGeneral);
	}
	
	public void ShowAccompany()
	{
		_dynamicUI.Show(UIArmyDynamicState.ACCOMPANY, _curGeneral);
	}
	
	public void ShowEquip()
	{
		_dynamicUI.Show(UIArmyDynamicState.EQUIP, _curGeneral);
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenEquipInArmy);
	}
	
	public override void Close()
	{
		//指引
		PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
		// Any non-forced hint is removed first, and then the active guide step, if it is one of
		// five listed types, is finished with the pointer moved back to the back button.
		UIGuideNoForceManage.DestroyInstance();
		if(guide.CheckCurGuide(WSGuideType.ARMY_EDIT))
		{
			UIGuideNewManage.ResetParent(_btnBack);
			guide.FinishCurGuide();
		}
		else if(guide.CheckCurGuide(WSGuideType.GENERAL_4)
			|| (guide.CheckCurGuide(WSGuideType.CARD_UPGRADE)))
		{
			UIGuideNewManage.ResetParent(_btnBack);
			guide.FinishCurGuide();
			// Only GENERAL_4, CARD_UPGRADE and ARMY_EQUIP also raise _justFinishGuide.
			guide._justFinishGuide = true;
		}
		else if(guide.CheckCurGuide(WSGuideType.ARMY_EQUIP))
		{
			UIGuideNewManage.ResetParent(_btnBack);
			guide.FinishCurGuide();
			guide._justFinishGuide = true;
		}
		else if(guide.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		{
			UIGuideNewManage.ResetParent(_btnBack);
			guide.FinishCurGuide();
		}
		else if(guide.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
		{
			UIGuideNewManage.ResetParent(_btnBack);
			guide.FinishCurGuide();
		}
		if(Game.getGame()._isEquipComposeGuide)
		{
			Game.getGame()._isEquipComposeGuide = false;
		}
		
		// Order: the owner's callback runs first, then base.Close, then the dynamic panel's
		// resources are released, and last the object is removed from the UI root.
		if(_delegate != null)
		{
			_delegate();
		}
		base.Close();
		if(_dynamicUI != null)
		{
			_dynamicUI.ReleaseResouce();
		}
		
		UIRootManage.DelChild(gameObject);
	}
	
	public void Back()
	{
		// Only accompany view stays open, going back to normal mode on the master general; every
		// other state closes the window.
		switch(_state)
		{
		case UIArmyState.VIEW_ACCOMPANY:
			_state = UIArmyState.NORMAL;
			UpdateCurGeneral(_lastGeneral);
			_headUI.gameObject.SetActive(true);
			_headUI.Init();
			_headUI.setHeadSelect(_curGeneral._gID);
			_mainView.transform.localPosition = Vector3.zero;;
			_contentUI.Init(_curGeneral, _state);
			// IMAGE is shown and then ACCOMPANY, so the panel ends on the accompany tab and the
			// buttons follow that state.
			_dynamicUI.Show(UIArmyDynamicState.IMAGE,_curGeneral);
			_dynamicUI.Show(UIArmyDynamicState.ACCOMPANY,_curGeneral);
			_contentUI.UpdateBtn(_dynamicUI._state);
			break;
		case UIArmyState.VIEW_CARD:
			Close();
			break;
		case UIArmyState.NORMAL:
			Close();
			break;
		default:
			Close();
			break;
		}
	}
		
	/// <summary>
	/// 开始改变武将阵形
	/// </summary>
	public void StartModifyTeam()
	{
		// Hides the currency bar and both panels while the select window is open, and
		// ModifyTeamFinish reverses each of these steps.
		_rpgManage._playerDataScript.Disappear();
		
		_dynamicUI.gameObject.SetActive(false);
		_contentUI.gameObject.SetActive(false);
		
		GameObject _playerDataPrefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Select", ".prefab", typeof(GameObject)) as GameObject;		
		
		// The select window becomes a sibling under this window's parent and calls
		// ModifyTeamFinish when it is done.
		_selectUI = UIRootManage.AddChild(transform.parent.gameObject, _playerDataPrefab).GetComponent<UIArmySelect>();
		_selectUI.Init(ModifyTeamFinish);

		//新手指引
		PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
		
		if(guide.CheckCurGuide(WSGuideType.ARMY_EDIT))
		{
			GameObject parent = _headUI._headList[1].gameObject;
			// Moves the guide pointer from SetGuideUI onto the same head entry so it stays visible
			// during team editing.
			UIGuideNewManage.ResetParent(parent);
		}
		else if(guide.CheckCurGuide(WSGuideType.GENERAL_4))
		{
			GameObject parent = _headUI._headList[3].gameObject;
			UIGuideNewManage.ResetParent(parent);
		}
	}
	
	public void ModifyTeamFinish()
	{
		_rpgManage._playerDataScript.Appear(UserMoneyType.GENERAL_INFO);
	
		_dynamicUI.gameObject.SetActive(true);
		_contentUI.gameObject.SetActive(true);
		
		// send request
		Game.getGame().SendTeamChange();
		
		GeneralInfo curGeneral = Game.getGame()._playerInfo.GetGeneralWithPos(_curPosition);
		// If the saved slot is now empty, InitUI picks a general from scratch: one waiting for
		// promotion, or else the first deployed one.
		if(curGeneral != null)
		{
			_curGeneral = curGeneral;
			RefreshUI();
			_headUI.setHeadSelect(_curGeneral._gID);
		}else{
			InitUI(UIArmyDynamicState.IMAGE);
		}
		
		//指引
		PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
		
		if(guide.CheckCurGuide(WSGuideType.ARMY_EDIT))
		{
			guide.SendGuideFinish();
			UIGuideNewManage.Show("", _btnBack);
		}
		
		else if(guide.CheckCurGuide(WSGuideType.GENERAL_4))
		{
			guide.SendGuideFinish();
			UIGuideNewManage.Show("", _btnBack);
		}
	}

	/// <summary>
	/// 武将升级
	/// </summary>
	public void UpQuality()
	{
		_rpgManage._playerDataScript.Disappear();
		GameObject prefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Up_Quality", ".prefab", typeof(GameObject)) as GameObject;
		UIUpQuality upQuality = UIRootManage.AddChild(transform.parent.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child).GetComponent<UIUpQuality>();
		// The window gets UpQualityOk to run the request and UPQualityCloseCallback to undo the
		// hiding done here.
		upQuality.Init(_curGeneral._gID, UpQualityOk, UPQualityCloseCallback, _rpgManage);
		_upQuality = upQuality;
		SetCardModelDisplay(false);

	}
	
	public void UpQualityOk()
	{
		PlayerInfo 		info 		= Game.getGame()._playerInfo;
		// A snapshot is taken before the request; the reply handler later passes
		// GetOneGeneralChange(_curGeneral) to the attribute-up animation.
		info.BackupOneGeneralAddition(_curGeneral);
		Game.getGame().SendUpQuality(_curGeneral._gID);
	}
	
	void UPQualityCloseCallback()
	{
		_rpgManage._playerDataScript.Appear(UserMoneyType.GENERAL_INFO);
		SetCardModelDisplay(true);
	}
	/// <summary>
	/// 武将升星
	/// </summary>
	public void UpStar()
	{
		// The level needed for a star upgrade is read from the first star prototype only, whatever
		// the general's current star.
		WSGeneralsStar upStarInfo = Game.getGame()._wsGeneralsStarContainer._prototypeList[0];
		if(_curGeneral.Lv < upStarInfo._limitGeneralsLevel)
		{
			WSMessageDlg.DoModal(Language.Get("升星需要武将达到{0}级", upStarInfo._limitGeneralsLevel), true);
			return;
		}
		else if(_curGeneral._star >= Game.getGame()._wsGeneralsStarContainer._maxStar)
		{
			WSMessageDlg.DoModal(Language.Get("该武将已是最高星级"), true);
			return;
		}
		
		SetCardModelDisplay(false);
		_rpgManage._playerDataScript.Disappear();
		GameObject prefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UIGeneralsUpgradeStar", ".prefab", typeof(GameObject)) as GameObject;
		// Unlike the quality window, this one is attached to the center anchor and not to this
		// window's parent.
		GameObject parent = (GameObject)UIRootManage.Instance._anchorCenter.gameObject;
		GameObject UIObject = UIRootManage.AddChild(parent, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
		UIGeneralsUpgradeStar upStar = UIObject.GetComponent<UIGeneralsUpgradeStar>();
		upStar.init(_curGeneral, UpStarCloseCallback, _rpgManage);
		_upStar = upStar;
	}
	
	void UpStarCloseCallback()
	{
		// Undoes what UpStar hid, then refreshes all three panels and marks the current general
		// again.
		SetCardModelDisplay(true);
		_rpgManage._playerDataScript.Appear(UserMoneyType.GENERAL_INFO);
		UpdateContentUI();
		UpdateDynamicUI();
		_headUI.Init();
		_headUI.setHeadSelect(_curGeneral._gID);
	}

	/// <summary>
	/// 批量升级
	/// </summary>
	/// <param name="level">Level.</param>
	public void Upgrade(int level)
	{
		PlayerInfo info	= Game.getGame()._playerInfo;
		// Same snapshot as UpQualityOk; the CMD_CARD_UPGRADE reply adds the granted level count to
		// Lv.
		info.BackupOneGeneralAddition(_curGeneral);
		SendUpgrade(_curGeneral._gID, level);
	}
	
	/// <summary>
	/// 进入显示途径UI
	/// </summary>
	public void OpenAchieveWay(WSAchieveWayStageType stageType, int stageId, OnDelegateWithInt closeDel)
	{
		_rpgManage.OpenAchieveWay(stageType, stageId, closeDel);
	}
	
	public void ShowDataUI(bool show)
	{
		_rpgManage.ShowDataUI(show);
	}
	
	public  void SetCardModelDisplay(bool display)
	{
		// Example: two windows hide the model, so _amount is 2; closing one leaves 1 and the
		// camera stays off, and closing the second brings it to 0 and turns the camera on. Hiding
		// turns the camera off right away.
		if(display)
		{

			_amount --;
			if (_amount <= 0)
			{
				_dynamicUI._cardUI._modelCamera.enabled = display;
			}
		}
		else
		{
			_amount ++;
			_dynamicUI._cardUI._modelCamera.enabled = display;
		}
	}
	
	#region send
	
	public void SendUpgrade(long id, int level)
	{
		ixteTro.OfficerUpGradeRequest request = new ixteTro.OfficerUpGradeRequest();
		request.officerId = id;
		request.level = level;
		
		System.IO.Stream  st = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(st, request);
		// The stream is moved back to its start after serializing so Send reads the whole message.
		st.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send(3007, st);
	}
	
	#endregion
	
	public void HandleMoneyShortage()
	{
		if(_rpgManage != null)
		{
			_rpgManage.HandleMoneyShortage();
		}
	}
	
	#region receive
	public void OnEnable()
	{
		// Replies are handled only while enabled, because OnDisable takes the handler away again.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd, System.Byte[] data)
	{
		// Each case reads its own response type, and a messageResponse.state of 0 is treated as
		// success.
		switch((CMD)cmd)
		{
		case CMD.CMD_CARD_UPGRADE:
		{
			ixteTro.OfficerUpGradeResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.OfficerUpGradeResponse>(Game.BytesToStream(data));
			Game.DebugPort((CMD)cmd, response, 1);
			
			if(response.messageResponse.state == 0)
			{
				PlayerInfo 	info = Game.getGame()._playerInfo;
				GeneralInfo 	general = info.GetGeneralWithGID(response.officerId); 
				// Lv is raised by the level count in the reply and is not set to an absolute
				// value.
				general.Lv += response.level;
				_curGeneral = general;
				UpdateContentUI();
				UpdateDynamicUI();
				
				//属性加成动画
				UIAttributeUp.Play(info.GetOneGeneralChange(_curGeneral), false);
				
				Game.getGame().SendRequestPlayerMoney(true);
			}
			
			// Runs after both success and failure, so the level-up control is unlocked after a
			// rejected request too.
			_contentUI.UnLockUpgrade();
			
			break;
		}
		case CMD.CMD_UP_QUALITY:
		{
			ixteTro.UpQualityResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.UpQualityResponse>(Game.BytesToStream(data));
			Game.DebugPort((CMD)cmd, response, 1);
			if(response.messageResponse.state == 0)
			{
				PlayerInfo 	info 		= Game.getGame()._playerInfo;
				GeneralInfo 	general 	= info.GetGeneralWithGID(response.officerId); 
				// The rank is raised first, because the cost prototype is looked up with the new
				// rank level.
				general._rankLevel ++;
				
				// remove quality item
				WSUpQualityInfo 	wsUpQualityPrototype = Game.getGame()._wsUpQualityInfoContainer.GetPrototype(general._baseGeneralInfo._quality, general._rankLevel);
				if(wsUpQualityPrototype != null)
				{
					info.RemovePlayerItem(wsUpQualityPrototype._costItemId, wsUpQualityPrototype._costItemNum);
					
					// remove quality card chip
					CItem	chip		= info.GetGeneralChip(general._baseGeneralID);
					if(chip != null)
					{
					    // The chip cost comes from the same prototype but is removed only if the
					    // player holds chips for this general.
					    info.RemovePlayerItem(chip._itemId, wsUpQualityPrototype._costChipNum);	
					}
				}
				
				_curGeneral = general;
				UpdateContentUI();
				UpdateDynamicUI();
				_headUI.UpdateHeadSelect(general);
				Game.PlayUpgradeSound("package_Sound_normal/M_Fun_Heroup");
				
				//属性加成动画
				UIAttributeUp.Play(info.GetOneGeneralChange(_curGeneral), false);
				
				Game.getGame().SendRequestPlayerMoney(true);
			}else{
				// On failure the server's message is shown and no local data changes.
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
			break;
		}
			
		case CMD.CMD_CARD_UPGRADE_STAR:
		{
			ixteTro.OfficerUpgradeStarResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.OfficerUpgradeStarResponse>(Game.BytesToStream(data));
			if(response.messageResponse.state == 0)
			{
				PlayerInfo 	info 		= Game.getGame()._playerInfo;
				GeneralInfo 	general	= info.GetGeneralWithGID(response.officerId); 
				
				// Costs are taken from the prototype for the star level given in the reply; this
				// case does not refresh the panels.
				WSGeneralsStar 	upStarInfo = Game.getGame()._wsGeneralsStarContainer.GetPrototypeByStar(response.officerStar );
				if(upStarInfo != null)
				{
					for(int i = 0; i < upStarInfo._costItemIds.Length; i++)
					{
						info.RemovePlayerItem(upStarInfo._costItemIds[i], upStarInfo._costItemNums[i]);
					}
					
					// remove quality card chip
					CItem	chip		= info.GetGeneralChip(general._baseGeneralID);
					if(chip != null)
					{
					    info.RemovePlayerItem(chip._itemId, upStarInfo._costChipNum);	
					}
				}
				Game.getGame().SendRequestPlayerMoney(true);
			}
			break;
		}
		case CMD.CMD_ONE_CARD:
		{
			ixteTro.OneCardResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.OneCardResponse>(Game.BytesToStream(data));
			if(response.messageResponse.state == 0)
			{
				GeneralInfo general1 = Game.getGame()._playerInfo.GetGeneralWithGID(response.officerInfo.officerId);
				PlayerInfo 	info 		= Game.getGame()._playerInfo;
				GeneralInfo 	general 	= info.GetGeneralWithGID(response.officerInfo.officerId); 
				
				// Copies star and step data from the reply onto the local general and then
				// rebuilds every panel.
				general._star = response.officerInfo.officerStar;
				general._step = response.officerInfo.officerStep;
				general._stepProgress = response.officerInfo.officerStepProgress;
				general.SetStepLimit(response.officerInfo.officerStepLimits);
				
				_curGeneral = general;
				UpdateContentUI();
				UpdateDynamicUI();
				_headUI.Init();
				_headUI.setHeadSelect(_curGeneral._gID);
			}
			break;
		}
		case CMD.CMD_CARD_UPGRADE_STEP_IN_STAR:
		{
			ixteTro.OfficerUpgradeStepInStarResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.OfficerUpgradeStepInStarResponse>(Game.BytesToStream(data));
			if(response.messageResponse.state == 0)
			{
				PlayerInfo 	info 		= Game.getGame()._playerInfo;
				GeneralInfo general = info.GetGeneralWithGID(response.officerId);
				// The cost lookup uses the current step plus one and has to run before _step is
				// overwritten just below.
				WSGeneralsStepInStar upStepInStarInfo = Game.getGame()._wsGeneralsStepInStarContainer.GetPrototypeByStarAndStep(general._star, general._step+1);
				if(upStepInStarInfo != null)
				{
					for(int i = 0; i < upStepInStarInfo._costItemIds.Length; i++)
					{
						info.RemovePlayerItem(upStepInStarInfo._costItemIds[i], upStepInStarInfo._costItemNums[i]);
					}
				}
				
				general._step = response.officerStepInStar;
				general._stepProgress = response.officerStepProgress;
				general.SetStepLimit(general._star,response.officerStepMax);
				general._stepItemSpend = response.costItemNum;
				
				// The current general is updated here, but this case does not redraw the panels.
				_curGeneral = general;
			}
			break;
		}		
		default:
			break;
		}
	}
	#endregion
}
