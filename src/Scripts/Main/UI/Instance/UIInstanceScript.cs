/*
 * Runs the hero-instance screen. A scrolling table lists the instance prototypes. Picking one
 * opens a pop panel of stages, and picking a stage opens a drop panel that either starts a battle
 * through the formation page or sends a quick-fight (wipe) request. The choose callbacks store the
 * picks in _selectedInstance and _selectedStage, and the buy, fight and wipe paths read them
 * later, so those paths assume a matching pick has already been made. Server replies arrive
 * through OnReceiveEvent, which is registered only while the object is enabled, and they refresh
 * whichever panels are open.
 */
using UnityEngine;
using System;

using System.IO;
using ixteTro;
using ProtoBuf;

public class UIInstanceScript : UIBase, OWTableViewDelegate
{
	public GameObject _btnClose;
	public GameObject _btnL;
	public GameObject _btnR;
	public OWTableView _tableView;
	public UICenterOnChild _centerOnChild;
	
	/// <summary>
	/// Index into the prototype list of the last instance picked, set by ChooseInstanceCallback;
	/// BuyCount, UpdatePopView, the fight and wipe paths all index the list with it.
	/// </summary>
	private int _selectedInstance = 1;
	/// <summary>
	/// Stage index within the selected instance's _stageList, set only after ChooseLevelCallback
	/// passes every check.
	/// </summary>
	private int _selectedStage;
	private GameObject _popPanel;
	private UIInstanceDropScript _dropPanel;
	/// <summary>
	/// Stage index that the pop panel should open at, or -1 for none; OpenSpecifiedLevels sets it
	/// and ChooseInstanceCallback consumes and resets it.
	/// </summary>
	private int _specifiedStageId = -1;
	/// <summary>
	/// Optional page manager passed to Init; the VIP, diamond, strength, wipe-item and formation
	/// paths call it without a null check.
	/// </summary>
	private RPGManage _rpgManageDelegate;
	
	// Use this for initialization
	void Start()
	{
		// Centering stays off except inside ClickLeft and ClickRight, which switch it on just long
		// enough to find and move to a cell.
		_centerOnChild.enabled = false;
	}

    private void Close()
    {
        //引导
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        // Finishes the stage-equip guide step if the player leaves while it is still current, and
        // flags it as just finished before the view is removed.
        if (guideManage.CheckCurGuide(WSGuideType.STAGE_EQUIP))
        {
            guideManage.FinishCurGuide();
            guideManage._justFinishGuide = true;
        }
        //引导结束
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

	public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage del = null)
	{
		// Buttons are wired by method-name strings, so these strings must keep matching the
		// private methods below.
		WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
		WSUITools.GetOrAddUIButtonMessage(_btnL, gameObject, "ClickLeft");
		WSUITools.GetOrAddUIButtonMessage(_btnR, gameObject, "ClickRight");
		_tableView.Init(this);
		UpdateView(tag, closeDelegate, del);
	}

	public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del = null)
	{
		// Also serves as the refresh entry point, so it re-binds the base state and page manager
		// before rebuilding the table.
		InitBase(tag, closeDelegate);
		_rpgManageDelegate = del;
		_tableView.UpdateTable();
		
		// Invoke looks SetGuideUI up by name, and the guide arrow is shown 0.2 seconds after the
		// table rebuild rather than at once.
		Invoke("SetGuideUI", 0.2f);
		
		// Asks for fresh hero-instance data; the CMD_HERO_INSTANCE reply updates the remaining
		// count on any open pop panel.
		Game.getGame().SendRequestHeroInstance(true);
		
		
	}
	
	private void ClickLeft()
	{
		_centerOnChild.enabled = true;
		// Recenter first so centeredObject reflects the cell nearest the middle before its
		// position in _cellList is looked up.
		_centerOnChild.Recenter(true);
		UIInstanceCell centerItem = _centerOnChild.centeredObject.GetComponent<UIInstanceCell>();
		if (centerItem == null)
		{
			_centerOnChild.enabled = false;
			return;
		}
		int currentIndex = _tableView._cellList.IndexOf(centerItem);	
		// Steps one cell left only when the centered cell has index 2 or more, e.g. index 3
		// recenters on 2, while index 1 stays put.
		if (currentIndex - 2 >= 0)
		{
			_centerOnChild.CenterOn(_tableView._cellList[currentIndex - 1].transform, true);
		}
		_centerOnChild.enabled = false;
	}
	
	private void ClickRight()
	{
		_centerOnChild.enabled = true;
		_centerOnChild.Recenter(true);
		UIInstanceCell centerItem = _centerOnChild.centeredObject.GetComponent<UIInstanceCell>();
		if (centerItem == null)
		{
			_centerOnChild.enabled = false;
			return;
		}
		int currentIndex = _tableView._cellList.IndexOf(centerItem);	
		// Mirror of ClickLeft: with 6 cells, centered index 3 moves to 4, but index 4 does not
		// move because 4 + 2 is not below 6.
		if (currentIndex + 2 < _tableView._cellList.Count)
		{
			_centerOnChild.CenterOn(_tableView._cellList[currentIndex + 1].transform, true);
		}
		_centerOnChild.enabled = false;
	}
	
	private void SetGuideUI()
	{
		//检测引导状态
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.STAGE_EQUIP))
		{
			// The guide arrow points at the icon of the first cell, so nothing is shown while the
			// table is empty.
			if(_tableView._cellList.Count>0)
			{
				UIInstanceCell instanceCell = _tableView._cellList[0].gameObject.GetComponent<UIInstanceCell>();
				if (instanceCell != null)
				{
					UIGuideNoForceManage.Show("", instanceCell._icon.transform.position, instanceCell.gameObject, true);
				}
			}
		}
		//检测引导结束
	}

	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
		// Builds one cell per prototype and returns null for any index past the end of the list.
		if (index < container._prototypeList.Count)
		{
			GameObject cellObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Instance/UIInstanceCell", ".prefab", typeof(GameObject));
			UIInstanceCell cell = UIRootManage.AddChild(table._uiTable.gameObject, cellObj).GetComponent<UIInstanceCell>();
			// The cell gets its own index, which it passes back to ChooseInstanceCallback as the
			// prototype list index.
			cell.UpdateInfo(container._prototypeList[index], index, ChooseInstanceCallback);
			return cell;
		}
		return null;
	}

    private void ChooseInstanceCallback(int n)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
        WSHeroInstanceInfo huodong = container._prototypeList[n];
        
        // Instances above the player's level show a message formatted with the required level and
        // open nothing.
        if (playerInfo._level < huodong._limitLevel)
        {
            string msg = Language.Get("君主等级达到{0}级开启", new object[] { huodong._limitLevel.ToString() });
            WSMessageDlg.DoModal(msg, true);
            return;
        }
		
		//检测引导状态
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.STAGE_EQUIP))
		{
			// Picking an instance removes the non-forced guide arrow that SetGuideUI placed on the
			// first cell.
			UIGuideNoForceManage.DestroyInstance();
		}
		//检测引导结束
        
        GameObject temp = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Instance/UIInstancePopPanel", ".prefab", typeof(GameObject));
        GameObject popObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, temp);
        UIInstancePopScript popInstacne = popObj.GetComponent<UIInstancePopScript>();
        HeroInstanceInfo heroInstance = playerInfo._heroInstance.GetHeroInstance(huodong._id);
        // With no server record for this instance the pop panel is built from the prototype and
        // gets no buy callback, so BuyCount is only reachable when a record exists.
        if (heroInstance == null)
        {
            popInstacne.init(huodong, ChooseLevelCallback, _specifiedStageId, null);
        }
        else
        {
            popInstacne.init(heroInstance, ChooseLevelCallback, _specifiedStageId, BuyCount);
        }
        // The specified stage is used once, then cleared so a later manual pick opens at the
        // default stage.
        _specifiedStageId = -1;
        _selectedInstance = n;
        _popPanel = popObj;
    }

    private void BuyCount()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
        // Relies on _selectedInstance from the last ChooseInstanceCallback, and on the record
        // being non-null as the pop panel setup guarantees.
        WSHeroInstanceInfo huodong = container._prototypeList[_selectedInstance];
        HeroInstanceInfo heroInstance = playerInfo._heroInstance.GetHeroInstance(huodong._id);
        
        WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo currentVIP = vipContainer.GetPrototype(playerInfo._VIP);
        
        //判断是否超出VIP能够购买的次数
        if (heroInstance.buyHeroCount >= currentVIP._buyHeroCount)
        {
            //判断是否已经超出最大VIP能购买的次数
            WSVIPInfo maxVip = vipContainer._prototypeList[vipContainer._prototypeList.Count - 1];
            // Treats the last prototype in the VIP list as the top level; at or above it there is
            // nothing to upgrade to, so only a close box is shown.
            if (playerInfo._VIP >= maxVip._level)
            {
                WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), Language.Get("关闭"), null, false);
            }
            else
            {
                // Below the top VIP level the box offers the VIP page, tagged 100 so
                // MessageBoxCallback can tell it apart.
                string vipMsg = Language.Get("今日您已经重置{0}次了，购买更多次数需要更高的VIP等级", new object[] { heroInstance.buyHeroCount.ToString() });
                WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), vipMsg,
                                     Language.Get("查看特权"), Language.Get("关闭"), false);
            }
        }
        else
        {
            // Cost is looked up for the next purchase number, e.g. after 2 purchases it asks for
            // purchase 3. The remaining count is the cap minus purchases, e.g. 5 − 2 = 3.
            int costValue = vipContainer.GetCostByCountWithFunc(heroInstance.buyHeroCount + 1, WSVIPInfo.Func.Hero);
            string msg = Language.Get("是否花费{0}钻石购买次数？还可以购买{1}次", new object[] { costValue.ToString(), (currentVIP._buyHeroCount - heroInstance.buyHeroCount).ToString() });
            WSMessageBox.DoModal(MessageBoxCallback, 200, Language.Get("提示"), msg,
                                 Language.Get("确定"), Language.Get("取消"), false);
        }
    }

    //购买次数对话框回调
    private void MessageBoxCallback(int userData, int btnIndex)
    {
        // userData is the tag each DoModal call passed in: 100 for the VIP prompt, 200 for the buy
        // prompt and 789 for the wipe-with-diamonds prompt. Only btnIndex 1 triggers an action in
        // each case.
        if (userData == 100)
        {
            if (btnIndex == 1)
            {
                _rpgManageDelegate.OpenPage(UIPageName.VIPIntro, -1, null);
            }
        }
        else if (userData == 200)
        {
            if (btnIndex == 1)
            {
                WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
                WSHeroInstanceInfo huodong = container._prototypeList[_selectedInstance];
                PlayerInfo playerInfo = Game.getGame()._playerInfo;
                HeroInstanceInfo heroInstance = playerInfo._heroInstance.GetHeroInstance(huodong._id);
                WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
                // Cost is recomputed here instead of being carried from BuyCount, using the same
                // next-purchase number.
                int costValue = vipContainer.GetCostByCountWithFunc(heroInstance.buyHeroCount + 1, WSVIPInfo.Func.Hero);
                if (!_rpgManageDelegate.CheckPlayerDiamond(costValue))
                {
                    return;
                }
                // Success is handled by the CMD_HERO_BUY_COUNT reply, which refreshes the pop
                // panel's count.
                Game.getGame().SendRequestHeroBuyCount(huodong._id);
            }
        }
        else if (userData == 789)
        {
            if (btnIndex == 1)
            {
                PlayerInfo playerInfo = Game.getGame()._playerInfo;
                if (!_rpgManageDelegate.CheckPlayerDiamond(1))
                {
                    return;
                }
                // Wipes once, paying diamonds in place of the missing wipe item.
                SendStageWipeRequest(1);
            }
        }
    }

    private void UpdatePopView()
    {
        // Does nothing when no pop panel has been opened yet.
        if (_popPanel != null)
        {
            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
            WSHeroInstanceInfo huodong = container._prototypeList[_selectedInstance];
            foreach (HeroInstanceInfo inst in playerInfo._heroInstance._heroInstanceList)
            {
                if (inst.heroInstanceId == huodong._id)
                {
                    UIInstancePopScript popInstacne = _popPanel.GetComponent<UIInstancePopScript>();
                    // Shows the attempts left today, e.g. a limit of 5 with 3 used shows 2.
                    popInstacne.UpdateCount(huodong._limitCount - inst.currentCount);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// n is the stage index chosen in the pop panel; the checks run in order (attempts, strength,
    /// prerequisite), and the first one that fails stops the method.
    /// </summary>
    private void ChooseLevelCallback(int n)
    {
        //碰到次数
        if (!CheckAttackCount())
        {
            WSMessageDlg.DoModal(Language.Get("次数不足"), true);
            return;
        }
		
		WSHeroInstanceInfo huodong = Game.getGame()._wsHeroInstanceInfoContainer._prototypeList[_selectedInstance];

		//今天碰到了行动力
		if (!CheckStrength(huodong._strength))
		{
			return;
		}

        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        HeroInstanceInfo heroInstance = playerInfo._heroInstance.GetHeroInstance(huodong._id);
        //先决条件判断
        if (heroInstance != null)
        {
            // Stage n opens only when at least n stage ids are recorded, e.g. with 2 cleared,
            // indices 0 to 2 are allowed and 3 is refused.
            if (n > heroInstance.heroStageIds.Count)
            {
                WSMessageDlg.DoModal(Language.Get("必须先完成上一难度"), true);
                return;
            }
        }
        else if (n > 0)
        {
            WSMessageDlg.DoModal(Language.Get("必须先完成上一难度"), true);
            return;
        }

        WSHeroStageInfo stage = huodong._stageList[n];

		//检测引导状态
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.STAGE_EQUIP))
		{
			UIGuideNoForceManage.DestroyInstance();
		}
		//检测引导结束
		
        GameObject temp = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Instance/UIInstanceDropPanel", ".prefab", typeof(GameObject));
        GameObject dropObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, temp);
        UIInstanceDropScript dropPanel = dropObj.GetComponent<UIInstanceDropScript>();
        // The drop panel calls back into EnterFightCallback or WipeCallback, both of which read
        // the _selectedStage set just below.
        dropPanel.init(stage, huodong._strength, EnterFightCallback, WipeCallback);

        _selectedStage = n;
        _dropPanel = dropPanel;
    }

    //编组和进入战斗
    private void EnterFightCallback()
    {
        WSHeroInstanceInfo huodong = Game.getGame()._wsHeroInstanceInfoContainer._prototypeList[_selectedInstance];
        WSHeroStageInfo stage = huodong._stageList[_selectedStage];
        // Fills the global battle description that the formation page and battle start read,
        // before the formation page is opened.
        BattleInfo battle = new BattleInfo();
        battle._type = BattleType.PVE_NORMAL;
        battle._stageId = stage._id;
        battle._stageType = ixteTro.StageType.heroStage;
        battle._isLeft = true;
        battle._battleSceneId = stage._sceneId;
        Game.getGame()._battleInfo = battle;
        _rpgManageDelegate.OpenFormation(UIFormationType.Battle, stage._stageUnitList, null);
        // The pop panel is destroyed once the formation page opens.
        if (_popPanel)
        {
            Destroy(_popPanel);
        }
    }

    //扫荡
    private void WipeCallback()
    {
        // Repeats the attempt and strength checks from ChooseLevelCallback, since state may have
        // changed while the drop panel was open.
        if (!CheckAttackCount())
        {
            WSMessageDlg.DoModal(Language.Get("次数不足"), true);
            return;
        }
		
		WSHeroInstanceInfo huodong = Game.getGame()._wsHeroInstanceInfoContainer._prototypeList[_selectedInstance];

		//今天碰到了行动力
		if (!CheckStrength(huodong._strength))
		{
			return;
		}
        // Without a wipe item the player is asked to pay diamonds instead, and the request goes
        // out from MessageBoxCallback under tag 789.
        if (!_rpgManageDelegate.CheckWipeItem(1))
        {
            string msg = Language.Get("扫荡卷不足，将花费{0}个钻石来完成扫荡{1}次扫荡", new object[] { 1, 1 });
            WSMessageBox.DoModal(MessageBoxCallback, 789, Language.Get("提示"), msg, Language.Get("确定"), Language.Get("取消"), true);
            return;
        }
        SendStageWipeRequest(1);
    }

	//判断行动力是否足够
	private bool CheckStrength(int m)
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		// When strength is short it opens the strength purchase flow and reports failure, so the
		// caller just returns.
		if (playerInfo._dailyStrength < m)
		{
			_rpgManageDelegate.BuyStrength();
			return false;
		}
		return true;
	}

    //判断次数
    private bool CheckAttackCount()
    {
        WSHeroInstanceInfo huodong = Game.getGame()._wsHeroInstanceInfoContainer._prototypeList[_selectedInstance];
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        HeroInstanceInfo heroInstance = playerInfo._heroInstance.GetHeroInstance(huodong._id);
        // A missing record means the instance was never played, so attempts are treated as
        // available.
        if (heroInstance != null)
        {
            if (heroInstance.currentCount >= huodong._limitCount)
            {
                return false;
            }
        }
        return true;
    }

    //按关卡直接开启
    public void OpenSpecifiedLevels(int heroStageId)
    {
        WSHeroInstanceInfoContainer container = Game.getGame()._wsHeroInstanceInfoContainer;
        WSHeroInstanceInfo huodong = container.GetPrototypeByStageId(heroStageId);
        // Converts the stage id into its index within the instance, which the pop panel then
        // receives through _specifiedStageId.
        _specifiedStageId = huodong._stageIds.IndexOf(heroStageId);
        // Reuses the normal pick path, so the level check and guide handling apply here too.
        ChooseInstanceCallback(container._prototypeList.IndexOf(huodong));
    }

    private void SendStageWipeRequest(int count)
    {
        WSHeroInstanceInfo huodong = Game.getGame()._wsHeroInstanceInfoContainer._prototypeList[_selectedInstance];
        WSHeroStageInfo stage = huodong._stageList[_selectedStage];

        QuickFightRequest req = new QuickFightRequest();
        req.stageId = stage._id;
        req.count = count;
        req.stageType = ixteTro.StageType.heroStage;
        Stream stream = new MemoryStream();
        // The protobuf message is written to a memory stream and rewound to the start so Send
        // reads it from the first byte.
        Serializer.Serialize<QuickFightRequest>(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(5005, stream, true);
    }
	
	private void OnEnable()
	{
		// Registration is paired with removal in OnDisable, so replies are handled only while this
		// view is active.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	private void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            // Reply to SendRequestHeroInstance; a zero state means success and refreshes the pop
            // panel's attempt count.
            case CMD.CMD_HERO_INSTANCE:
                {
                    AllHeroInstanceResponse resp = Serializer.Deserialize<AllHeroInstanceResponse>(Game.BytesToStream(data));
                    if (resp.messageResponse.state == 0)
                    {
                        UpdatePopView();
                    }
                }
                break;
            case CMD.CMD_HERO_BUY_COUNT:
                {
                    HeroInstanceCountBuyResponse resp = Serializer.Deserialize<HeroInstanceCountBuyResponse>(Game.BytesToStream(data));
                    if (resp.messageResponse.state == 0)
                    {
                        UpdatePopView();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.CMD_QUICK_FIGHT:
                {
                    QuickFightResponse resp = Serializer.Deserialize<QuickFightResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_QUICK_FIGHT, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // On success each drop is applied to the player's inventory before the
                        // trophy panel displays the same results.
                        foreach (DropResult result in resp.dropResults)
                        {
                            Game.getGame()._playerInfo.UpdateItemsByDropresult(result, true);
                        }
                        GameObject temp = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UITrophyPanel", ".prefab", typeof(GameObject));
                        GameObject trophyObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, temp);
                        UITrophyScript trphyPanel = trophyObj.GetComponent<UITrophyScript>();
                        trphyPanel.init(resp.dropResults, false, ixteTro.StageType.heroStage);

                        //修改扫荡次数
                        Game.getGame().SendRequestHeroInstance(true);

                        Game.getGame().SendRequestCheckOneItem(Game.getGame()._config.WipeItemId);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.CMD_ONE_ITEM:
                {
                    // The drop panel reference stays set after the first stage pick, so the
                    // wipe-item count is refreshed only once a drop panel exists.
                    if (_dropPanel !=  null)
                    {
                        _dropPanel.UpdateWipeItemCount();
                    }
                }
                break;
        }
    }
}
