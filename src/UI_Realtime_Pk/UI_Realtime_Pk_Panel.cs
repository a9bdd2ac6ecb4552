/*
 * Runs the real-time ladder PvP lobby: it shows the player's ladder stats and the world and local
 * rank tables, and it drives matchmaking from search through to the battle result. Every server
 * reply comes in through OnReceiveEvent, which is registered only while the object is enabled. The
 * reply handlers update the fields that the click handlers later read, such as the remaining and
 * bought match counts and the cached rank lists. Matching runs in order: OnSearch opens the search
 * view and sends a search request, the search reply opens the match socket, and the success reply
 * stores the opponent data and starts the heartbeat. After a delay, OpenSearchSuccess shows the
 * result view, whose ready callback sends the ready request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;
using ProtoBuf;

public class UI_Realtime_Pk_Panel : UIBase, OWTableViewDelegate
{
    /// <summary>
    /// Selects which rank list the table reads. In Init and Local the local list is used, and only
    /// World reads the world list.
    /// </summary>
    private enum RankState
    {
        Init = 1,
        World = 2,
        Local = 3
    }

    public UISprite _icon;
    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelTitle;
    public UILabel _labelWin;
    public UILabel _labelWinContinue;
    public UILabel _labelScore;
    public UILabel _labelRank;
    public UILabel _labelDayScore;
    public UILabel _labelLeft;
    public UILabel _labelOpenTime;
    public GameObject _btnFormation;
    public GameObject _btnRule;
    public GameObject _btnShop;
    public GameObject _btnSearch;
    public GameObject _btnClose;
    public OWTableView _table;

    public GameObject _rankEmptyTip;
    public UISprite _spRankWorld;
    public UISprite _spRankLocal;

    private RPGManage _rpgManage;

    private UI_Realtime_Pk_Search _searchUI;
    private UI_Realtime_Pk_Search_Result _successUI;
    /// <summary>
    /// Match data from the search-success reply, kept until the delayed OpenSearchSuccess displays
    /// it.
    /// </summary>
    private MatchingSuccessResponse _successResp;

    private List<SkyLadderRankInfo> _rankListWorld = new List<SkyLadderRankInfo>();
    private List<SkyLadderRankInfo> _rankListLocal = new List<SkyLadderRankInfo>();
    private RankState _rankState = RankState.Init;

    /// <summary>
    /// The last successful init reply; its score is passed to the search result view.
    /// </summary>
    private SkyLadderInitResponse _myInfo;

    /// <summary>
    /// Set when a rank reply of that kind has arrived, even a failed one, not when the request is
    /// sent. The tab handlers use it to choose between showing the cached list and requesting it,
    /// and RefreshUI clears both.
    /// </summary>
    private bool _isSendRankWorld;
    private bool _isSendRankLocal;

    /// <summary>
    /// Matches left today and matches bought today, both taken from init and buy replies;
    /// IsMatchCountEnough checks them against the VIP allowance.
    /// </summary>
    private int _leftMatchCount;
    private int _buyMatchCount;

    public void Init(RPGManage rpgManage)
    {
        _table.Init(this);
        RefreshUI(rpgManage);
        // The handlers are passed as method-name strings, so renaming OnFormation, OnRule,
        // OnSearch, OnShop or Close breaks the binding to their buttons.
        WSUITools.GetOrAddUIButtonMessage(_btnFormation, gameObject, "OnFormation");
        WSUITools.GetOrAddUIButtonMessage(_btnRule, gameObject, "OnRule");
        WSUITools.GetOrAddUIButtonMessage(_btnSearch, gameObject, "OnSearch");
        WSUITools.GetOrAddUIButtonMessage(_btnShop, gameObject, "OnShop");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }


    /// <summary>
    /// Resets the per-visit state and asks the server for fresh data. The init reply fills the stat
    /// labels, and the world rank reply selects the world tab through ClickRankWorld. Clearing the
    /// two flags makes the next tab click fetch its list again instead of reusing the old one.
    /// </summary>
    public void RefreshUI(RPGManage rpgManage)
    {
        _rpgManage = rpgManage;
        _icon.spriteName = Game.getGame()._playerInfo._icon;
        _labelName.text = Game.getGame()._playerInfo._nickName;
        _labelLevel.text = Game.getGame()._playerInfo._level.ToString();
        _rankEmptyTip.SetActive(false);
        _isSendRankLocal = false;
        _isSendRankWorld = false;

        Config config = Game.getGame()._config;
        // Each time window is joined as open-close, so noon and night each appear as one range.
        _labelOpenTime.text = Language.Get("中午 {0} 晚上 {1}", new object[]
        {
            config._skyLadderOpenTimeNoon+"-"+config._skyLadderCloseTimeNoon,
            config._skyLadderOpenTimeNight+"-"+config._skyLadderCloseTimeNight
        });

        Game.getGame().SendSkyLadderInit();
        Game.getGame().SendSkyLadderRank();
    }

    #region "onclick"
    //退出界面
    void Close()
    {
        base.Close();
        // Stops the ladder heartbeat that a search success starts, before the panel object is
        // removed.
        GameDontDestroy.Instance.EndSkyLadderHeartBeat();
        UIRootManage.DelChild(gameObject);
    }

    void OnFormation()
    {
        if (_rpgManage != null)
            _rpgManage.OpenFormation(UIFormationType.JUST_SET);
    }

    void OnRule()
    {
        Game.getGame().ShowRuleUI("rule_realtimePK");
    }

    void OnSearch()
    {
        // Searching needs open hours and a match left. IsMatchCountEnough returns false whenever
        // it shows a dialog, including the purchase offer, so after buying a match the player must
        // tap Search again.
        if (Game.getGame().IsSkyLadderOpenTime())
        {
            if (!IsMatchCountEnough()) return;
            GameObject obj = PGResouceManage.Instance.InstantiateRes
                ("/package_UI/PvpRealtime/UI_Realtime_Pk_Search", typeof(GameObject), false) as GameObject;
            GameObject objUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

            _searchUI = objUI.GetComponent<UI_Realtime_Pk_Search>();
            // The search view gets OnSearchSuccessAnimFinish as its finish callback, and the
            // search request goes out only after _searchUI is set so the reply handlers can reach
            // it.
            _searchUI.Init(OnSearchSuccessAnimFinish);

            Game.getGame().SendSkyLadderSearch();
        }
        else WSMessageDlg.DoModal(Language.Get("还未到开放时间哦"));
    }

    void OnShop()
    {
        _rpgManage.OpenPage(UIPageName.Store, 8);
    }

    void OnSearchSuccessAnimFinish()
    {
        // Invoke finds the target by its string name, so OpenSearchSuccess must keep that name; it
        // runs one second after the search animation ends.
        Invoke("OpenSearchSuccess", 1.0f);
    }

    void OpenSearchSuccess()
    {
        // Does nothing until a search-success reply has been stored.
        if (_successResp != null)
        {
            GameObject obj = PGResouceManage.Instance.InstantiateRes
                ("/package_UI/PvpRealtime/UI_Realtime_Pk_Search_Result", typeof(GameObject), false) as GameObject;
            GameObject objUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

            _successUI = objUI.GetComponent<UI_Realtime_Pk_Search_Result>();
            // OnReady becomes the result view's ready callback, and the player's own score comes
            // from the last init reply.
            _successUI.Init(_successResp, OnReady, _myInfo.score);
        }
    }

    void OnReady()
    {
        Game.getGame().SendPvpReady();
    }

    /// <summary>
    /// 判断匹配次数是否充足
    /// </summary>
    /// <returns></returns>
    bool IsMatchCountEnough()
    {
        // Returns true only when a match is left; every other path shows a dialog and returns
        // false.
        if (_leftMatchCount > 0) return true;

        else
        {
            PlayerInfo playerInfo = Game.getGame()._playerInfo;
            WSVIPInfoContainer wsVipInfoContainer = Game.getGame()._wsVipInfoContainer;
            WSVIPInfo wsVipInfo = wsVipInfoContainer.GetPrototype(playerInfo._VIP);

            // Branches on whether today's purchases have reached the allowance for the player's
            // VIP level. Example: an allowance of 3 with 1 bought gives the purchase offer, priced
            // for purchase 2, with 3 - 1 = 2 purchases left.
            if (_buyMatchCount >= wsVipInfo._buySkyladderMatchCount)
            {
                // The player's VIP level is compared with the last entry of _prototypeList. At or
                // above it, only a closing message is shown; below it, a dialog tagged 100 can
                // open the VIP page.
                WSVIPInfo wsCurVipInfo = wsVipInfoContainer._prototypeList[wsVipInfoContainer._prototypeList.Count - 1];
                if (playerInfo._VIP >= wsCurVipInfo._level)
                {
                    WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), Language.Get("关闭"), null);
                }
                else
                {
                    string content = Language.Get("今日您已经重置{0}次了，购买更多次数需要更高的VIP等级", new object[] { _buyMatchCount.ToString() });
                    WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), content, Language.Get("查看特权"), Language.Get("关闭"));
                }
            }
            else
            {
                // The price is looked up for the next purchase number, _buyMatchCount + 1, and the
                // dialog is tagged 200 so MessageBoxCallback can recognise it.
                int diamond = wsVipInfoContainer.GetCostByCountWithFunc(_buyMatchCount + 1, WSVIPInfo.Func.SkyLadder);

                string content = Language.Get("是否花费{0}钻石购买次数？还可以购买{1}次", new object[] 
                    { diamond.ToString(), (wsVipInfo._buySkyladderMatchCount - _buyMatchCount).ToString() });
                WSMessageBox.DoModal(MessageBoxCallback, 200, Language.Get("提示"), content, Language.Get("确定"), Language.Get("取消"));
            }
        }
        return false;
    }

    /// <summary>
    /// userData tells the two dialogs apart, and only btnIndex 1 acts. For a purchase the price is
    /// recomputed from the current count, and the request is sent only if CheckPlayerDiamond
    /// accepts it; the new counts arrive later in the buy reply.
    /// </summary>
    void MessageBoxCallback(int userData, int btnIndex)
    {
        //去查看VIP
        if (userData == 100 && btnIndex == 1)
        {
            _rpgManage.OpenPage(UIPageName.VIPIntro, -1);
        }
        //确定购买
        if (userData == 200 && btnIndex == 1)
        {
            WSVIPInfoContainer wsVipInfoContainer = Game.getGame()._wsVipInfoContainer;
            int diamond = wsVipInfoContainer.GetCostByCountWithFunc(_buyMatchCount + 1, WSVIPInfo.Func.SkyLadder);
            if (!_rpgManage.CheckPlayerDiamond(diamond)) return;

            SendRequestBuySkyLadderMatchCount();
        }
    }

    #endregion

    #region "table"

    /// <summary>
    /// Any state other than World reads the local list, and an index past the list end yields null.
    /// Each cell gets OnItemClick and its index, so a tap opens the detail view for the same entry.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        List<SkyLadderRankInfo> currentList = new List<SkyLadderRankInfo>();
        if (_rankState == RankState.World) currentList = _rankListWorld;
        else currentList = _rankListLocal;

        if (index < currentList.Count)
        {
            GameObject obj = PGResouceManage.Instance.InstantiateRes
                ("/package_UI/PvpRealtime/UI_Realtime_Pk_Rank_Cell", typeof(GameObject), false) as GameObject;
            GameObject objUI = UIRootManage.AddChild(_table._uiTable.gameObject, obj);

            UI_Realtime_Pk_Rank_Cell cell = objUI.GetComponent<UI_Realtime_Pk_Rank_Cell>();
            cell.Init(OnItemClick, currentList[index], index);
            return cell;
        }
        return null;
    }

    /// <summary>
    /// Resolves the index against whichever list is current at tap time; an out-of-range index is
    /// ignored.
    /// </summary>
    void OnItemClick(int index)
    {
        List<SkyLadderRankInfo> currentList = new List<SkyLadderRankInfo>();
        if (_rankState == RankState.World) currentList = _rankListWorld;
        else currentList = _rankListLocal;

        if (index < currentList.Count)
        {
            GameObject obj = PGResouceManage.Instance.InstantiateRes
                ("/package_UI/PvpRealtime/UI_Realtime_Pk_Rank_Detail", typeof(GameObject), false) as GameObject;
            GameObject objUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

            UI_Realtime_Pk_Rank_Detail detailUI = objUI.GetComponent<UI_Realtime_Pk_Rank_Detail>();
            detailUI.Init(currentList[index]);
        }
    }

    /// <summary>
    /// Sends an empty purchase request under command 9016; the purchase reply handled in
    /// OnReceiveEvent updates the counts.
    /// </summary>
    public void SendRequestBuySkyLadderMatchCount()
    {
        SkyBuyMatchingCountRequest request = new SkyBuyMatchingCountRequest();
        System.IO.Stream _ms = new System.IO.MemoryStream();
        Serializer.Serialize<SkyBuyMatchingCountRequest>(_ms, request);
        // Rewinds the stream after serializing so Send reads from its start rather than from the
        // end.
        _ms.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send(9016, _ms);
    }

    /// <summary>
    /// Clicking the current tab does nothing. The tab sprites switch at once, but the state changes
    /// only after the local reply has arrived. The first click sends the request, and the reply
    /// handler calls this method again, which then shows the list or the empty tip.
    /// </summary>
    public void ClickRankLocal()
    {
        if (_rankState == RankState.Local) return;
        _spRankLocal.spriteName = "btn_liaotian1";
        _spRankWorld.spriteName = "btn_liaotian2";

        if (_isSendRankLocal)
        {
            _rankState = RankState.Local;
            _table.UpdateTable();

            if (_rankListLocal.Count > 0) _rankEmptyTip.SetActive(false);
            else _rankEmptyTip.SetActive(true);
        }
        else 
        {
            Game.getGame().SendSkyLadderRankLocal();
        }
    }

    /// <summary>
    /// Mirrors ClickRankLocal for the world list. The world tab is shown first because RefreshUI's
    /// rank reply calls this method while the state is still Init.
    /// </summary>
    public void ClickRankWorld()
    {
        if (_rankState == RankState.World) return;
        _spRankLocal.spriteName = "btn_liaotian2";
        _spRankWorld.spriteName = "btn_liaotian1";

        if (_isSendRankWorld)
        {
            _rankState = RankState.World;
            _table.UpdateTable();

            if (_rankListWorld.Count > 0) _rankEmptyTip.SetActive(false);
            else _rankEmptyTip.SetActive(true);
        }
        else
        {
            Game.getGame().SendSkyLadderRank();
        }
    }

    #endregion

    #region "event"
    public void OnEnable()
    {
        // The delegate is attached only while the object is enabled, so replies that arrive while
        // the panel is inactive are not handled here.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        // Each case deserializes its own reply type. A messageResponse.state of 0 means success,
        // and any other value shows the server message.
        switch ((CMD)cmd)
        {
            case CMD.CENTER_LOGIN:
                {
                    CenterLoginResponse resp = Serializer.Deserialize<CenterLoginResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.CENTER_LOGIN), resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                       
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SKY_LADDER_INIT:
                {
                    SkyLadderInitResponse resp = Serializer.Deserialize<SkyLadderInitResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.SKY_LADDER_INIT), resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        _labelTitle.text = Game.getGame()._wsSkyLadderTitleContainer.GetTitle(resp.score);
                        // Shows wins over total games; for example, 7 wins and 3 losses give 7 /
                        // 10.
                        _labelWin.text = resp.winCount.ToString() + " / " + (resp.winCount + resp.loseCount);
                        _labelWinContinue.text = resp.straightWinNum.ToString();
                        _labelScore.text = resp.score.ToString();
                        _labelRank.text = resp.rank.ToString();
                        _labelDayScore.text = resp.dayScore.ToString();
                        _labelLeft.text = resp.left.ToString();
                        // These counts feed IsMatchCountEnough, and _myInfo supplies the score for
                        // the search result view.
                        _leftMatchCount = resp.left;
                        _buyMatchCount = resp.buyCount;

                        _myInfo = resp;

                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        // The score and experience are also copied into the shared PlayerInfo.
                        playerInfo._skyladderScore = resp.score;
                        playerInfo._skyladderExperience = resp.experience;
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            case CMD.SKY_LADDER_BUY_MATCH_COUNT:
                {
                    SkyBuyMatchingCountResponse resp = Serializer.Deserialize<SkyBuyMatchingCountResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.SKY_LADDER_BUY_MATCH_COUNT), resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        _buyMatchCount = resp.buyCount;
                        _leftMatchCount = resp.left;
                        _labelLeft.text = resp.left.ToString();

                        // Player money is requested again after a purchase so the diamond balance
                        // is refreshed.
                        Game.getGame().SendRequestPlayerMoney(true);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            //世界排行榜
            case CMD.SKY_LADDER_RANK:
                {
                    SkyLadderRankResponse resp = Serializer.Deserialize<SkyLadderRankResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.SKY_LADDER_RANK), resp, 1);
                    // The flag is set before the state check, so a failed reply still marks the
                    // list as received, and later tab clicks show the cached list without asking
                    // again.
                    _isSendRankWorld = true;
                    if (resp.messageResponse.state == 0)
                    {
                        _rankListWorld.Clear();
                        // The reply's list replaces the cache, then ClickRankWorld switches the
                        // table to it.
                        _rankListWorld = resp.rankInfos;

                        ClickRankWorld();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            //本服排行榜
            case CMD.SKY_LADDER_LOCAL_RANK:
                {
                    SkyLadderRankLocalResponse resp = Serializer.Deserialize<SkyLadderRankLocalResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.SKY_LADDER_LOCAL_RANK), resp, 1);
                    _isSendRankLocal = true;
                    if (resp.messageResponse.state == 0)
                    {
                        _rankListLocal.Clear();
                        _rankListLocal = resp.rankInfos;

                        // Switches the table to the new local list in the same way the world reply
                        // does.
                        ClickRankLocal();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            //竞技场搜索
            case CMD.SKY_LADDER_SEARCH:
                {
                    MatchingResponse resp = Serializer.Deserialize<MatchingResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.SKY_LADDER_SEARCH), resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // The search view is checked before it receives the matching time, and a
                        // successful search opens the match server socket.
                        if (_searchUI != null)
                        {
                            _searchUI.InitTime(resp.matchingTime);
                        }

                        //连接竞技场远程服务器
                        Game.getGame().CreateSocketCenterServer();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                        // A failed search also closes the search view.
                        if (_searchUI != null)
                        {
                            _searchUI.Close();
                        }
                    }
                }
                break;
            //竞技场搜索成功
            case CMD.SKY_LADDER_SEARCH_SUCCESS:
                {
                    MatchingSuccessResponse resp = Serializer.Deserialize<MatchingSuccessResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.SKY_LADDER_SEARCH_SUCCESS), resp, 1);
                    // Stored for OpenSearchSuccess, which runs after the search view's animation
                    // callback and the one-second delay.
                    _successResp = resp;
                    _searchUI.SearchFinish();

                    //开始发送心跳包
                    GameDontDestroy.Instance.StartSkyLadderHeartBeat();
                }
                break;
            case CMD.CMD_PVP_START:
                {
                    // Starts the battle without the formation step.
                    if (_rpgManage != null)
                        _rpgManage.StartBattleNoFormation();
                }
                break;
            //对方离线
            case CMD.CMD_PVP_OFFLINE:
                {
                    // When the opponent drops, the search view closes and the result view's
                    // countdown stops; confirming the message closes any remaining views through
                    // ExistConfirm.
                    if (_searchUI != null) _searchUI.Close();
                    if (_successUI != null) _successUI.StopCount();
                    WSMessageBox.DoModal(ExistConfirm, 0, Language.Get("提示"), Language.Get("对方已经掉线"), Language.Get("确定"), null, true);
                }
                break;
            //获得战斗结果
            case CMD.CMD_FIGHT_END:
                {
                    ixteTro.FightEndResponse resp = ProtoBuf.Serializer.Deserialize<ixteTro.FightEndResponse>(Game.BytesToStream(data));

                    PlayerInfo playerInfo = Game.getGame()._playerInfo;                    

                    GameObject obj = PGResouceManage.Instance.InstantiateRes
                        ("/package_UI/Battle/UI_Battle_Result_Skyladder", typeof(GameObject), false) as GameObject;
                    GameObject objUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);

                    //竞技场结算界面
                    UI_Battle_Result_Skyladder result = objUI.GetComponent<UI_Battle_Result_Skyladder>();
                    // The result screen gets the stored battle data from PlayerInfo and
                    // ShowResultCallback. The drops are then applied to the player's items, and a
                    // fresh init request refreshes the ladder stats.
                    result.Init(resp.dropResults, ShowResultCallback, playerInfo._skyLadderInfo._battleResp, resp.isVictory);
                    playerInfo.UpdateItemsByDropresult(resp.dropResults);

                    Game.getGame().SendSkyLadderInit();

                    // The search and result views are closed here only after a defeat.
                    if (!resp.isVictory)
                    {
                        if (_searchUI != null) _searchUI.Close();
                        if (_successUI != null) _successUI.Close();
                    }
                }
                break;
            //匹配取消返回结果
            case CMD.PVP_CANCEL:
                {
                    FightPvpCancelResponse resp = Serializer.Deserialize<FightPvpCancelResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.PVP_CANCEL), resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // A confirmed cancel closes both views and disconnects the match server
                        // socket.
                        if (_searchUI != null) _searchUI.Close();
                        if (_successUI != null) _successUI.Close();
                        Game.getGame().DisconnetSocketCenterServer();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg);
                    }
                }
                break;
            //准备返回结果
            case CMD.CMD_PVP_READY:
                {
                    PVPReadyResponse resp = Serializer.Deserialize<PVPReadyResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD.CMD_PVP_READY), resp, 1);
                    // Only a failed ready reply is handled: both views close, the heartbeat ends
                    // and the match socket disconnects.
                    if (resp.messageResponse.state != 0)
                    {
                        if (_searchUI != null) _searchUI.Close();
                        if (_successUI != null) _successUI.Close();
                        WSMessageDlg.DoModal(resp.messageResponse.msg);

                        GameDontDestroy.Instance.EndSkyLadderHeartBeat();
                        Game.getGame().DisconnetSocketCenterServer();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The default parameters let this serve as the message box callback; only btnIndex 1 closes
    /// the views.
    /// </summary>
    void ExistConfirm(int userData = 0, int btnIndex = 0)
    {
        if (btnIndex == 1)
        {
            if (_searchUI != null)
                _searchUI.Close();

            if (_successUI != null)
                _successUI.Close();
        }
    }

    void ShowResultCallback()
    {
        // Clears the stored ladder battle data once the result screen calls back.
        Game.getGame()._playerInfo._skyLadderInfo.ResetAll();
    }
    #endregion
}
