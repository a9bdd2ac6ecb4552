/*
 * Drives a paged lobby of jade tables. Init sends an enter-lobby request with the page holding the
 * target table, and the JADE_ENTER_LOBBY reply in OnReceiveEvent starts InitUI, which rebuilds the
 * table view (the view calls ConfigCellAtTable per index) and a frame later centers on the
 * player's current page. Centering on another cell then either refreshes it from the cached tables
 * or requests that page; the JADE_CHECK_PAGE reply refills the shared _curTables list before the
 * current cell re-renders. Clicking a table keeps a single detail panel open, and a repeating
 * invoke ticks the rob cooldown label once per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ixteTro;
using System;

public class UIJadeLobby : MonoBehaviour,OWTableViewDelegate
{
    public GameObject _btnLeft;
    public GameObject _btnRight;
    public UILabel _labelPage;
    public OWTableView _tableView;
    public UICenterOnChild _tableCenterOnChild;
    public UIJadeTitle _titleUI;

    public UILabel _labelRobCd;
    public GameObject _btnRobCdReset;

    UIJadeTablePanel _tableUI;
    UIJadeLobbyCell _curCell;
    OnDelegateWithNoArgs _closeDel;
    /// <summary>
    /// Table to open after the first page is shown; -1 means none, and InitUI ignores any value not
    /// above zero and resets it to -1 once used.
    /// </summary>
    int _targetTableId = -1;
    /// <summary>
    /// Remaining rob cooldown in seconds, reloaded by RefreshRobCd and lowered by one on each
    /// UpdateRobCdTime tick.
    /// </summary>
    int _secondsRobCd;
    /// <summary>
    /// True while the table is being rebuilt, so OnChildCenter ignores centering callbacks until
    /// AutoSelect clears it.
    /// </summary>
    bool _isInitTable = true;

    UIJadeRecord _recordUI;

	// Use this for initialization
    void Awake()
    {
        // Registers this object as the table view's delegate, so ConfigCellAtTable supplies its
        // cells.
        _tableView.Init(this);
        ChatManage.Instance.OpenSmallChatView();
	}

    public void Init(OnDelegateWithNoArgs closeDel, int targetTableId = -1)
    {
        _closeDel = closeDel;
        _titleUI.RefreshUI();

        RefreshRobCd();

        _targetTableId = targetTableId;
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        // The page asked for is the one GetPageNum gives for the target table; nothing is built
        // until the reply arrives.
        Game.getGame().SendJadeEnterLobby(jadeInfo.GetPageNum(_targetTableId));
        // The record panel is created on the first Init only and reused by later calls; Close
        // closes it.
        if (_recordUI == null)
        {
            GameObject recordPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/JADE/UI_Jade_Record", ".prefab", typeof(GameObject), false);
            GameObject recordUiObj = UIRootManage.AddChild(UIRootManage.Instance._anchorLeft.gameObject, recordPrefab, null, UIRootManage.UIType.UI_TYPE_CHAT_SMALL, UIPageName.Child);
            _recordUI = recordUiObj.GetComponent<UIJadeRecord>();
            _recordUI.Init();
        }
    }

    public void UpdateUI()
    {
        _titleUI.RefreshUI();
        if (_curCell != null)
        {
            _curCell.RefreshUI();
        }
        if (_tableUI != null)
        {
            _tableUI.RefreshUI();
        }
        RefreshRobCd();
    }

    void RefreshRobCd()
    {
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        // Cancelling first keeps repeated calls, from UpdateUI or a reset reply, from stacking
        // timers that would each lower the count every second.
        CancelInvoke("UpdateRobCdTime");
        _secondsRobCd = jadeInfo.GetLeftTimeRobCd();
        if (_secondsRobCd > 0)
        {
            // The immediate call shows the time at once instead of after the first one-second
            // delay; at zero it clears the label and hides the reset button.
            UpdateRobCdTime();
            InvokeRepeating("UpdateRobCdTime", 1.0f, 1.0f);
        }
        else
        {
            UpdateRobCdTime();
        }
    }

    /// <summary>
    /// AutoSelect and the target-table click run one frame after UpdateTable rather than in the
    /// same frame.
    /// </summary>
    IEnumerator InitUI()
    {
        _isInitTable = true;
        _tableView.UpdateTable();
        yield return null;

        AutoSelect();
        if (_targetTableId > 0)
        {
            ClickTable(_targetTableId);
            _targetTableId = -1;
        }
    }

    /// <summary>
    /// _isInitTable is cleared before CenterOn, so the centering callback this causes is handled by
    /// OnChildCenter and sets the page label and arrows. If no cell has the current page number,
    /// _curCell is left as it was and nothing is centered.
    /// </summary>
    void AutoSelect()
    {
        _isInitTable = false;
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        foreach (OWTableViewCell cell in _tableView._cellList)
        {
            GameObject cellObj = cell.gameObject;
            UIJadeLobbyCell lobbyCell = cellObj.GetComponent<UIJadeLobbyCell>();
            if (lobbyCell != null && lobbyCell._pageNum == jadeInfo._curPageNum)
            {
                _curCell = lobbyCell;
                _tableCenterOnChild.CenterOn(cellObj.transform, false);
                return;
            }
        }
    }

    /// <summary>
    /// The centered cell becomes current and the label reads page/total, e.g. "2/5". If its page is
    /// the one already cached, it is redrawn from _curTables; otherwise the page is requested and
    /// the JADE_CHECK_PAGE reply redraws it.
    /// </summary>
    public void OnChildCenter(GameObject obj)
    {
        if (_isInitTable)
        {
            return;
        }

        UIJadeLobbyCell cell = obj.GetComponent<UIJadeLobbyCell>();
        if (cell != null)
        {
            _curCell = cell;
            PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
            _labelPage.text = _curCell._pageNum.ToString() + "/" + jadeInfo._totalPageNum.ToString();
            UpdateLeftRight();
            if (_curCell._pageNum == jadeInfo._curPageNum)
            {
                _curCell.RefreshUI();
            }
            else
            {
                Game.getGame().SendJadePage(_curCell._pageNum);
            }
        }
    }

    /// <summary>
    /// Index is zero-based and page numbers one-based, so index 0 makes page 1; once index reaches
    /// _totalPageNum no cell is made and null is returned. Every cell gets ClickTable as its table
    /// click callback.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) 
    {
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        if (index < jadeInfo._totalPageNum)
        {
            GameObject cellPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Jade/UI_Jade_Lobby_Cell", ".prefab", typeof(GameObject), false);
            GameObject cellObj = UIRootManage.AddChild(_tableView._uiTable.gameObject, cellPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIJadeLobbyCell cell = cellObj.GetComponent<UIJadeLobbyCell>();
            cell.Init(index + 1, ClickTable);
            return cell;
        }
        return null;
    }

    /// <summary>
    /// Shows minutes and seconds within the hour, then counts down; e.g. 3725 seconds gives 125/60
    /// = 2 and 3725%60 = 5, so "02:05", with the hour dropped. Because it shows before
    /// decrementing, the first tick displays the full value.
    /// </summary>
    void UpdateRobCdTime()
    {
        if (_secondsRobCd > 0)
        {
            _btnRobCdReset.SetActive(true);
            _labelRobCd.text = Language.Get("抢夺失败冷却:")
                + string.Format("{0:00}", (_secondsRobCd % 3600) / 60) + ":"
                + string.Format("{0:00}", (_secondsRobCd % 60));
            _secondsRobCd--;
        }
        else
        {
            _labelRobCd.text = string.Empty;
            _btnRobCdReset.SetActive(false);
            CancelInvoke("UpdateRobCdTime");
        }
    }

    /// <summary>
    /// Only acts while a cooldown is running, and checks diamonds against the configured cost
    /// before asking for confirmation; the box is tagged with user data 1.
    /// </summary>
    public void ClickBtnRobCdReset()
    {
        if (_secondsRobCd <= 0)
        {
            return;
        }
        if (Game.getGame()._playerInfo._diamond < Game.getGame()._config.jadeRobCdResetCost)
        {
            WSMessageDlg.DoModal(Language.Get("钻石不足"), true);
            return;
        }
        string msgContent = Language.Get("是否花费{0}钻石立即重置抢夺冷却时间？", Game.getGame()._config.jadeRobCdResetCost);
        WSMessageBox.DoModal(MessageBoxDelegate, 1, Language.Get("提示"), msgContent, Language.Get("购买"), Language.Get("关闭"), false);
    }

    void MessageBoxDelegate(int userData, int btnIndex)
    {
        // The reset request is sent only for the box tagged 1 and button index 1; any other button
        // sends nothing.
        if (userData == 1 && btnIndex == 1)
        {
            Game.getGame().SendJadeRobCdReset();
        }
    }

    /// <summary>
    /// True only while a detail panel exists and shows the given table.
    /// </summary>
    public bool IsTableOpen(int tableId)
    {
        if (_tableUI != null && _tableUI.TableID == tableId)
        {
            return true;
        }
        return false;
    }

    void ClickTable(int tableId)
    {
        // An already open panel is closed first, so at most one table panel is held in _tableUI.
        if (_tableUI != null)
        {
            _tableUI.Close();
        }
        GameObject panelPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/JADE/UI_Jade_Table_Panel", ".prefab", typeof(GameObject), false);
        GameObject panalObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, panelPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
        _tableUI = panalObj.GetComponent<UIJadeTablePanel>();
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        PGJadeTableInfo tableInfo = jadeInfo.GetTable(tableId);
        // The panel is initialized only when both its component and the table in the cached page
        // are found.
        if (_tableUI != null && tableInfo != null)
        {
            _tableUI.Init(tableInfo);
        }
    }

    public void ClickLeft()
    {
        if (_curCell == null)
        {
            return;
        }

        // Page p sits at cell index p-1, so moving left from page 3 targets page 2 at index 1; an
        // index outside the cell list does nothing. The animated centering then reaches
        // OnChildCenter, which loads that page.
        int targetPage = _curCell._pageNum - 1;
        int targetIndex = targetPage - 1;
        if (targetIndex >= 0 && targetIndex < _tableView._cellList.Count)
        {
            _tableCenterOnChild.CenterOn(_tableView._cellList[targetIndex].gameObject.transform, true);
        }
    }

    public void ClickRight()
    {
        if (_curCell == null)
        {
            return;
        }

        // Same mapping as ClickLeft: from page 2 the target is page 3 at index 2, ignored past the
        // last cell.
        int targetPage = _curCell._pageNum + 1;
        int targetIndex = targetPage - 1;
        if (targetIndex >= 0 && targetIndex < _tableView._cellList.Count)
        {
            _tableCenterOnChild.CenterOn(_tableView._cellList[targetIndex].gameObject.transform, true);
        }
    }

    /// <summary>
    /// Left is shown above page 1 and right below the last page, so with a single page both are
    /// hidden.
    /// </summary>
    void UpdateLeftRight()
    {
        if (_curCell == null)
        {
            return;
        }
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        if (_curCell._pageNum > 1)
        {
            _btnLeft.SetActive(true);
        }
        else
        {
            _btnLeft.SetActive(false);
        }
        if (_curCell._pageNum < jadeInfo._totalPageNum)
        {
            _btnRight.SetActive(true);
        }
        else
        {
            _btnRight.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the record panel and small chat, tells the server the lobby is left, runs the
    /// caller's close callback, and only then removes this object.
    /// </summary>
    public void Close()
    {
        if (_recordUI != null)
        {
            _recordUI.Close();
        }
        ChatManage.Instance.CloseSmallChatView();
        Game.getGame().SendJadeExist();
        if (_closeDel != null)
        {
            _closeDel();
        }
        UIRootManage.DelChild(gameObject);
    }

    public void OnEnable()
    {
        // Server replies are handled only while this object is enabled; OnDisable removes the same
        // delegate.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// The command id is cast to CMD; in replies a state of 0 means success and any other state
    /// shows the server's message. Commands not listed are ignored.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.JADE_ENTER_LOBBY:
                {
                    JadeEnterLobbyResponse response = Serializer.Deserialize<JadeEnterLobbyResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        // The lobby UI is built only after the server accepts the enter request.
                        StartCoroutine(InitUI());
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                    break;
                }
            case CMD.JADE_CHECK_PAGE:
                {
                    JadeCheckPageResponse response = Serializer.Deserialize<JadeCheckPageResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.JADE_CHECK_PAGE, response);
                    if (response.messageResponse.state == 0)
                    {
                        // The cached page and its table list are replaced wholesale with the
                        // reply, and the current cell then redraws from that list.
                        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
                        jadeInfo._curPageNum = response.pageNum;
                        jadeInfo._curTables.Clear();
                        foreach (JadeTableInfo info in response.tableInfos)
                        {
                            PGJadeTableInfo tableInfo = new PGJadeTableInfo();
                            tableInfo._tableId = info.tableId;
                            tableInfo._tableName = info.tableName;
                            tableInfo._composeFinishTime = info.composeFinishTime;
                            tableInfo._isInCompose = info.isInCompose;
                            tableInfo._kickTime = info.kickTime;
                            tableInfo._playerXi = info.playerXi;
                            tableInfo._playerYu = info.playerYu;
                            tableInfo._dataId = info.dataId;
                            // Static table data is looked up by dataId in the jade container.
                            tableInfo._baseInfo = Game.getGame()._wsJadeContainer.GetPrototype(info.dataId);
                            jadeInfo._curTables.Add(tableInfo);
                        }
                        if (_curCell != null)
                        {
                            _curCell.RefreshUI();
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                    break;
                }
            case CMD.JADE_TABLE_SIT:
                {
                    JadeTableSitResponse response = Serializer.Deserialize<JadeTableSitResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.JADE_TABLE_SIT, response);
                    // On a successful sit nothing is done here; only a failure shows a message.
                    if (response.messageResponse.state == 0)
                    {

                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                    break;
                }
            case CMD.JADE_TABLE_PLAYER_SIT:
                {
                    // Seat pushes redraw the current cell and the title.
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    _titleUI.RefreshUI();
                    break;
                }
            case CMD.JADE_TABLE_READY:
                {
                    JadeTableReadyResponse response = Serializer.Deserialize<JadeTableReadyResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.JADE_TABLE_READY, response);
                    if (response.messageResponse.state == 0)
                    {

                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                    break;
                }
            case CMD.JADE_TABLE_LEAVE:
                {
                    JadeTableLeaveResponse response = Serializer.Deserialize<JadeTableLeaveResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.JADE_TABLE_LEAVE, response);
                    if (response.messageResponse.state == 0)
                    {

                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                    break;
                }
            case CMD.JADE_TABLE_PLAYER_READY:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    break;
                }
            case CMD.JADE_TABLE_PLAYER_LEAVE:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    _titleUI.RefreshUI();
                    break;
                }
            case CMD.JADE_TABLE_READY_CANCEL:
                {
                    JadeTableReadyCancelResponse response = Serializer.Deserialize<JadeTableReadyCancelResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.JADE_TABLE_READY_CANCEL, response);
                    if (response.messageResponse.state == 0)
                    {

                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                    break;
                }
            case CMD.JADE_TABLE_PLAYER_CANCEL_READY:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    break;
                }
            case CMD.JADE_TABLE_START:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    break;
                }
            case CMD.JADE_TABLE_KICK:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    _titleUI.RefreshUI();
                    break;
                }
            case CMD.JADE_TABLE_BE_ROB_SEAT:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    _titleUI.RefreshUI();
                    break;
                }
            case CMD.JADE_TABLE_BE_ROB:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    break;
                }
            case CMD.JADE_PUSH_OTHER_COMPOSE:
                {
                    if (_curCell != null)
                    {
                        _curCell.RefreshUI();
                    }
                    break;
                }
            case CMD.JADE_SELF_COMPOSE_AWARD:
                {
                    // A successful award refreshes the title and any open table panel.
                    JadeSelfComposeAwardResponse response = Serializer.Deserialize<JadeSelfComposeAwardResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        _titleUI.RefreshUI();
                        if (_tableUI != null)
                        {
                            _tableUI.RefreshUI();
                        }
                    }
                    break;
                }
            case CMD.JADE_ROB_COUNT_BUY:
                {
                    JadeRobCountBuyResponse response = Serializer.Deserialize<JadeRobCountBuyResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        _titleUI.RefreshUI();
                    }
                    break;
                }
            case CMD.JADE_ROB_CD_RESET:
                {
                    JadeRobCdResetResponse response = Serializer.Deserialize<JadeRobCdResetResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        // Restarts the countdown from the cooldown held in the player's jade info.
                        RefreshRobCd();
                    }
                    break;
                }
            default:
                break;
        }
    }
}
