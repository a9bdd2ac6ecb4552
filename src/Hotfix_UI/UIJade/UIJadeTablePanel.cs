/*
 * Shows one jade table: the Yu and Xi seats, a compose or ready countdown, the player's rob
 * cooldown and an effect prefab under `_objEffect`. `Init` stores the table info and `RefreshUI`
 * rebuilds everything from it and from the player's `_jadeInfo`. While the panel is enabled,
 * server messages for this table call `RefreshUI` again. Seat clicks read the seat state and
 * either send a request at once or open a confirmation box whose callback sends it. `MsgBoxShow`
 * hides the effect container while a box or child panel is open, and each countdown ticks once a
 * second through a named `InvokeRepeating`.
 */
using UnityEngine;
using System.Collections;
using ixteTro;

public class UIJadeTablePanel : MonoBehaviour
{
	public PGUITextureTools _bgTexture;
	public UIJadeTitle _titleUI;
	public UILabel _labelTime;
	public UILabel _labelRobCd;
	public UIJadeTablePlayerDetail _playerYu;
	public UIJadeTablePlayerDetail _playerXi;
	public GameObject _objEffect;
	public GameObject _btnRobCdReset;
	public GameObject _objChat;
	public UIJadeRobSeatEffect _robSeatEffect;
	
	private PGJadeTableInfo _tableInfo;
	/// <summary>
	/// Remaining compose seconds, shown and then decremented by each `UpdateComposeTime` tick.
	/// </summary>
	private int _secondsCompose;
	/// <summary>
	/// Remaining ready/kick seconds; shares `_labelTime` with the compose countdown, and only one
	/// of the two is started per refresh.
	/// </summary>
	private int _secondsReady;
	/// <summary>
	/// Remaining rob cooldown seconds. `ClickBtnRobCdReset` also reads it to decide whether a reset
	/// is possible.
	/// </summary>
	private int _secondsRobCd;
	
	/// <summary>
	/// The currently instantiated effect, parented under `_objEffect`; replaced on each load.
	/// </summary>
	private GameObject _childEffect;
	/// <summary>
	/// Set while `LoadEffect` is instantiating, so only one load runs at a time.
	/// </summary>
	private bool _isLoadingEffect;
	
	/// <summary>
	/// Returns 0 until `Init` has supplied table info.
	/// </summary>
	public int TableID
	{
		get
		{
			if(_tableInfo != null)
			{
				return _tableInfo._tableId;
			}
			return 0;
		}
	}
	
	void Awake() 
	{
		// Lets the title's own message boxes hide and restore the effect through the same path as
		// this panel's boxes.
		_titleUI.SetMsgBoxDel(MsgBoxShow);
		_robSeatEffect.Hide();
	}
	
	/// <summary>
	/// Calls come in pairs: every path that passes true must later pass false (a callback or close
	/// handler), or the effect stays hidden.
	/// </summary>
	private void MsgBoxShow(bool isShow)
	{
		if(isShow)
		{
			_objEffect.SetActive(false);
		}
		else
		{
			_objEffect.SetActive(true);
		}
	}
	
	/// <summary>
	/// `RefreshUI` dereferences `_tableInfo` and its `_baseInfo` without a null check, so `info`
	/// must be non-null and `Init` must run before any refresh.
	/// </summary>
	public void Init(PGJadeTableInfo info)
	{
		_tableInfo = info;
		
		RefreshUI();
	}
	
	public void RefreshUI()
	{
		_bgTexture.InitTexture(_tableInfo._baseInfo._tableBgBig);
		_titleUI.RefreshUI();
		_playerYu.RefreshUI(_tableInfo._playerYu,_tableInfo.GetYuState());
		_playerXi.RefreshUI(_tableInfo._playerXi,_tableInfo.GetXiState());
		
		PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
		// Stops the old timers and removes the old effect first; without this, each refresh would
		// add another repeating tick, and the counter would drop by several seconds per real
		// second.
		CancelInvoke("UpdateComposeTime");
		CancelInvoke("UpdateKickTime");
		DestroyEffect();
		if(_tableInfo.IsInCompose())
		{
			_secondsCompose = _tableInfo.GetLeftTimeCompose();
			// With time left, the label is filled at once and then ticks every second starting one
			// second later. With none, the single call clears the label.
			if(_secondsCompose > 0)
			{
				UpdateComposeTime();
				InvokeRepeating("UpdateComposeTime",1,1);
				StartCoroutine(LoadEffect(_tableInfo._baseInfo._composeEffect));
			}
			else
			{
				UpdateComposeTime();
			}
		}
		else
		{
			_labelTime.text = string.Empty;
			// A successful own compose result that is not yet showing plays the finish effect.
			// Otherwise the ready countdown runs only when `IsKickShow` says so.
			if(jadeInfo._myComposeResult != null && jadeInfo._myComposeResult._resp != null
				&& jadeInfo._myComposeResult._resp.isSuccess && jadeInfo._myComposeResult._isShowing == false)
			{
				StartCoroutine(LoadEffect(_tableInfo._baseInfo._finishEffect));//玩家合成成功逻辑
			}
			else if(_tableInfo.IsKickShow())//是否需要倒计时
			{
				InitKickTime();
			}
		}
		
		CancelInvoke("UpdateRobCdTime");
		// The rob cooldown comes from the player's jade info, not from the table, so it is
		// restarted on every refresh whatever the table state.
		_secondsRobCd = jadeInfo.GetLeftTimeRobCd();
		if(_secondsRobCd > 0)
		{
			UpdateRobCdTime();
			InvokeRepeating("UpdateRobCdTime",1,1);
		}
		else
		{
			UpdateRobCdTime();
		}
		
		// The chat invite controls appear only when `IsCall` allows the `ClickCall*` methods to
		// send.
		_objChat.SetActive(_tableInfo.IsCall());
	}
	
	private void InitKickTime()
	{
		_secondsReady = _tableInfo.GetLeftTimeKick();
		if(_secondsReady > 0)
		{
			UpdateKickTime();
			InvokeRepeating("UpdateKickTime",1,1);
		}
		else
		{
			UpdateKickTime();
		}
	}
	
	private void UpdateComposeTime()
	{
		if(_secondsCompose > 0)
		{
			// Minutes are taken modulo one hour, so hours are dropped: 3725 seconds gives
			// 3725%3600 = 125, which shows "02:05".
			_labelTime.text = 
				string.Format("{0:00}",_secondsCompose%3600/60) + ":" +
				string.Format("{0:00}",_secondsCompose%60);
			// At the last tick the counter reaches 0. The next tick clears the label and cancels
			// the timer.
			_secondsCompose --;
		}
		else
		{
			_labelTime.text = string.Empty;
			CancelInvoke("UpdateComposeTime");
		}
	}
	
	private void UpdateKickTime()
	{
		if(_secondsReady > 0)
		{
			// Same minute:second format as the compose timer, prefixed with a localized label.
			_labelTime.text = Language.Get("准备倒计时:") + 
				string.Format("{0:00}",_secondsReady%3600/60) + ":" +
				string.Format("{0:00}",_secondsReady%60);
			_secondsReady --;
		}
		else
		{
			_labelTime.text = string.Empty;
			CancelInvoke("UpdateKickTime");
		}
	}
	
	private void UpdateRobCdTime()
	{
		if(_secondsRobCd > 0)
		{
			// The reset button is visible only while a cooldown is running and is hidden when it
			// reaches zero.
			_btnRobCdReset.SetActive(true);
			_labelRobCd.text = Language.Get("抢夺失败冷却:") +  
				string.Format("{0:00}",_secondsRobCd%3600/60) + ":" +
				string.Format("{0:00}",_secondsRobCd%60);
			_secondsRobCd --;
		}
		else
		{
			_labelRobCd.text = string.Empty;
			_btnRobCdReset.SetActive(false);
			CancelInvoke("UpdateRobCdTime");
		}
	}
	
	private void DestroyEffect()
	{
		// An effect that is inactive in the hierarchy is left in place, not destroyed.
		if(_childEffect != null && _childEffect.activeInHierarchy)
		{
			_childEffect.SetActive(false);
			PGResouceManage.Instance.DestroyRes(_childEffect,0f);
		}
	}
	
	private IEnumerator LoadEffect(string path)
	{
		// A call made while another load is in progress returns at once, and its effect is not
		// loaded.
		if(_isLoadingEffect == true)
		{
			yield break;
		}
		
		_isLoadingEffect = true;
		
		DestroyEffect();
		
		PGResultObject refRes = new PGResultObject();
		// Waits for the resource coroutine to finish, so `refRes.Obj` holds the instance before it
		// is parented.
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes,path,".prefab",typeof(GameObject),true));
		_childEffect = (GameObject)refRes.Obj;
		//等待前面和后面的特效协成完以后，再链接,不然会引起引用错误问题
		_childEffect.transform.parent = _objEffect.transform;
		// Resets the local transform so the effect sits at the container's origin with unit scale
		// and no rotation.
		_childEffect.transform.localPosition = Vector3.zero;
		_childEffect.transform.localScale = Vector3.one;
		_childEffect.transform.localEulerAngles = Vector3.zero;
		// Puts the effect on the container's layer so it renders with the rest of this UI.
		NGUITools.SetLayer(_childEffect,_objEffect.layer);
		
		_isLoadingEffect = false;
	}
	
	public void ClickBtnYu()
	{
		HandleBtn(JadeTableSeatType.Yu);
	}
	
	public void ClickBtnYuLeave()
	{
		HandleLeave(JadeTableSeatType.Yu);
	}
	
	public void ClickBtnXi()
	{
		HandleBtn(JadeTableSeatType.Xi);
	}
	
	public void ClickBtnXiLeave()
	{
		HandleLeave(JadeTableSeatType.Xi);
	}
	
	/// <summary>
	/// 点击玉坐下信息
	/// </summary>
	public void ClickPlayerYu()
	{
		//自己和空椅子不显示详细信息
		if(_tableInfo != null && _tableInfo._playerYu != null
			&& _tableInfo._playerYu.roleId != Game.getGame()._playerInfo._roleId)
		{
			// The reply arrives as `CMD_ROLE_OTHER_INFO` in `OnReceiveEvent`, which opens the
			// detail panel.
			Game.getGame().SendRoleDetail(_tableInfo._playerYu.roleId,true);
		}
	}
	/// <summary>
	/// 点击玺坐下信息
	/// </summary>
	public void ClickPlayerXi()
	{
		//自己和空椅子不显示详细信息
		if(_tableInfo != null && _tableInfo._playerXi != null
			&& _tableInfo._playerXi.roleId != Game.getGame()._playerInfo._roleId)
		{
			Game.getGame().SendRoleDetail(_tableInfo._playerXi.roleId,true);
		}
	}
	
	/// <summary>
	/// 重置冷却时间
	/// </summary>
	public void ClickBtnRobCdReset()
	{
		// Without a running cooldown there is nothing to reset.
		if(_secondsRobCd <= 0)
		{
			return;
		}
		
		// Checks run in this order: diamonds, then VIP. A diamond shortfall shows a plain message
		// and returns before `MsgBoxShow(true)`, so the effect stays visible.
		if(Game.getGame()._playerInfo._diamond < Game.getGame()._config.jadeRobCdResetCost)
		{
			WSMessageDlg.DoModal(Language.Get("钻石不足"),false);
			return;
		}
		int curVip = Game.getGame()._playerInfo._VIP;
		int limitVip = Game.getGame()._config.jadeRobCdResetLimitVip;
		if(curVip < limitVip)
		{
			string msg = Language.Get("达到VIP{0}才能重置冷却时间",limitVip);
			// The userData values 1 and 2 tell `MessageBoxDelegate` whether this box offers a VIP
			// upgrade or the paid reset.
			WSMessageBox.DoModal(MessageBoxDelegate,1,Language.Get("提示"),msg,
				Language.Get("提升VIP"),Language.Get("关闭"),false);			
		}
		else
		{
			string msg = Language.Get("是否花费{0}钻石立即重置抢夺冷却时间？",
				Game.getGame()._config.jadeRobCdResetCost);
			WSMessageBox.DoModal(MessageBoxDelegate,2,Language.Get("提示"),msg,
				Language.Get("购买"),Language.Get("关闭"),false);			
		}
		// Runs only when a box was opened; the effect is restored by the delegate or by
		// `CloseChargeBack`.
		MsgBoxShow(true);
	}
	
	private void MessageBoxDelegate(int userData,int btnIndex)
	{
		if(userData == 1)
		{
			if(btnIndex == 1)
			{
				GameObject obj;
				//特殊处理Apple上架被拒的情况
				if(LCClientConfig.Instance._clientConfig._isAppleCheck == true)
				{
					// When the client config's `_isAppleCheck` flag is set, the App Store variant
					// of the VIP panel prefab is loaded instead.
					obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanelForAppStore",".prefab",typeof(GameObject),false);
				}
				else
				{
					obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanel",".prefab",typeof(GameObject),false);
				}
				GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,obj,null,
					UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);

				UIVIPPanel uiVIPPanel = child.GetComponent<UIVIPPanel>();
				// `CloseChargeBack` is handed to the VIP panel so the effect is restored when that
				// panel closes.
				uiVIPPanel.init(4,new OnDelegateWithInt(CloseChargeBack),Game.getGame()._rpgDelegate,UIVIPPanel.PageTag.Recharge);
			}
		}
		else if(userData == 2)
		{
			if(btnIndex == 1)
			{
				// The server's `JADE_ROB_CD_RESET` reply, when successful, triggers a full refresh
				// that re-reads the cooldown.
				Game.getGame().SendJadeRobCdReset();
				MsgBoxShow(false);
			}
		}
	}
	
	private void CloseChargeBack(int i)
	{
		MsgBoxShow(false);
	}
	
	private void HandleBtn(JadeTableSeatType seatType)
	{
		if(_tableInfo == null)
		{
			return;
		}
		//区分是玉 还是 洗
		PGJadeTableInfo.PGJadeTablePlayerState seatState = PGJadeTableInfo.PGJadeTablePlayerState.Error;
		if(seatType == JadeTableSeatType.Yu)
		{
			seatState = _tableInfo.GetYuState();
		}
		else if(seatType == JadeTableSeatType.Xi)
		{
			seatState = _tableInfo.GetXiState();
		}
		// States without a case here, such as `Self_Compose` or the ready states of other players,
		// ignore the click.
		switch(seatState)
		{
			case PGJadeTableInfo.PGJadeTablePlayerState.Empty://空座位，可坐下
			{
				Game.getGame().SendJadeTableSit(_tableInfo._tableId,seatType);
				break;	
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Self_Sit_Not_Ready://自己未准备，可以准备、离开
			{
				Game.getGame().SendJadeTableReady();
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Self_Sit_Ready://自己已准备，可取消准备
			{
				Game.getGame().SendJadeTableCancelReady();
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.My_Table_Other_Sit_Not_Ready://同桌玩家未准备，可点击抢座
			{
				WSMessageDlg.DoModal(Language.Get("你已经有座位了！"),true);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Other_Table_Other_Sit_Not_Ready://其他桌玩家未准备，可点击抢座
			{
				string msg = Language.Get("是否要抢夺该玩家的座位？");
				// The seat type is passed as userData, so `RobSeatCallback` knows which seat to
				// rob.
				WSMessageBox.DoModal(RobSeatCallback,(int)seatType,Language.Get("提示"),msg,
					Language.Get("抢座"),Language.Get("关闭"),false);
				MsgBoxShow(true);
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Other_Table_Other_Compose://其他桌玩家在合成中，是否可抢夺
			{
				MsgBoxShow(true);
				int leftTime = _tableInfo.GetLeftTimeCompose();
				// Under 120 seconds of compose time left, the box shows a stronger "time is short"
				// wording; the action sent is the same.
				if(leftTime < 120)
				{
					string msg = Language.Get("时间紧迫，是否继续抢夺该玩家？");
					WSMessageBox.DoModal(RobComposeCallback,(int)seatType,Language.Get("提示"),msg,
						Language.Get("抢夺"),Language.Get("关闭"),false);
				}
				else
				{
					string msg = Language.Get("是否要抢夺该玩家？");
					WSMessageBox.DoModal(RobComposeCallback,(int)seatType,Language.Get("提示"),msg,
						Language.Get("抢夺"),Language.Get("关闭"),false);
				}
				break;
			}
		}
	}
	//抢座位通知的回调
	private void RobSeatCallback(int seatType,int btnIndex)
	{
		if(btnIndex == 1)
		{
			//抢夺逻辑发送
			JadeTableSeatType type = (JadeTableSeatType)seatType;
			//同一桌面没有卡牌，点击抢夺没有提示，所以特殊判断下
			int iconType = 0;
			// The occupant's icon is read at confirmation time, so a seat emptied while the box
			// was open gives 0 and shows the "already left" message.
			if(type == JadeTableSeatType.Yu && _tableInfo._playerYu != null)
			{
				iconType = _tableInfo._playerYu.icon;
			}
			else if(type == JadeTableSeatType.Xi && _tableInfo._playerXi != null)
			{
				iconType = _tableInfo._playerXi.icon;
			}
			
			if(iconType > 0)
			{
				// Prepares the rob-seat effect with the player's model and the occupant's icon.
				// The animation starts when the `JADE_TABLE_ROB_SEAT` reply arrives.
				_robSeatEffect.Init(Game.getGame()._playerInfo._modelPath,iconType);
				Game.getGame().SendJadeSeatRob(_tableInfo._tableId,type);
			}
			else
			{
				WSMessageDlg.DoModal(Language.Get("对方已经离开座位!"),true);
			}
		}
		// Restores the effect whichever button closed the box.
		MsgBoxShow(false);
	}
	//抢合成的回调
	private void RobComposeCallback(int seatType,int btnIndex)
	{
		if(btnIndex == 1)
		{
			//抢夺逻辑发送
			JadeTableSeatType type = (JadeTableSeatType)seatType;
			Game.getGame().SendJadeRob(_tableInfo._tableId,type);
		}
		MsgBoxShow(false);
	}
	
	//离开玉框操作
	private void HandleLeave(JadeTableSeatType seatType)
	{
		if(_tableInfo == null)
		{
			return;
		}
		PGJadeTableInfo.PGJadeTablePlayerState seatState = PGJadeTableInfo.PGJadeTablePlayerState.Error;
		if(seatType == JadeTableSeatType.Yu)
		{
			seatState = _tableInfo.GetYuState();
		}
		else if(seatType == JadeTableSeatType.Xi)
		{
			seatState = _tableInfo.GetXiState();
		}
		// Leaving is sent only from the seated, not-ready state. A ready player gets a message,
		// and other states do nothing.
		switch(seatState)
		{
			case PGJadeTableInfo.PGJadeTablePlayerState.Self_Sit_Not_Ready://自己未准备，可以准备、离开
			{
				Game.getGame().SendJadeTableLeave();
				break;
			}
			case PGJadeTableInfo.PGJadeTablePlayerState.Self_Sit_Ready://自己已准备，可取消准备
			{
				WSMessageDlg.DoModal(Language.Get("准备状态下无法离开"),true);
				break;
			}
		}
	}
	
	/// <summary>
	/// 邀请在社团聊天
	/// </summary>
	public void ClickCallSociety()
	{
		if(_tableInfo.IsCall())
		{
			PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
			// The invite text is built from the current page number and table id. The send is
			// confirmed by the `CHANNEL_SEND_CHAT` case below.
			ChatManage.Instance.SendChat(ChatChannelType.Society,
				_tableInfo.GetCallStr(jadeInfo._curPageNum,_tableInfo._tableId),PublicChatType.FunChat,false);
		}
	}
	
	/// <summary>
	/// 邀请在世界聊天
	/// </summary>
	public void ClickCallWorld()
	{
		if(_tableInfo.IsCall())
		{
			PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
			ChatManage.Instance.SendChat(ChatChannelType.Public,
				_tableInfo.GetCallStr(jadeInfo._curPageNum,_tableInfo._tableId),PublicChatType.FunChat,true);
		}
	}

	public void Close()
	{
		UIRootManage.DelChild(gameObject);
	}
	
    public void OnEnable()
    {
        // Registers for server messages only while enabled, so a hidden panel does not refresh.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
	
    public void OnDisable()
    {
        // Must mirror the registration in `OnEnable`; otherwise a disabled panel would keep
        // receiving callbacks.
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
	
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
        		case CMD.JADE_TABLE_PLAYER_SIT:
				{
					
					// Each table message is deserialized only to read its `tableId`, so updates
					// for other tables do not refresh this one.
					JadeTablePlayerSitResponse character = ProtoBuf.Serializer.Deserialize<JadeTablePlayerSitResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{
						RefreshUI();
					}
				}
			break;
			case CMD.JADE_TABLE_PLAYER_READY:
				{
					
					JadeTablePlayerReadyResponse character = ProtoBuf.Serializer.Deserialize<JadeTablePlayerReadyResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{						
						RefreshUI();
					}
				}
			break;
			case CMD.JADE_TABLE_PLAYER_LEAVE:
				{
					
					JadeTablePlayerLeaveResponse character = ProtoBuf.Serializer.Deserialize<JadeTablePlayerLeaveResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{
						RefreshUI();
					}
				}
			break;
			case CMD.JADE_TABLE_PLAYER_CANCEL_READY:
				{
					
					JadeTablePlayerCancelReadyResponse character = ProtoBuf.Serializer.Deserialize<JadeTablePlayerCancelReadyResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{
						RefreshUI();
					}
				}
			break;
			case CMD.JADE_TABLE_START:
				{
					
					JadeTableStartResponse character = ProtoBuf.Serializer.Deserialize<JadeTableStartResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{
						RefreshUI();
					}
				}
				break;
			case CMD.JADE_TABLE_KICK:
				{
					
					JadeTableKickResponse character = ProtoBuf.Serializer.Deserialize<JadeTableKickResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{
						RefreshUI();
					}
				}
			break;
			case CMD.JADE_TABLE_BE_ROB_SEAT:
				{
					
					JadeTableBeRobSeatResponse character = ProtoBuf.Serializer.Deserialize<JadeTableBeRobSeatResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{
						RefreshUI();
					}
				}
			break;
			case CMD.JADE_TABLE_BE_ROB:
				{
					
					JadeTableBeRobResponse character = ProtoBuf.Serializer.Deserialize<JadeTableBeRobResponse>(Game.BytesToStream(data));
					//只刷自己所在的桌子
					if(_tableInfo != null && _tableInfo._tableId == character.tableId)
					{
						RefreshUI();
					}
				}
			break;
			case CMD.JADE_PUSH_SELF_COMPOSE:
				{//自己玩家推送合成结果可以刷所有桌子，不然要发送是在合成中
					// Refreshes without a table check, so the finish effect or compose state shows
					// even when the message carries no table of its own.
					RefreshUI();
				}
				break;
			case CMD.JADE_ROB_COUNT_BUY:
			{
				JadeRobCountBuyResponse character = ProtoBuf.Serializer.Deserialize<JadeRobCountBuyResponse>(Game.BytesToStream(data));
				// A successful rob-count purchase changes only the title, so only the title is
				// refreshed.
				if(character.messageResponse.state == 0)
				{
					_titleUI.RefreshUI();
				}	
			}
			break;
			case CMD.JADE_ROB_CD_RESET:
			{
				JadeRobCdResetResponse character = ProtoBuf.Serializer.Deserialize<JadeRobCdResetResponse>(Game.BytesToStream(data));
				if(character.messageResponse.state == 0)
				{
					RefreshUI();
				}	
			}
			break;
			case CMD.JADE_PUSH_OTHER_COMPOSE:
			{
				JadeOtherComposePushResponse character = ProtoBuf.Serializer.Deserialize<JadeOtherComposePushResponse>(Game.BytesToStream(data));
				PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
				if(character.tableId == _tableInfo._tableId)
				{
					// Refreshes for this table unless the player's own stored compose result
					// refers to this same table.
					if(jadeInfo._myComposeResult == null ||
						jadeInfo._myComposeResult._resp.tableId != character.tableId)
					{
						RefreshUI();
					}
				}
			}
			break;
			case CMD.CHANNEL_SEND_CHAT:
			{
				SendChatInfoResponse character = ProtoBuf.Serializer.Deserialize<SendChatInfoResponse>(Game.BytesToStream(data));
				// Only a successful fun-chat message sent by this player counts as a confirmed
				// invite; other chat traffic is ignored.
				if(character.messageResponse.state == 0 && character.chatInfo.Count > 0
					&& character.chatInfo[0].chatType == ixteTro.PublicChatType.FunChat
					&& character.chatInfo[0].sender.roleId == Game.getGame()._playerInfo._roleId)
				{
					WSMessageDlg.DoModal(Language.Get("邀请信息已发送"),true);
				}
			}
			break;
			case CMD.JADE_TABLE_ROB_SEAT:
			{
				JadeTableRobSeatResponse character = ProtoBuf.Serializer.Deserialize<JadeTableRobSeatResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.JADE_TABLE_ROB_SEAT,character,1);
				// Starts the animation set up earlier by `_robSeatEffect.Init` in
				// `RobSeatCallback`.
				_robSeatEffect.StartAnim(character);
			}
			break;			
			case CMD.CMD_ROLE_OTHER_INFO:
			{
				RoleOtherCardInfoResponse character = ProtoBuf.Serializer.Deserialize<RoleOtherCardInfoResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.CMD_ROLE_OTHER_INFO, character,1);
				if(character.messageResponse.state == 0)
				{
					GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Player_Detail_Panel",".prefab",typeof(GameObject),false);
					GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,obj,null,
						UIRootManage.UIType.UI_TYPE_MONEY,UIPageName.Child);
					UIRoleDetailPanel panel = child.GetComponent<UIRoleDetailPanel>();
					panel.Init(character, ClosePlayerDetail);
					// Hides the effect while the detail panel is open; `ClosePlayerDetail`
					// restores it.
					MsgBoxShow(true);
				}
				else
				{
					WSMessageDlg.DoModal(character.messageResponse.msg,true);
				}
			}
			break;			
        }
    }
	
	private void ClosePlayerDetail()
	{
		MsgBoxShow(false);
	}


}
