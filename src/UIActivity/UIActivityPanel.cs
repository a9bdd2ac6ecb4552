/*
 * Drives the activity screen, which has a table of activity cells on the left and a detail view on
 * the right for the selected activity. Init registers the panel as the table's delegate and asks
 * the server for activity data. While the panel is enabled, the ACTIVITY_CHECK reply arrives in
 * OnReceiveEvent, which calls InitUI to fill the table and select the first activity. Selecting an
 * activity replaces _rightChild with that activity's prefab and initialises the component that
 * matches its type. Award, fund and exchange replies change the cached activity data on the game's
 * player info, then refresh the component on _rightChild if it is of the expected kind.
 */
using System;
using System.Collections.Generic;
using ixteTro;

public class UIActivityPanel : UIBase, OWTableViewDelegate
{
    /// <summary>
    /// Passing this panel to its Init makes the table call back into ConfigCellAtTable when it
    /// builds cells; SetSelect walks its _cellList.
    /// </summary>
    public OWTableView _table;
    /// <summary>
    /// Parent object that the selected activity's detail prefab is attached under.
    /// </summary>
    public UnityEngine.GameObject _rightPos;
    /// <summary>
    /// The detail object currently shown. OnItemClick destroys and replaces it on each new
    /// selection, and the network handlers look up their refresh components on it.
    /// </summary>
    private UnityEngine.GameObject _rightChild;
    /// <summary>
    /// The activity found by the last OnItemClick lookup. It is overwritten even when that lookup
    /// returns null.
    /// </summary>
    private PGActivityInfo _curInfo;
    /// <summary>
    /// Used only after a successful fund purchase, to refresh the player data display once diamonds
    /// have changed.
    /// </summary>
    private RPGManage _rpgDelegate;
    private int _lastSelectId = -1;

    /// <summary>
    /// The activity request is asynchronous. Its reply is handled only if OnReceiveEvent is
    /// registered, which happens in OnEnable, so the panel must be enabled when the reply comes
    /// back for InitUI to run.
    /// </summary>
    public void Init(RPGManage rpg)
    {
        _rpgDelegate = rpg;
        _table.Init(this);
        // Request all the activity message from the server.
        Game.getGame().SendActivityCheck();
    }

    /// <summary>
    /// Runs after a successful ACTIVITY_CHECK reply. UpdateTable rebuilds the cells through
    /// ConfigCellAtTable, and the first activity is then auto-selected. With an empty activity list
    /// the table is built but the right side stays empty.
    /// </summary>
    public void InitUI()
    {
        _table.UpdateTable();

        // Cells and selection both read the shared activity manager on the game's player info, not
        // a copy kept by this panel.
        PGActivityManage ac = Game.getGame()._playerInfo._activityInfo;
        if (ac._activityList.Count > 0)
        {
            OnItemClick(ac._activityList[0]._id);
        }
    }

    /// <summary>
    /// Builds the cell for one row. An index at or past the activity count returns null. Otherwise
    /// the cell prefab is instantiated and attached under the table's _uiTable. The cell is given
    /// its activity entry and OnItemClick as its click callback, so clicking a cell selects that
    /// activity by id.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        PGActivityManage ac = Game.getGame()._playerInfo._activityInfo;
        if (index < ac._activityList.Count)
        {
            UnityEngine.GameObject pObject = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Cell", ".prefab", typeof(UnityEngine.GameObject));
            UnityEngine.GameObject item = UIRootManage.AddChild(table._uiTable.gameObject,
                pObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIActivityCell cell = item.GetComponent<UIActivityCell>();
            cell.Init(ac._activityList[index], OnItemClick);
            return cell;
        }

        return null;
    }

    /// <summary>
    /// Shows the detail view for the activity with this id. If no activity has the id, the method
    /// returns before touching the right side. Otherwise it replaces _rightChild with the prefab
    /// named in the activity's base info and chooses by type which data to fetch and which
    /// component to initialise. If either of those is missing, the prefab stays attached but is not
    /// initialised. The cells are re-highlighted at the end.
    /// </summary>
    private void OnItemClick(int id)
    {
        PGActivityManage ac = Game.getGame()._playerInfo._activityInfo;
        _curInfo = ac.FindActivity(id);
        if (_curInfo == null || _lastSelectId == _curInfo._id)
        {
            return;
        }

        // Destory previous UI object.
        if (_rightChild != null)
        {
            // Destroying the old detail first keeps at most one detail object under _rightPos from
            // this panel.
            PGResouceManage.Instance.DestroyRes(_rightChild);
        }

        UnityEngine.GameObject pObject = (UnityEngine.GameObject)PGResouceManage.Instance.InstantiateRes(
               _curInfo._baseInfo._prefab, ".prefab", typeof(UnityEngine.GameObject));
        _rightChild = UIRootManage.AddChild(_rightPos, pObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

        // Init the UI content.
        WSActivityType type = _curInfo._baseInfo._type;
        // All of these counting and charge types share one data shape, fetched with
        // FindActivityNormal, and one component, UIActivityRightNormal.
        if (type == WSActivityType.Normal_Charge
            || type == WSActivityType.Normal_Consume
            || type == WSActivityType.Normal_Level
            || type == WSActivityType.Normal_Seven
            || type == WSActivityType.Normal_Count_Common_Stage
            || type == WSActivityType.Normal_Count_Elite_Stage
            || type == WSActivityType.Normal_Count_Arena
            || type == WSActivityType.Normal_Count_SkyLadder
            || type == WSActivityType.Normal_Count_SkyLadder_Win
            || type == WSActivityType.Normal_Count_Store_Refresh
            || type == WSActivityType.Normal_Count_Jade_Compose
            || type == WSActivityType.Normal_Count_Jade_Rob
            || type == WSActivityType.Normal_Charge_Continue )
        {
            PGActivityNormalInfo normalInfo = ac.FindActivityNormal(id);
            UIActivityRightNormal normal = _rightChild.GetComponent<UIActivityRightNormal>();
            if (normalInfo != null && normal != null)
            {
                normal.Init(normalInfo);
            }
        }
        else if (type == WSActivityType.Rank_Arena
            || type == WSActivityType.Rank_Skyladder)
        {
            // Both rank types use the rank data and the UIActivityRightRank component.
            PGActivityRankInfo rankInfo = ac.FindActivityRank(id);
            UIActivityRightRank rank = _rightChild.GetComponent<UIActivityRightRank>();
            if (rankInfo != null && rank != null)
            {
                rank.Init(rankInfo);
            }
        }
        else if (type == WSActivityType.Describe_Thank)
        {
            PGActivityDescribeInfo describeInfo = ac.FindActivityDescribe(id);
            UIActivityRightDescribe describe = _rightChild.GetComponent<UIActivityRightDescribe>();
            if (describeInfo != null && describe != null)
            {
                describe.Init(describeInfo);
            }
        }
        else if (type == WSActivityType.Fund_Welfare)
        {
            // The two fund types are not looked up by id. Each reads a single field on the
            // manager, _welfareInfo or _fundInfo. The welfare view also gets OpenFund so it can
            // switch the panel to the grow fund.
            PGActivityFundInfo fundInfo = ac._welfareInfo;
            UIActivityRightWelfare welfare = _rightChild.GetComponent<UIActivityRightWelfare>();
            if (welfare != null && fundInfo != null)
            {
                welfare.Init(fundInfo, OpenFund);
            }
        }
        else if (type == WSActivityType.Fund_Grow)
        {
            PGActivityFundInfo fundInfo = ac._fundInfo;
            UIActivityRightFund fund = _rightChild.GetComponent<UIActivityRightFund>();
            if (fund != null && fundInfo != null)
            {
                fund.Init(fundInfo);
            }
        }
        else if (type == WSActivityType.Old_User_Return)
        {
            // Old user return likewise reads the single _oldInfo field rather than searching by
            // id.
            PGActivityWelcomeOldInfo welcomeInfo = ac._oldInfo;
            UIActivityRightFanli fanli = _rightChild.GetComponent<UIActivityRightFanli>();
            if (fanli != null && welcomeInfo != null)
            {
                fanli.Init(welcomeInfo);
            }
        }
        else if (type == WSActivityType.Server_Charge_Once)
        {
            // Server_Charge_Once and Society_Charge both use server-control data but different
            // components. The ACTIVITY_NORMAL_GET handler picks between the same two components
            // when it refreshes.
            PGActivityServerControlInfo info = ac.FindActivityServerControl(id);
            UIActivityRightServer server = _rightChild.GetComponent<UIActivityRightServer>();
            if (info != null && server != null)
            {
                server.Init(info);
            }
        }
        else if (type == WSActivityType.Society_Charge)
        {
            PGActivityServerControlInfo info = ac.FindActivityServerControl(id);
            UIActivityRightSocietyCharge server = _rightChild.GetComponent<UIActivityRightSocietyCharge>();
            if (info != null && server != null)
            {
                server.Init(info);
            }
        }
        else if (type == WSActivityType.Exchange)
        {
            PGActivityExchangeInfo exchangeInfo = ac.FindExchangeInfo(id);
            UIActivityRightExchange exchange = _rightChild.GetComponent<UIActivityRightExchange>();
            if (exchangeInfo != null && exchange != null)
            {
                exchange.Init(exchangeInfo);
            }
        }

        // Select it.
        SetSelect(id);
    }

    /// <summary>
    /// Callback given to the welfare view. It selects the grow fund activity by its id, going
    /// through the same OnItemClick path as a cell click. If there is no grow fund info, nothing
    /// happens.
    /// </summary>
    private void OpenFund()
    {
        PGActivityManage ac = Game.getGame()._playerInfo._activityInfo;
        if (ac._fundInfo != null)
        {
            OnItemClick(ac._fundInfo._id );
        }
    }

    /// <summary>
    /// Passes the selected id to every cell, and each cell decides its own highlight. Cells without
    /// a UIActivityCell component are skipped.
    /// </summary>
    private void SetSelect(int id)
    {
        foreach (var cell in _table._cellList)
        {
            UIActivityCell uiCell = cell.gameObject.GetComponent<UIActivityCell>();
            if (uiCell != null)
            {
                uiCell.SetSelect(id);
            }
        }
    }

    /// <summary>
    /// Declared with new, so it hides the base Close rather than overriding it and runs only when
    /// called through a UIActivityPanel reference. The base close runs first, then the panel's
    /// whole game object is destroyed through the resource manager.
    /// </summary>
    public new void Close()
    {
        base.Close();

        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    //-------------------------------------
    // Network.
    public void OnEnable()
    {
        // Unity calls this on enable. Registering here and removing in OnDisable means server
        // replies are handled only while the panel is active.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Receives every server message. The command number is cast to CMD, and commands not listed in
    /// the switch are ignored. Each handled case deserialises its protobuf reply from the bytes. A
    /// messageResponse.state of 0 is treated as success; any other value shows the reply's msg in a
    /// modal dialog.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        CMD wsCmd = (CMD)cmd;
        switch (wsCmd)
        {
            // The response for all the activity info.
            case CMD.ACTIVITY_CHECK:
                {
                    // A successful reply only triggers InitUI here, which reads the shared
                    // activity manager when it builds the table.
                    ActivityAllResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivityAllResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        InitUI();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
            // The receive of get the normal award.
            case CMD.ACTIVITY_NORMAL_GET:
                {
                    ActivityNormalGetResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivityNormalGetResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_NORMAL_GET, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        PGActivityManage ac = Game.getGame()._playerInfo._activityInfo;
                        // The activity id is tried first as a normal activity. Only if that lookup
                        // returns null is it tried as a server-control activity.
                        PGActivityNormalInfo info = ac.FindActivityNormal(response.id);
                        if (info != null)
                        {
                            // Get the specific award.
                            ActivityNormalAwardInfo toRemove = null;
                            // Only the first record whose conditionId matches is handled. It is
                            // flagged and then removed, so the claimed condition drops out of the
                            // list that RefreshTable shows.
                            foreach (var record in info._cellList)
                            {
                                if (record.conditionId == response.conditionId)
                                {
                                    record.state = true;
                                    toRemove = record;
                                    break;
                                }
                            }

                            // Remove the record.
                            if (toRemove != null)
                            {
                                info._cellList.Remove(toRemove);
                            }

                            // Refresh the UI.
                            if (_rightChild != null)
                            {
                                // The refresh happens only if the shown detail has a
                                // UIActivityRightNormal. If a different activity is on screen,
                                // GetComponent returns null and nothing is redrawn.
                                UIActivityRightNormal right = _rightChild.GetComponent<UIActivityRightNormal>();
                                if (right != null)
                                {
                                    right.RefreshTable();
                                }
                            }
                        }
                        else
                        {
                            PGActivityServerControlInfo serverInfo = ac.FindActivityServerControl(response.id);
                            if (serverInfo != null)
                            {
                                ActivityServerControlAwardInfo toRecord = null;
                                // The matching record is removed without changing its state.
                                // Removal alone takes it off the server view's table.
                                foreach (var record in serverInfo._cellList)
                                {
                                    if (record.conditionId == response.conditionId)
                                    {
                                        toRecord =  record;
                                        break;
                                    }
                                }

                                if (toRecord != null)
                                {
                                    serverInfo._cellList.Remove(toRecord);
                                }

                                // Refresh the UI.
                                if (_rightChild != null)
                                {
                                    // Both server-control types share this data, so the activity
                                    // type decides which component to refresh.
                                    if (serverInfo._baseInfo._type == WSActivityType.Society_Charge)
                                    {
                                        UIActivityRightSocietyCharge server = _rightChild.GetComponent<UIActivityRightSocietyCharge>();
                                        if (server != null)
                                        {
                                            server.RefreshTable();
                                        }
                                    }
                                    else
                                    {
                                        UIActivityRightServer server = _rightChild.GetComponent<UIActivityRightServer>();
                                        if (server != null)
                                        {
                                            server.RefreshTable();
                                        }
                                    }
                                }
                            }
                        }

                        // update the reward.
                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        // Rewards are applied and shown once the state is 0, whichever branch ran,
                        // even if neither lookup found the activity id.
                        playerInfo.UpdateItemsByDropresult(response.dropResult,true);
                        
                        // Show the award.
                        Game.getGame().ShowAwardUI(Language.Get("领取奖励"), response.dropResult);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
            // Receive the back for buy fund.
            case CMD.ACTIVITY_BUY_FUND:
                {
                    BuyFundResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.BuyFundResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_BUY_FUND, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        // update data.
                        PlayerInfo info = Game.getGame()._playerInfo;
                        // This reads _fundInfo without a null check. The purchase is mirrored
                        // locally by setting the bought flag, adding one to the buy count and
                        // subtracting _needDiamond from the cached diamonds; for example, 1000
                        // diamonds with a need of 300 leaves 700. UpdateInfo then redraws the
                        // player data.
                        PGActivityFundInfo fundInfo = info._activityInfo._fundInfo;
                        fundInfo._isBuy = true;
                        fundInfo._buyCount++;
                        info._diamond -= fundInfo._needDiamond;
                        _rpgDelegate._playerDataScript.UpdateInfo();

                        if (_rightChild != null)
                        {
                            // The grow fund view is redrawn only if it is the detail currently
                            // shown.
                            UIActivityRightFund fund = _rightChild.GetComponent<UIActivityRightFund>();
                            if (fund != null)
                            {
                                fund.RefreshUI();
                            }
                        }

                        // The welfare fund gets the same bought flag and count increase when it
                        // exists. Its view is not refreshed here.
                        PGActivityFundInfo welfareFundInfo = info._activityInfo._welfareInfo;
                        if (welfareFundInfo != null)
                        {
                            welfareFundInfo._isBuy = true;
                            welfareFundInfo._buyCount++;
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
            // Receive the award for fund activity.
            case CMD.ACTIVITY_FUND_GET:
                {
                    GetFundAwardResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GetFundAwardResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_FUND_GET, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        PlayerInfo info = Game.getGame()._playerInfo;
                        // Rewards are applied before the claimed award is removed. _fundInfo is
                        // used without a null check.
                        info.UpdateItemsByDropresult(response.dropResult,true);
                        PGActivityFundInfo fundInfo = info._activityInfo._fundInfo;
                        PGActivityAwardInfo toRemove = null;
                        // The first award whose _condition matches the reply's condition is
                        // removed, so the refreshed view no longer lists it.
                        foreach (var record in fundInfo._cellList)
                        {
                            if (record._condition == response.condition)
                            {
                                toRemove = record;
                                break;
                            }
                        }

                        if (toRemove != null )
                        {
                            fundInfo._cellList.Remove(toRemove);
                        }

                        // Show award. 
                        Game.getGame().ShowAwardUI(Language.Get("领取奖励"), response.dropResult);

                        // The refresh runs after the award UI is shown, and only if the grow fund
                        // detail is the one on screen.
                        if (_rightChild != null)
                        {
                            UIActivityRightFund fund = _rightChild.GetComponent<UIActivityRightFund>();
                            if (fund != null)
                            {
                                fund.RefreshUI();
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
            // Receive the back for welfare fund.
            case CMD.ACTIVITY_WELFARE_GET:
                {
                    GetWelfareResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GetWelfareResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_WELFARE_GET, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        PlayerInfo info = Game.getGame()._playerInfo;
                        // Same flow as the grow fund award, but on _welfareInfo and redrawing the
                        // welfare view instead.
                        info.UpdateItemsByDropresult(response.dropResult,true);
                        PGActivityFundInfo fundInfo = info._activityInfo._welfareInfo;
                        PGActivityAwardInfo toRemove = null;
                        foreach (var record in fundInfo._cellList)
                        {
                            if (record._condition == response.condition)
                            {
                                toRemove = record;
                                break;
                            }
                        }

                        if (toRemove != null)
                        {
                            fundInfo._cellList.Remove(toRemove);
                        }
                        // Show award. 
                        Game.getGame().ShowAwardUI(Language.Get("领取奖励"), response.dropResult);

                        if (_rightChild != null)
                        {
                            UIActivityRightWelfare welfare = _rightChild.GetComponent<UIActivityRightWelfare>();
                            if (welfare != null)
                            {
                                welfare.RefreshUI();
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
            // Receive the back for exchange activity.
            case CMD.ACTIVITY_EXCHANGE_GET:
                {
                    ActivityExchangeGetResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivityExchangeGetResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_EXCHANGE_GET, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        PGActivityManage ac = Game.getGame()._playerInfo._activityInfo;
                        // An unknown exchange id skips everything below, including applying the
                        // drop result and showing the award.
                        PGActivityExchangeInfo info = ac.FindExchangeInfo(response.id);
                        if (info != null)
                        {
                            // Get the specific award.
                            ActivityExchangeAwardInfo toRemove = null;
                            // Only the first record with a matching conditionId is used.
                            foreach (var record in info._cellList)
                            {
                                if (record.conditionId == response.conditionId)
                                {
                                    toRemove = record;
                                    break;
                                }
                            }

                            // Remove the record.
                            if (toRemove != null)
                            {
                                // The exchange cost, itemCount of itemId, is taken from the local
                                // inventory and leftCount goes down by one. The record stays while
                                // exchanges remain: a leftCount of 2 becomes 1 and the record is
                                // kept, while 1 becomes 0 and the record is removed.
                                Game.getGame()._playerInfo.RemovePlayerItem(toRemove.itemId, toRemove.itemCount, true);
                                toRemove.leftCount--;
                                if (toRemove.leftCount <= 0)
                                {
                                    info._cellList.Remove(toRemove);
                                }
                            }
                            PlayerInfo playerInfo = Game.getGame()._playerInfo;
                            // Items gained from the exchange are added after the cost has been
                            // taken.
                            playerInfo.UpdateItemsByDropresult(response.dropResult, true);
                            // Show award. 
                            Game.getGame().ShowAwardUI(Language.Get("领取奖励"), response.dropResult);

                            // Refresh the UI.
                            if (_rightChild != null)
                            {
                                // The refresh happens only if the exchange detail is the one
                                // currently shown.
                                UIActivityRightExchange exchange = _rightChild.GetComponent<UIActivityRightExchange>();
                                if (exchange != null)
                                {
                                    exchange.RefreshTable();
                                }
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        }
    }
}
