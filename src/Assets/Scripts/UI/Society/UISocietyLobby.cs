/*
 * Runs a Unity panel for the player's society: header labels plus one table that shows members
 * grouped by job, a contribution ranking, or join applications, depending on which tab is
 * selected. Init resets the tab state and sends a check request. Server replies arrive through
 * OnReceiveEvent, which is registered only while the component is enabled, and the first
 * successful check selects the member tab. The table asks ConfigCellAtTable for each row, which
 * builds a cell for the current state. Member rows are rebuilt from the shared base info, while
 * contribution and application lists are cached from responses and reused on later tab switches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UISocietyLobby : MonoBehaviour,OWTableViewDelegate
{
    /// <summary>
    /// Chooses which list the table shows. Null means no tab is chosen yet, and a successful
    /// SOCIETY_CHECK response in that state opens the member tab.
    /// </summary>
    enum UIState
    {
        Null = 1,
        Members = 2,
        Contribute = 3,
        Apply = 4,
    }
    /// <summary>
    /// Kinds of row in the member table. Title_* rows are job headers. R5 rows use the R5 cell
    /// prefab. Normal rows use the two-member prefab.
    /// </summary>
    enum UIMemberType
    {
        Title_R5 = 1,
        R5       = 2,
        Title_R4 = 3,
        Title_R3 = 4,
        Title_R2 = 5,
        Title_R1 = 6,
        Normal   = 7
    }
    /// <summary>
    /// One member-table row. Header rows leave both members null, and the last row of a job with an
    /// odd member count leaves _member2 null.
    /// </summary>
    class UIMemberInfo
    {
        public UIMemberType _type;
        public SociatyMemberInfo _member1;
        public SociatyMemberInfo _member2;
    }

    public GameObject _btnClose;
    public GameObject _btnManage;
    public GameObject _btnPermission;
    public UILabel _labelId;
    public UILabel _labelName;
    public UILabel _labelRank;
    public UILabel _labelCount;
    public UILabel _labelPower;
    public UILabel _labelNotice;
    public OWTableView _table;
    public GameObject _btnMember;
    public GameObject _btnContribute;
    public GameObject _btnApply;
    /// <summary>
    /// The tab button now highlighted. SwitchTag ignores clicks on it and uses it to clear the old
    /// highlight.
    /// </summary>
    GameObject _lastSender;
    UIState _curState = UIState.Null;
    /// <summary>
    /// Rebuilt from the society base info on every GetMemberList call, so it is never edited in
    /// place.
    /// </summary>
    List<UIMemberInfo> _memberList = new List<UIMemberInfo>();
    /// <summary>
    /// Replaced whole by SOCIETY_CONTRIBUTE_LIST responses. While it holds entries, switching to
    /// the tab redraws from it with no new request.
    /// </summary>
    List<SociatyContributeInfo> _contributeList = new List<SociatyContributeInfo>();
    /// <summary>
    /// Replaced by SOCIETY_APPLY_LIST responses and trimmed by roleId after accept or refuse
    /// replies. Cell callbacks index into it by position.
    /// </summary>
    List<SociatyApplyCellInfo> _applyList = new List<SociatyApplyCellInfo>();

    //  初始化
    void Awake()
    {
        // Registers this object as the table's delegate, so the table calls ConfigCellAtTable to
        // build its rows.
        _table.Init(this);

        // The handlers are named by string, so renaming Close, ClickManage or ClickPermission also
        // means changing these strings.
        WSUITools.GetOrAddUIEventTrigger(_btnClose, this, "Close");
        WSUITools.GetOrAddUIEventTrigger(_btnManage, this, "ClickManage");
        WSUITools.GetOrAddUIEventTrigger(_btnPermission, this, "ClickPermission");
        // All three tab buttons send the same SwitchTag message with themselves as the argument,
        // and SwitchTag tells them apart by comparing against these fields.
        WSUITools.GetOrAddUIButtonMessage(_btnMember, gameObject, "SwitchTag");
        WSUITools.GetOrAddUIButtonMessage(_btnContribute, gameObject, "SwitchTag");
        WSUITools.GetOrAddUIButtonMessage(_btnApply, gameObject, "SwitchTag");

        Global.SetObjectUpdateState(_btnApply, false);
    }
    public void Init()
    {
        // Resetting to Null makes the coming SOCIETY_CHECK reply open the member tab and, if
        // allowed, fetch applications.
        _curState = UIState.Null;
        Game.getGame().SendRequestSocietyCheck();
    }
    public void Close()
    {
        UIRootManage.DelChild(this.gameObject);
    }
    void SwitchTag(GameObject sender)
    {
        // Reselecting the open tab does nothing, so it neither redraws nor re-requests.
        if (sender == _lastSender)
        {
            return;
        }

        // The permission check runs before any highlight change, so a refused click leaves the
        // previous tab selected and _curState unchanged.
        if (sender == _btnApply)
        {
            PGSocietyBaseInfo baseInfo = Game.getGame()._playerInfo._societyInfo._baseInfo;
            SociatyJob myJob = baseInfo.GetMyJob();
            if (!baseInfo.CanAcceptApply(myJob))
            {
                WSMessageDlg.DoModal(Language.Get("你没有此项操作的权限，请联系高级成员"), true);
                return;
            }
        }
        // Assumes every tab button carries a UIButtonSelect component.
        UIButtonSelect bs = sender.GetComponent<UIButtonSelect>();
        bs.Select = true;

        if (_lastSender != null)
        {
            bs = _lastSender.GetComponent<UIButtonSelect>();
            bs.Select = false;
        }

        _lastSender = sender;

        // The member tab is always rebuilt from local base info. The other tabs use their cache,
        // or send a request when the cache is empty.
        if (sender == _btnMember)
        {
            _curState = UIState.Members;
            GetMemberList();
            _table.UpdateTable();
        }
        else if (sender == _btnContribute)
        {
            _curState = UIState.Contribute;
            if (_contributeList.Count > 0)
            {
                _table.UpdateTable();
            }
            else
            {
                // UpdateTable is not called here. The SOCIETY_CONTRIBUTE_LIST handler calls it
                // once the list arrives.
                Game.getGame().SendReqSocietyContributeList();
            }
            
        }
        else if (sender == _btnApply)
        {
            _curState = UIState.Apply;
            if (_applyList.Count > 0)
            {
                _table.UpdateTable();
                // Opening the tab with cached applications clears the button's update state, which
                // the SOCIETY_APPLY_LIST handler sets while applications wait and the tab is
                // closed.
                Global.SetObjectUpdateState(_btnApply, false);
            }
            else
            {
                // The first SOCIETY_CHECK reply sends this request with false. This tab click
                // sends it with true.
                Game.getGame().SendRequestCheckApplyList(true);
            }
        }
    }

    /// <summary>
    /// Fills the header labels from the shared base info. Nothing changes when no base info is
    /// loaded.
    /// </summary>
    void RefreshBaseUI()
    {
        PGSocietyBaseInfo baseInfo = Game.getGame()._playerInfo._societyInfo._baseInfo;
        if (baseInfo == null)
        {
            return;
        }
        _labelId.text = baseInfo._id.ToString();
        _labelName.text = baseInfo._name;
        _labelRank.text = baseInfo._rank.ToString();
        // Shows the current count over the limit, for example 12 members of 30 gives "12/30".
        _labelCount.text = baseInfo._memberList.Count.ToString() + "/" + baseInfo._maxCount.ToString();
        _labelPower.text = Global.GetFormatNum(baseInfo.GetTotalPower());
        _labelNotice.text = baseInfo._notice;
    }

    /// <summary>
    /// Builds rows in job order R5, R4, R3, R2, R1, each header followed by its members. Only R5
    /// members get the R5 row type.
    /// </summary>
    void GetMemberList()
    {
        _memberList.Clear();

        SetMemberList(UIMemberType.Title_R5, UIMemberType.R5, SociatyJob.R5);
        SetMemberList(UIMemberType.Title_R4, UIMemberType.Normal, SociatyJob.R4);
        SetMemberList(UIMemberType.Title_R3, UIMemberType.Normal, SociatyJob.R3);
        SetMemberList(UIMemberType.Title_R2, UIMemberType.Normal, SociatyJob.R2);
        SetMemberList(UIMemberType.Title_R1, UIMemberType.Normal, SociatyJob.R1);
    }
    /// <summary>
    /// Adds one header row and then the job's members two per row. If base info is null nothing is
    /// added, not even the header. A job with no members still gets its header.
    /// </summary>
    void SetMemberList(UIMemberType titleType, UIMemberType memberType, SociatyJob job)
    {
        PGSocietyBaseInfo baseInfo = Game.getGame()._playerInfo._societyInfo._baseInfo;
        if (baseInfo == null)
        {
            return;
        }
        UIMemberInfo member = new UIMemberInfo();
        member._type = titleType;
        _memberList.Add(member);

        List<SociatyMemberInfo> mList = baseInfo.GetMemberList(job);

        if (mList.Count <= 0)
        {
            return;
        }

        // Even counts pair straight through, so 4 members give rows (0,1) and (2,3).
        if (mList.Count % 2 == 0)
        {
            for (int i = 0; i < mList.Count - 1; i += 2)
            {
                member = new UIMemberInfo();
                member._type = memberType;
                member._member1 = mList[i];
                member._member2 = mList[i + 1];
                _memberList.Add(member);
            }
        } 
        else
        {
            // Odd counts pair all but the last member, which then gets a row alone. With 5 members
            // j takes 0 and 2, giving (0,1), (2,3) and then (4,null). With 1 member the loop is
            // skipped, giving (0,null).
            for (int j = 0; j < mList.Count - 2; j += 2)
            {
                member = new UIMemberInfo();
                member._type = memberType;
                member._member1 = mList[j];
                member._member2 = mList[j + 1];
                _memberList.Add(member);
            }
            member = new UIMemberInfo();
            member._type = memberType;
            member._member1 = mList[mList.Count-1];
            member._member2 = null;
            _memberList.Add(member);
        }
    }

    //  实现协议
    public OWTableViewCell ConfigCellAtTable( OWTableView table, int index )
    {
        if (_curState == UIState.Members)
        {
            if (index < _memberList.Count)
            {
                UIMemberInfo info = _memberList[index];
                // All five job headers share one prefab. Background and title text come from
                // GetTitleBg and GetTitleName.
                if (info._type == UIMemberType.Title_R5 || info._type == UIMemberType.Title_R4
                    || info._type == UIMemberType.Title_R3 || info._type == UIMemberType.Title_R2 || info._type == UIMemberType.Title_R1)
                {
                    GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Member_Title", ".prefab", typeof(GameObject));
                    GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, obj);
                    UISocietyMemberTitle script = child.GetComponent<UISocietyMemberTitle>();
                    script.Init(GetTitleBg(info._type), GetTitleName(info._type));
                    return script;
                }
                else if (info._type == UIMemberType.R5)
                {
                    GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Member_R5", ".prefab", typeof(GameObject));
                    GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, obj);
                    UISocietyMemberR5 script = child.GetComponent<UISocietyMemberR5>();
                    // The R5 cell gets only _member1 of the row.
                    script.Init(info._member1);
                    return script;
                }
                else if (info._type == UIMemberType.Normal)
                {
                    GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Member_Normal", ".prefab", typeof(GameObject));
                    GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, obj);
                    UISocietyMemberNormal script = child.GetComponent<UISocietyMemberNormal>();
                    script.Init(info._member1, info._member2);
                    return script;
                }
            }
        }
        else if (_curState == UIState.Contribute)
        {
            if (index < _contributeList.Count)
            {
                GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Contribute_Rank_Cell", ".prefab", typeof(GameObject));
                GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, obj);
                UISocietyContributeRankCell script = child.GetComponent<UISocietyContributeRankCell>();
                script.Init(_contributeList[index]);
                return script;
            }
        }
        else if (_curState == UIState.Apply)
        {
            if (index < _applyList.Count)
            {
                GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UISocietyApplyCell", ".prefab", typeof(GameObject));
                GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, obj);
                UISocietyApplyCell script = child.GetComponent<UISocietyApplyCell>();
                // Passes the row index and both callbacks, so the cell reports clicks by position
                // in _applyList.
                script.UpdateInfo(_applyList[index], index, AcceptJoinSociety, RefuseJoinSociety);
                return script;
            }
        }
        return null;
    }

    /// <summary>
    /// Only sends the request. The entry is removed by roleId when the SOCIETY_APPLY_ACCEPT reply
    /// succeeds.
    /// </summary>
    void AcceptJoinSociety(int n)
    {
        SociatyApplyCellInfo cell = _applyList[n];
        Game.getGame().SendRequestSocietyApplyAccept(cell.roleId);
    }
    /// <summary>
    /// Only sends the request. The entry is removed by roleId when the SOCIETY_APPLY_REFUSE reply
    /// succeeds.
    /// </summary>
    void RefuseJoinSociety(int n)
    {
        SociatyApplyCellInfo cell = _applyList[n];
        Game.getGame().SendRequestSocietyApplyRefuse(cell.roleId);
    }

    /// <summary>
    /// Maps a header row to a background sprite name. Title_R1 and any non-header type both get the
    /// default sprite.
    /// </summary>
    string GetTitleBg(UIMemberType type)
    {
        string bg = "sp_liaotiantitle";
        if (type == UIMemberType.Title_R1)
        {
            bg = "sp_liaotiantitle";
        }
        else if (type == UIMemberType.Title_R2)
        {
            bg = "title_green";
        }
        else if (type == UIMemberType.Title_R3)
        {
            bg = "title_blue";
        }
        else if (type == UIMemberType.Title_R4)
        {
            bg = "title_purple";
        }
        else if (type == UIMemberType.Title_R5)
        {
            bg = "title_orange";
        }
        return bg;
    }

    /// <summary>
    /// Maps a header row to its job and asks base info for that job's display name. Any non-header
    /// type falls back to R1, and it returns an empty string when no base info is loaded.
    /// </summary>
    string GetTitleName(UIMemberType type)
    {
        SociatyJob job = SociatyJob.R1;
        if (type == UIMemberType.Title_R1)
        {
            job = SociatyJob.R1;
        }
        else if (type == UIMemberType.Title_R2)
        {
            job = SociatyJob.R2;
        }
        else if (type == UIMemberType.Title_R3)
        {
            job = SociatyJob.R3;
        }
        else if (type == UIMemberType.Title_R4)
        {
            job = SociatyJob.R4;
        }
        else if (type == UIMemberType.Title_R5)
        {
            job = SociatyJob.R5;
        }
        PGSocietyBaseInfo baseInfo = Game.getGame()._playerInfo._societyInfo._baseInfo;
        if ( baseInfo == null )
        {
            return string.Empty;
        }
        return baseInfo.GetJobName(job);
    }

    //  打开管理界面
    public void ClickManage()
    {
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Manage", ".prefab", typeof(GameObject));
        GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
        UISocietyManage script = child.GetComponent<UISocietyManage>();
        script.Init(OnManageClose);
    }
    /// <summary>
    /// Refreshes the header and, on the member tab, redraws the table from _memberList as it
    /// stands. It does not call GetMemberList.
    /// </summary>
    void OnManageClose()
    {
        RefreshBaseUI();
        if (_curState == UIState.Members)
        {
            _table.UpdateTable();
        }
    }

    //  打开权限设置界面
    public void ClickPermission()
    {
        // Opens the permission panel with no close callback, so nothing here is refreshed
        // afterwards.
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Permission", ".prefab", typeof(GameObject));
        GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
        UISocietyPermission script = child.GetComponent<UISocietyPermission>();
        script.Init();
    }

    public void OnEnable() 
    {
        // Paired with OnDisable, so replies are handled only while the panel is enabled and the
        // delegate is not added twice.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    public void OnDisable() 
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Dispatches server replies by command id. A state of 0 means success. Some failures show the
    /// reply message in a dialog, and the rest are ignored.
    /// </summary>
    public void OnReceiveEvent(int cmd,byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.SOCIETY_CHECK:
                SociatyInitResponse responseInit = ProtoBuf.Serializer.Deserialize<SociatyInitResponse>(Game.BytesToStream(data));
                if (responseInit.messageResponse.state == 0)
                {
                    RefreshBaseUI();

                    // On a later check reply with the member tab open, the member rows are rebuilt
                    // from the refreshed base info.
                    if (_curState == UIState.Members)
                    {
                        GetMemberList();
                        _table.UpdateTable();
                    }
                    else if (_curState == UIState.Null)
                    {
                        // Happens on the first check after Init. Selecting the member tab builds
                        // the rows and sets _curState to Members. The apply list fetched next then
                        // only updates the apply button's state.
                        SwitchTag(_btnMember);

                        PGSocietyBaseInfo baseInfo = Game.getGame()._playerInfo._societyInfo._baseInfo;
                        SociatyJob job = baseInfo.GetMyJob();
                        if (baseInfo.CanAcceptApply(job))
                        {
                            Game.getGame().SendRequestCheckApplyList(false);
                        }
                    }
                }
                break;
            case CMD.SOCIETY_CONTRIBUTE_LIST:
                SociatyContributeListResponse responseContribute = ProtoBuf.Serializer.Deserialize<SociatyContributeListResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.SOCIETY_CONTRIBUTE_LIST, responseContribute);
                if (responseContribute.messageResponse.state == 0)
                {
                    // Replaces the cache and redraws with whatever tab is open.
                    _contributeList = responseContribute.infos;
                    _table.UpdateTable();
                }
                else
                {
                    WSMessageDlg.DoModal(responseContribute.messageResponse.msg, true);
                }
                break;
            case CMD.SOCIETY_APPLY_LIST:
                SociatyCheckApplyResponse responseApply = ProtoBuf.Serializer.Deserialize<SociatyCheckApplyResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.SOCIETY_APPLY_LIST, responseApply);
                if (responseApply.messageResponse.state == 0)
                {
                    _applyList = responseApply.cells;
                    _table.UpdateTable();

                    // The apply button's update state is set only while applications wait and the
                    // apply tab is closed. Otherwise it is cleared.
                    if (_curState != UIState.Apply && _applyList.Count > 0)
                    {
                        Global.SetObjectUpdateState(_btnApply, true);
                    }
                    else
                    {
                        Global.SetObjectUpdateState(_btnApply, false);
                    }
                }
                else
                {
                    WSMessageDlg.DoModal(responseApply.messageResponse.msg, true);
                }
                break;
            case CMD.SOCIETY_APPLY_ACCEPT:
                SociatyPassApplyResponse responseAcceptJoin = ProtoBuf.Serializer.Deserialize<SociatyPassApplyResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.SOCIETY_APPLY_ACCEPT, responseAcceptJoin);
                if (responseAcceptJoin.messageResponse.state == 0)
                {
                    // The accepted entry is found by roleId from the reply rather than by index.
                    // If none matches, nothing is removed but the table is still redrawn.
                    SociatyApplyCellInfo info = null;
                    foreach (SociatyApplyCellInfo cell in _applyList)
                    {
                        if (cell.roleId == responseAcceptJoin.roleId)
                        {
                            info = cell;
                            break;
                        }
                    }
                    if (info != null)
                    {
                        _applyList.Remove(info);
                    }
                    _table.UpdateTable();
                }
                else
                {
                    WSMessageDlg.DoModal(responseAcceptJoin.messageResponse.msg, true);
                }
                break;
            case CMD.SOCIETY_APPLY_REFUSE:
                SociatyRefuseApplyResponse responseRefuseJoin = ProtoBuf.Serializer.Deserialize<SociatyRefuseApplyResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.SOCIETY_APPLY_REFUSE, responseRefuseJoin);
                if (responseRefuseJoin.messageResponse.state == 0)
                {
                    // Same lookup as for accept, here for the refused applicant's roleId.
                    SociatyApplyCellInfo info = null;
                    foreach (SociatyApplyCellInfo cell in _applyList)
                    {
                        if (cell.roleId == responseRefuseJoin.roleId)
                        {
                            info = cell;
                            break;
                        }
                    }
                    if (info != null)
                    {
                        _applyList.Remove(info);
                    }
                    _table.UpdateTable();
                }
                else
                {
                    WSMessageDlg.DoModal(responseRefuseJoin.messageResponse.msg, true);
                }
                break;
            case CMD.SOCIETY_CHANGE_JOB:
                SociatyChangeJobResponse responseChange = ProtoBuf.Serializer.Deserialize<SociatyChangeJobResponse>(Game.BytesToStream(data));
                if (responseChange.messageResponse.state == 0)
                {
                    // After a job change the member rows are rebuilt. On the contribute tab, the
                    // list is requested again only when the changed member appears in it.
                    if (_curState == UIState.Members)
                    {
                        GetMemberList();
                        _table.UpdateTable();
                    }
                    else if (_curState == UIState.Contribute)
                    {
                        SociatyContributeInfo info = null;
                        foreach (SociatyContributeInfo cell in _contributeList)
                        {
                            if (cell.roleCardInfo.roleId == responseChange.roleId)
                            {
                                info = cell;
                                break;
                            }
                        }
                        if (info != null)
                        {
                            Game.getGame().SendReqSocietyContributeList();
                        }
                    }
                }
                break;
            case CMD.SOCIETY_REMOVE_MEMBER:
                SociatyKickResponse responseRemove = ProtoBuf.Serializer.Deserialize<SociatyKickResponse>(Game.BytesToStream(data));
                if (responseRemove.messageResponse.state == 0)
                {
                    // Refreshes the header so the member count drops.
                    RefreshBaseUI();
                    if (_curState == UIState.Members)
                    {
                        GetMemberList();
                        _table.UpdateTable();
                    }
                    else if (_curState == UIState.Contribute)
                    {
                        // On the contribute tab the removed member's entry is dropped locally,
                        // with no new request, and the table is redrawn only if an entry matched.
                        SociatyContributeInfo info = null;
                        foreach (SociatyContributeInfo cell in _contributeList)
                        {
                            if (cell.roleCardInfo.roleId == responseRemove.roleId)
                            {
                                info = cell;
                                break;
                            }
                        }
                        if (info != null)
                        {
                            _contributeList.Remove(info);
                            _table.UpdateTable();
                        }
                    }
                }
                break;
            case CMD.SOCIETY_UPGRADE_MEMBER:
                SociatyChangeLeaderResponse responseUpgrade = ProtoBuf.Serializer.Deserialize<SociatyChangeLeaderResponse>(Game.BytesToStream(data));
                if (responseUpgrade.messageResponse.state == 0)
                {
                    // After the reply, only the member tab is rebuilt. Other tabs are left as they
                    // are.
                    if (_curState == UIState.Members)
                    {
                        GetMemberList();
                        _table.UpdateTable();
                    }
                }
                break;
            case CMD.SOCIETY_QUIT:
                SociatyExistResponse responseQuit = ProtoBuf.Serializer.Deserialize<SociatyExistResponse>(Game.BytesToStream(data));
                if (responseQuit.messageResponse.state == 0)
                {
                    // Leaving the society closes this panel.
                    Close();
                }
                break;
            case CMD.SOCIETY_DISBAND:
                SociatyCancelResponse responseDisband = ProtoBuf.Serializer.Deserialize<SociatyCancelResponse>(Game.BytesToStream(data));
                if (responseDisband.messageResponse.state == 0)
                {
                    // Disbanding the society closes this panel too.
                    Close();
                }
                break;
            case CMD.SOCIETY_KICK_LEADER:
                SociatyReplaceResponse responseKickLeader = ProtoBuf.Serializer.Deserialize<SociatyReplaceResponse>(Game.BytesToStream(data));
                if (responseKickLeader.messageResponse.state == 0)
                {
                    // As with the change-leader reply, only the member tab is rebuilt.
                    if (_curState == UIState.Members)
                    {
                        GetMemberList();
                        _table.UpdateTable();
                    }
                }
                break;
        }

    }
}
