/*
 * Drives the normal arena page: it shows the player's battle lineup and power, the reward
 * countdown, the remaining attack count, and a list of opponents sorted by rank. RefreshUI hides
 * the centre and bottom sections and requests arena and record data. OnReceiveEvent handles each
 * server reply, and an ARENA_INIT reply goes to InitUI, which stores the response, shows the
 * sections and decides what the change button does. While the page is enabled, UpdateTime counts
 * the reward and cooldown timers down once a second. A server push sets _needRefresh, which blocks
 * challenging and changing opponents until the player accepts a refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Normal_Pk_Panel : UIBase
{
    public GameObject _btnBack;

    public UILabel _labelRewardTime;

    public UILabel _labelMyPower;
    public GameObject _btnFormation;
    public List<UI_General_Head_No_Name> _myGeneralList = new List<UI_General_Head_No_Name>();

    public UILabel _labelMyRank;
    public GameObject _btnList;

    public GameObject _btnRecord;
    public GameObject _btnShop;

    public GameObject _btnRule;

    public UILabel _labelCount;

    public GameObject _timeNextUI;

    public GameObject _costUI; 
    public UILabel _labelCdTime;
    public UILabel _labelCost;

    public GameObject _btnChange;
    public UILabel _labelChange;

    public GameObject _centerUI;
    public GameObject _bottomUI;

    public UICoverCountDown _coverCountDown;

    public List<UI_Normal_Pk_Enemy> _enemyList = new List<UI_Normal_Pk_Enemy>();
    
    private RPGManage _rpgManage;
    /// <summary>
    /// Latest ARENA_INIT response; it stays null until the first successful reply, and UpdateTime
    /// and OnRule check for that.
    /// </summary>
    private ixteTro.ShowArenaResponse _arenaInfo;
    /// <summary>
    /// Milliseconds until the reward settles; UpdateTime lowers it by 1000 on each tick.
    /// </summary>
    private long _timeToReward = 0;
    /// <summary>
    /// Milliseconds of attack cooldown left; a value above zero means a challenge first offers a
    /// paid reset.
    /// </summary>
    private long _timeToNextAttack = 0;
    /// <summary>
    /// Set by an ARENA_NEED_REFRESH push and cleared only in ServerRefreshOk.
    /// </summary>
    private bool _needRefresh = false;
    #region 外部接口

    /// <summary>
    /// Loads the data first, then binds each button by the name of a method on this object, so
    /// renaming those methods breaks the buttons.
    /// </summary>
    public void Init(RPGManage rpgMange)
    {
        this._rpgManage = rpgMange;
        RefreshUI();

        WSUITools.GetOrAddUIButtonMessage(_btnFormation, gameObject, "OnFormation");
        WSUITools.GetOrAddUIButtonMessage(_btnRule, gameObject, "OnRule");
        WSUITools.GetOrAddUIButtonMessage(_btnList, gameObject, "OnRankList");
        WSUITools.GetOrAddUIButtonMessage(_btnRecord, gameObject, "OnRecord");
        WSUITools.GetOrAddUIButtonMessage(_btnShop, gameObject, "OnShop");

        WSUITools.GetOrAddUIButtonMessage(_btnBack, gameObject, "Close");
    }

	/// <summary>
	/// 刷新/初始化 (界面数据)
	/// </summary>
    public void RefreshUI()
    {
        // The data-driven sections stay hidden until InitUI receives a successful arena reply.
        _centerUI.SetActive(false);
        _bottomUI.SetActive(false);
        _coverCountDown.gameObject.SetActive(false);

        _labelRewardTime.text = string.Empty;

        InitMyInfo();

        Game.getGame().SendArenaInit(true);   
        // The record reply only sets the red-dot state of the record button.
        Game.getGame().SendArenaRecord(); // 请求竞技场是否有新纪录信息

    }

    void RefreshAfterRecord()
    {
        // Passed to the record form as its callback: it clears the record button's update mark and
        // asks for fresh arena data.
        Global.SetObjectUpdateState(_btnRecord, false);
        Game.getGame().SendArenaInit(true);
    }

    #endregion

    #region 数据初始化

    /// <summary>
    /// Fills the head slots in order with the current battle generals and hides the slots left
    /// over; for example, 3 generals and 5 slots leave slots 3 and 4 hidden.
    /// </summary>
    void InitMyInfo()
    {
        List<GeneralInfo> generalList = Game.getGame()._playerInfo.CurBattleGeneralList();
        int i = 0;
        for (; i < generalList.Count && i < _myGeneralList.Count; i++)
        {
            _myGeneralList[i].gameObject.SetActive(true);
            _myGeneralList[i].Init(generalList[i]);
        }

        for (; i < _myGeneralList.Count; i++)
        {
            _myGeneralList[i].gameObject.SetActive(false);
        }

        _labelMyPower.text = Language.Get("战力:{0}", Game.getGame()._playerInfo.CurBattlePower().ToString());
    }

    /// <summary>
    /// Each request is serialized empty, rewound to position 0 so Send reads it from the start, and
    /// sent under its own command number.
    /// </summary>
    void SendChangeEnemy()
    {
        ixteTro.SearchPlayerRequest req = new ixteTro.SearchPlayerRequest();
        System.IO.Stream msg = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.SearchPlayerRequest>(msg, req);
        msg.Seek(0, System.IO.SeekOrigin.Begin);

        Game.getGame().Send(9002, msg, true);
    }

    void SendResetCd()
    {
        ixteTro.ArenaResetCdRequest req = new ixteTro.ArenaResetCdRequest();
        System.IO.Stream msg = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.ArenaResetCdRequest>(msg, req);
        msg.Seek(0, System.IO.SeekOrigin.Begin);

        Game.getGame().Send(9007, msg, true);
    }

    void SendBuyCount()
    {
        ixteTro.ArenaBuyCountRequest req = new ixteTro.ArenaBuyCountRequest();
        System.IO.Stream msg = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<ixteTro.ArenaBuyCountRequest>(msg, req);
        msg.Seek(0, System.IO.SeekOrigin.Begin);

        Game.getGame().Send(9008, msg, true);
    }

    #endregion

    #region 界面逻辑

    void OnFormation()
    {
        if (_rpgManage != null)
        {
            // RefreshUI is passed as the callback so the lineup and power are reloaded after the
            // formation changes.
            _rpgManage.OpenFormation(UIFormationType.Arena, null, RefreshUI, null);
        }
    }

    void OnRankList()
    {
        if (_rpgManage != null)
        {
            _rpgManage.OpenPage(UIPageName.Ranking, 4);
        }
    }

    void OnRecord()
    {
        GameObject form = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PVP/UI_Normal_Pk_Record", ".prefab", typeof(GameObject), false);
        GameObject uiChild = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, form);
        
        UI_Normal_Pk_Record rdForm = uiChild.GetComponent<UI_Normal_Pk_Record>();
        rdForm.Init(RefreshAfterRecord);
        
    }

    void OnRule()
    {
        GameObject form = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PVP/UI_Normal_Pk_Rule", ".prefab", typeof(GameObject), false);
        GameObject uiChild = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, form);
        
        UI_Normal_Pk_Rule ruleForm = uiChild.GetComponent<UI_Normal_Pk_Rule>();
        // Rank details reach the rule form only once arena data has arrived; before that it is
        // opened without Init.
        if (_arenaInfo != null)
        {
            ruleForm.Init(_arenaInfo.rankOrder, _arenaInfo.maxRankOrder);
        }
    }

    void OnShop()
    {
        _rpgManage.OpenPage(UIPageName.Store, 3);
    }

    /// <summary>
    /// Hides the base page and then removes this object from the UI root.
    /// </summary>
    void Close()
    {
        // 关闭界面
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    #endregion

    #region 网络事件接收

    /// <summary>
    /// The receive handler and the one-second timer are registered and removed together, so neither
    /// runs while the page is disabled; the first tick comes one second after enabling.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
        InvokeRepeating("UpdateTime", 1, 1);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
        CancelInvoke("UpdateTime");
    }

    private void UpdateTime()
    {
        if (_arenaInfo == null)
            return;

        // Milliseconds are split into hh:mm:ss; for example, 3,723,000 shows as 01:02:03, and the
        // next tick starts from 3,722,000.
        if (_timeToReward > 0)
        {
            _labelRewardTime.text = string.Format("{0:00}", (_timeToReward / 3600000)) + ":" + string.Format("{0:00}", (_timeToReward % 3600000) / 60000) + ":" + string.Format("{0:00}", (_timeToReward % 60000) / 1000);
            _timeToReward -= 1000;
        }
        else
        {
            _labelRewardTime.text = Language.Get("正在结算中……");
        }

        // The cooldown is only shown while attacks remain; with none left, the buy-count state set
        // by InitUI stays as it is.
        int CountLeft = _arenaInfo.maxAttackCount - _arenaInfo.attackCount;
        if (CountLeft > 0)
        {
            if (_timeToNextAttack > 0)
            {
                // Shows only minutes and seconds; for example, 125,000 ms gives 02:05, and whole
                // hours are dropped by the modulo.
                _labelCdTime.text = string.Format("{0:00}", (_timeToNextAttack % 3600000) / 60000) + ":" + string.Format("{0:00}", (_timeToNextAttack % 60000) / 1000);
                _timeToNextAttack -= 1000;
            }
            else
            {
                // When the cooldown runs out, the button switches from the paid reset to changing
                // opponents without waiting for a server reply.
                _labelCdTime.text = "00:00:00";
                _timeNextUI.SetActive(false);
                _costUI.SetActive(false);
                _labelChange.text = Language.Get("换一批");
                WSUITools.GetOrAddUIButtonMessage(_btnChange, gameObject, "OnChangeEnemy");
            }
        }
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.ARENA_INIT:
                // Only a zero state is treated as success; on a failed init reply the page stays
                // in its hidden state.
                ixteTro.ShowArenaResponse arenaInfo = ProtoBuf.Serializer.Deserialize<ixteTro.ShowArenaResponse>(Game.BytesToStream(data));
                if (arenaInfo.messageResponse.state == 0)
                {
                    Game.getGame()._playerInfo._arenaInfo._myRankChange = false;
                    InitUI(arenaInfo);
                }
                break;
            case CMD.ARENA_CHANGE_ENEMY:
                ixteTro.SearchPlayerResponse search = ProtoBuf.Serializer.Deserialize<ixteTro.SearchPlayerResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ARENA_CHANGE_ENEMY, search, 1);
                if (search.messageResponse.state == 0)
                {
                    // Only as many opponents as there are entry slots get filled, in rank order;
                    // entries without a matching opponent keep their earlier content.
                    search.arenaPlayerInfos.Sort(SortByRank);
                    for (int i = 0; i < _enemyList.Count && i < search.arenaPlayerInfos.Count; i++ )
                    {
                        _enemyList[i].Init(search.arenaPlayerInfos[i], OnChanllenge);
                    }
                }
                else
                {
                    WSMessageDlg.DoModal(search.messageResponse.msg, true);
                }
                break;
            case CMD.ARENA_RECORD:
                ixteTro.ShowArenaRecordResponse record = ProtoBuf.Serializer.Deserialize<ixteTro.ShowArenaRecordResponse>(Game.BytesToStream(data));
                if (record.messageResponse.state == 0)
                {
                    bool needRed = Game.getGame().CheckArenaRecordNewMsg(record.recordInfos);
                    Global.SetObjectUpdateState(_btnRecord, needRed);
                }
                else
                {
                    WSMessageDlg.DoModal(record.messageResponse.msg, true);
                }
                break;

            // After a successful reset, the arena state and the player's currency are requested
            // again, so the button state comes from a new ARENA_INIT.
            case CMD.ARENA_RESET_CD:
                ixteTro.ArenaResetCdResponse resetCd = ProtoBuf.Serializer.Deserialize<ixteTro.ArenaResetCdResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ARENA_RESET_CD, resetCd, 1);
                if (resetCd.messageResponse.state == 0)
                {
                    Game.getGame().SendArenaInit(true);
                    Game.getGame().SendRequestPlayerMoney(true);
                }
                else
                {
                    WSMessageDlg.DoModal(resetCd.messageResponse.msg, true);
                }
                break;

            case CMD.ARENA_BUY_COUNT:
                ixteTro.ArenaBuyCountResponse buyCount = ProtoBuf.Serializer.Deserialize<ixteTro.ArenaBuyCountResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ARENA_BUY_COUNT, buyCount, 1);
                if (buyCount.messageResponse.state == 0)
                {
                    // The purchase count is updated locally at once, before the new arena data
                    // arrives.
                    _arenaInfo.buyArenaCount = buyCount.buyArenaCount;
                    Game.getGame().SendArenaInit(true);
                    Game.getGame().SendRequestPlayerMoney(true);
                }
                else
                {
                    WSMessageDlg.DoModal(buyCount.messageResponse.msg, true);
                }
                break;
            case CMD.ARENA_NEED_REFRESH:
                ixteTro.DefenseMessageResponse refresh = ProtoBuf.Serializer.Deserialize<ixteTro.DefenseMessageResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ARENA_NEED_REFRESH, refresh, 1);
                // The payload is only logged; receiving this command is enough to set the flag.
                _needRefresh = true;
                break;
        }
    }

    #endregion

    #region 刷新界面
    private void InitUI(ixteTro.ShowArenaResponse resp)
    {
        _arenaInfo = resp;
        _timeToReward = resp.nextAwardTime;
        _timeToNextAttack = resp.nextAttackTime;

        _centerUI.SetActive(true);
        _bottomUI.SetActive(true);
        // Called once at once so the labels are correct before the first repeating tick; this also
        // lowers both timers by 1000.
        UpdateTime();

        // A rank of zero or less is shown as no ranking.
        if (_arenaInfo.rankOrder > 0) 
        {
            _labelMyRank.text = _arenaInfo.rankOrder.ToString();
        }
        else
        {
            _labelMyRank.text = Language.Get("无排名");
        }

        int CountLeft = _arenaInfo.maxAttackCount - _arenaInfo.attackCount;
        _labelCount.text = CountLeft.ToString() + "/" + _arenaInfo.maxAttackCount.ToString();

        // The change button has three roles: paid cooldown reset while attacks remain but the
        // cooldown runs, changing opponents when no cooldown runs, and buying attacks when none
        // are left.
        if (CountLeft > 0)
        {
            if (_timeToNextAttack > 0)
            {
                _timeNextUI.SetActive(true);
                _costUI.SetActive(true);
                _labelCost.text = _arenaInfo.cleanAttackTimeCost.ToString();
                _labelChange.text = Language.Get("立即重置");
                WSUITools.GetOrAddUIButtonMessage(_btnChange, gameObject, "OnCleanCdTime");
            }
            else
            {
                _timeNextUI.SetActive(false);
                _costUI.SetActive(false);
                _labelChange.text = Language.Get("换一批");
                WSUITools.GetOrAddUIButtonMessage(_btnChange, gameObject, "OnChangeEnemy");
            }
        }
        else
        {
            _timeNextUI.SetActive(false);
            _costUI.SetActive(false);
            _labelChange.text = Language.Get("购买次数");
            WSUITools.GetOrAddUIButtonMessage(_btnChange, gameObject, "OnBuyAttackCount");
        }

        _arenaInfo.arenaPlayerInfos.Sort(SortByRank);
        for (int i = 0; i < _enemyList.Count && i < _arenaInfo.arenaPlayerInfos.Count; i++)
        {
            _enemyList[i].Init(_arenaInfo.arenaPlayerInfos[i], OnChanllenge);
        }

        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        PGGuideManage guideManage = playerInfo._guideManage;
        // During the arena tutorial step, the guide points at the battle button of the third
        // opponent entry.
        if (guideManage.CheckCurGuide(WSGuideType.ARENA))
        {
            UIGuideNewManage.Show(
                string.Empty,
                _enemyList[2]._btnBattle,
                null,
                true);
        }
    }

    /// <summary>
    /// The challenge path checks in this order: pending refresh, then attacks left, then cooldown;
    /// only when all pass is a PVP battle set up against the chosen rank.
    /// </summary>
    private void OnChanllenge(int rank)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        PGGuideManage guideManage = playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.ARENA))
        {
            // Ends the tutorial highlight on the third entry's battle button when any challenge is
            // pressed.
            UIGuideNewManage.ResetParent(_enemyList[2]._btnBattle);
        }

        if (_needRefresh)
        {
            WSMessageBox.DoModal(ServerRefreshOk, 0,
                Language.Get("提示"),
                Language.Get("您的排名已发生变化"),
                Language.Get("刷新"), null,
                true);
            return;
        }

        int CountLeft = _arenaInfo.maxAttackCount - _arenaInfo.attackCount;
        if (CountLeft > 0)
        {
            if (_timeToNextAttack > 0)
            {
                OnCleanCdTime();
            }
            else
            {
                // The battle details are stored on the game before the formation page opens, so
                // that page can read them.
                BattleInfo info = new BattleInfo();
                info._type = BattleType.PVP_NORMAL;
                info._battleSceneId = Game.getGame()._config.PVPSceneId;
                info._isLeft = true;
                info._selfRoleId = Game.getGame()._playerInfo._roleId;
                info._enemyRoleId = 0;
                info._attackRank = rank;
                Game.getGame()._battleInfo = info;
                _rpgManage.OpenFormation(UIFormationType.Battle);
            }
        }
        else
        {
            OnBuyAttackCount();
        }
    }

    /// <summary>
    /// The player's VIP level limits how many attack purchases can be made; the highest level is
    /// taken from the last entry of the prototype list.
    /// </summary>
    private void OnBuyAttackCount()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
        
        WSVIPInfo vipInfo = vipContainer.GetPrototype(playerInfo._VIP);
        if (_arenaInfo.buyArenaCount >= vipInfo._buyArenaCount)
        {
            WSVIPInfo maxVipInfo = vipContainer._prototypeList[vipContainer._prototypeList.Count - 1];
            // A player already at the highest VIP level cannot buy more today; below it, the
            // player is offered the VIP page instead.
            if (playerInfo._VIP >= maxVipInfo._level)
            {
                // 今日次数用完
                WSMessageBox.DoModal(null, 0,
                    Language.Get("提示"),
                    Language.Get("今天的次数已用完，明天再来吧"),
                    Language.Get("关闭"), null,
                    false);
            }
            else
            {
                string strMsg = Language.Get("今日您已经重置{0}次了，购买更多次数需要更高的VIP等级", _arenaInfo.buyArenaCount.ToString());
                //需要提升VIP等级
                WSMessageBox.DoModal(MessageBoxCallback, 100,
                    Language.Get("提示"),
                    strMsg,
                    Language.Get("查看特权"),
                    Language.Get("关闭"),
                    false);
            }
        }
        else
        {
            // The price is that of the next purchase. For example, with an allowance of 5 and 2
            // bought, the third purchase is priced and 3 more are offered.
            int curCost = vipContainer.GetCostByCountWithFunc(_arenaInfo.buyArenaCount + 1, WSVIPInfo.Func.Arena);
            string strMsg = Language.Get("是否花费{0}钻石购买次数？还可以购买{1}次",
                    curCost.ToString(), (vipInfo._buyArenaCount - _arenaInfo.buyArenaCount).ToString());
            //可以继续购买
            WSMessageBox.DoModal(MessageBoxCallback, 200,
                Language.Get("提示"),
                strMsg,
                Language.Get("确定"),
                Language.Get("关闭"), 
                false);
        }
    }

    /// <summary>
    /// userData tells the two dialogs apart: 100 is the VIP prompt and 200 the purchase
    /// confirmation; btnIndex 1 is the confirm button in both.
    /// </summary>
    private void MessageBoxCallback(int userData, int btnIndex)
    {
        if (userData == 100)
        {
            // 跳转到VIP界面
            if (btnIndex == 1)
            {
                _rpgManage.OpenPage(UIPageName.VIPIntro, -1);
            }
        }
        else if (userData == 200)
        {
            if (btnIndex == 1)
            {
                PlayerInfo playerInfo = Game.getGame()._playerInfo;
                WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
                // The cost is worked out again at confirm time, and the diamond check runs before
                // the request is sent.
                int curCost = vipContainer.GetCostByCountWithFunc(_arenaInfo.buyArenaCount + 1, WSVIPInfo.Func.Arena);

                if (!_rpgManage.CheckPlayerDiamond(curCost))
                    return;

                SendBuyCount();
            }
        }
    }

    // 消除冷却
    private void OnCleanCdTime()
    {
        WSMessageBox.DoModal(OnCleanCdTimeOk, 1,
            Language.Get("提示"),
            Language.Get("重置时间将花费{0}钻石", _arenaInfo.cleanAttackTimeCost.ToString()),
            Language.Get("确定"), Language.Get("取消"),
            true);
    }

    /// <summary>
    /// The count parameter receives the dialog's user data, which is not used here.
    /// </summary>
    private void OnCleanCdTimeOk(int count, int btnIndex)
    {
        if (btnIndex == 1)
        {
            if (!_rpgManage.CheckPlayerDiamond(_arenaInfo.cleanAttackTimeCost))
                return;

            SendResetCd();
        }
    }

    private void OnChangeEnemy()
    {
        if (_needRefresh)
        {
            WSMessageBox.DoModal(ServerRefreshOk, 0,
                Language.Get("提示"),
                Language.Get("您的排名已发生变化"),
                Language.Get("刷新"), null,
                true);
            return;
        }

        // While the cover countdown is active, new change requests are ignored; each accepted
        // request starts a 3-second countdown.
        if (_coverCountDown.gameObject.activeSelf)
            return;

        SendChangeEnemy();
        _coverCountDown.StartCountDown(3);
    }

    private void ServerRefreshOk(int userData, int btnIndex)
    {
        // Any button of the refresh dialog reloads the page and clears the flag.
        RefreshUI();
        _needRefresh = false;
    }   

    /// <summary>
    /// Sorts ranked players by ascending rank and puts those with a rank of zero or less after
    /// them; for example, ranks 5, 0, 2 become 2, 5, 0.
    /// </summary>
    private int SortByRank(ixteTro.ArenaPlayerInfo a, ixteTro.ArenaPlayerInfo b)
    {
        if (a.playerRankOrder <= 0)
            return b.playerRankOrder <= 0 ? 0 : 1;

        if (b.playerRankOrder <= 0)
            return -1;

        return a.playerRankOrder.CompareTo(b.playerRankOrder);
    }


    #endregion

}
