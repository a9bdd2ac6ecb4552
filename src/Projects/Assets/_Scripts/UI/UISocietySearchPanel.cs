/*
 * Runs the society browser window with four tabs: a paged society list, society creation, search
 * by id and received invites. Each tab button routes through SwitchTag, which shows one child
 * view, records the tab in _curState and sends the request that tab needs. While the window is
 * enabled, server answers arrive in OnReceiveEvent. There they go to the child view matching the
 * current tab. Joining or creating a society ends the window: it asks the owning check panel to
 * recheck and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISocietySearchPanel : MonoBehaviour
{
    public GameObject _btnClose;
    public GameObject _btnSocietyList;
    public GameObject _btnSocietyCreate;
    public GameObject _btnSocietySearch;
    public GameObject _btnSocietyInvite;
    public UISocietySearchList _listUI;
    public UISocietySearchCreate _createUI;
    public UISocietySearchSearch _searchUI;
    public UISocietySearchInvite _inviteUI;

    /// <summary>
    /// Which tab is showing. The receive handler uses it to pick which child view gets apply and
    /// revoke results, and to decide whether the invite button gets its update mark.
    /// </summary>
    private enum UIState
    {
        List = 1,
        Create = 2,
        Search = 3,
        Invite = 4,
    }

    /// <summary>
    /// The tab button currently selected. It is null until the first SwitchTag, which is what lets
    /// the call from Init select the list tab.
    /// </summary>
    private GameObject _lastSender;
    private UIState _curState = UIState.List;

    private RPGManage _rpgDelegate;
    /// <summary>
    /// Optional owner panel. When it is set, every path that leaves this window after joining or
    /// creating calls CheckSociety on it, and Close closes it too.
    /// </summary>
    private UISocietyCheckPanel _check;

    /// <summary>
    /// Routes the close button to Close and all four tab buttons to one SwitchTag handler, which
    /// tells them apart by the sender object. The invite button's update mark starts off and is
    /// only turned on by an invite-list response.
    /// </summary>
    private void Awake()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");

        WSUITools.GetOrAddUIButtonMessage(_btnSocietyList, gameObject, "SwitchTag");
        WSUITools.GetOrAddUIButtonMessage(_btnSocietyCreate, gameObject, "SwitchTag");
        WSUITools.GetOrAddUIButtonMessage(_btnSocietySearch, gameObject, "SwitchTag");
        WSUITools.GetOrAddUIButtonMessage(_btnSocietyInvite, gameObject, "SwitchTag");
        Global.SetObjectUpdateState(_btnSocietyInvite, false);
    }

    /// <summary>
    /// Must be called after the window is created. It stores the owner, opens the list tab (which
    /// requests page 1) and asks for the invite list with false, so the invite mark can be set
    /// before the invite tab is ever opened.
    /// </summary>
    public void Init(UISocietyCheckPanel check, RPGManage rpg)
    {
        _check = check;
        _rpgDelegate = rpg;

        SwitchTag(_btnSocietyList);

        // 邀请列表
        Game.getGame().SendSocietyInviteList(false);
    }

    /// <summary>
    /// Closes the owner panel first, if there is one, then destroys this window's object.
    /// </summary>
    private void Close()
    {
        if (_check != null)
        {
            _check.Close();
        }
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    /// <summary>
    /// Pressing the selected tab again does nothing. Otherwise the new button is selected, the old
    /// one is deselected and exactly one of the four child views is activated. Each tab then
    /// fetches or resets its data: list requests page 1, create and search re-init their views, and
    /// invite requests the invite list with true.
    /// </summary>
    private void SwitchTag(GameObject sender)
    {
        if (sender == _lastSender) { return; }
        UIButtonSelect bs = sender.GetComponent<UIButtonSelect>();
        bs.Select = true;
        if (_lastSender != null)
        {
            bs = _lastSender.GetComponent<UIButtonSelect>();
            bs.Select = false;
        }
        _lastSender = sender;
        if (sender == _btnSocietyList)
        {
            _curState = UIState.List;
            NGUITools.SetActive(_listUI.gameObject, true);
            NGUITools.SetActive(_createUI.gameObject, false);
            NGUITools.SetActive(_searchUI.gameObject, false);
            NGUITools.SetActive(_inviteUI.gameObject, false);
            Game.getGame().SendRequestSocietyList(1);
        }
        else if (sender == _btnSocietyCreate)
        {
            _curState = UIState.Create;
            NGUITools.SetActive(_listUI.gameObject, false);
            NGUITools.SetActive(_createUI.gameObject, true);
            NGUITools.SetActive(_searchUI.gameObject, false);
            NGUITools.SetActive(_inviteUI.gameObject, false);
            _createUI.Init();
        }
        else if (sender == _btnSocietySearch)
        {
            _curState = UIState.Search;
            NGUITools.SetActive(_listUI.gameObject, false);
            NGUITools.SetActive(_createUI.gameObject, false);
            NGUITools.SetActive(_searchUI.gameObject, true);
            NGUITools.SetActive(_inviteUI.gameObject, false);
            _searchUI.Init();
        }
        else if (sender == _btnSocietyInvite)
        {
            _curState = UIState.Invite;
            NGUITools.SetActive(_listUI.gameObject, false);
            NGUITools.SetActive(_createUI.gameObject, false);
            NGUITools.SetActive(_searchUI.gameObject, false);
            NGUITools.SetActive(_inviteUI.gameObject, true);
            Game.getGame().SendSocietyInviteList(true);
        }
    }

    /// <summary>
    /// Server answers are handled only while the window is enabled. The delegate is removed on
    /// disable, so a disabled or destroyed window receives nothing.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
    /// <summary>
    /// Decodes each society answer by command id. In every case state 0 means success; any other
    /// state shows the server's message in a modal dialog and changes nothing else.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.SOCIETY_LIST:
                {
                    ixteTro.SociatyChooseResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyChooseResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_LIST, response);
                    if (response.messageResponse.state == 0)
                    {
                        _listUI.UpdateView(response.page, response.allPage, response.cells);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_APPLY:
                {
                    ixteTro.SociatyJoinResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyJoinResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_APPLY, response);
                    if (response.messageResponse.state == 0)
                    {
                        // Apply results are routed by the open tab. In the list tab, a society the
                        // list reports as direct-join means the player is now a member, so the
                        // window says so, lets the owner recheck and destroys itself; otherwise
                        // that row is only marked as applied. On the create or invite tab a
                        // successful result changes nothing.
                        if (_curState == UIState.List)
                        {
                            if (_listUI.IsDirectJoin(response.sociatyId))
                            {
                                WSMessageDlg.DoModal(Language.Get("成功加入军团"));
                                if (_check != null) { _check.CheckSociety(); }
                                PGResouceManage.Instance.DestroyRes(gameObject);
                            }
                            else
                            {
                                _listUI.UpdateViewApply(response.sociatyId);
                            }
                        }
                        else if (_curState == UIState.Search)
                        {
                            _searchUI.UpdateViewApply(response.sociatyId);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_REVOKE:
                {
                    ixteTro.SociatyJoinCancelResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyJoinCancelResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_REVOKE, response);
                    if (response.messageResponse.state == 0)
                    {
                        // A revoke clears the applied mark in whichever of the list or search
                        // views is open; on other tabs nothing is updated.
                        if (_curState == UIState.List)
                        {
                            _listUI.UpdateViewRevoke(response.sociatyId);
                        }
                        else if (_curState == UIState.Search)
                        {
                            _searchUI.UpdateViewRevoke(response.sociatyId);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_CREATE:
                {
                    ixteTro.SociatyCreateResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyCreateResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_CREATE, response);
                    if (response.messageResponse.state == 0)
                    {
                        WSMessageDlg.DoModal(Language.Get("成功创建军团"));
                        // Creating a society changes the player's money, so money is requested
                        // again before the window is destroyed.
                        Game.getGame().SendRequestPlayerMoney(true);
                        if (_check != null) { _check.CheckSociety(); }
                        PGResouceManage.Instance.DestroyRes(gameObject);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_SEARCH:
                {
                    ixteTro.SociatySearchResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatySearchResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_SEARCH, response);
                    if (response.messageResponse.state == 0)
                    {
                        _searchUI.UpdateView(response.cellInfo);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_INVITE_LIST:
                {
                    ixteTro.SociatyInviteListResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyInviteListResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_INVITE_LIST, response);
                    if (response.messageResponse.state == 0)
                    {
                        _inviteUI.Init(response.list);
                        // The invite view is always refilled. The invite button gets its update
                        // mark only when invites exist and that tab is not the one open. For
                        // example, 2 invites while on the list tab set the mark, while the same 2
                        // invites on the invite tab clear it.
                        if (_curState != UIState.Invite && response.list.Count > 0)
                        {
                            Global.SetObjectUpdateState(_btnSocietyInvite, true);
                        }
                        else
                        {
                            Global.SetObjectUpdateState(_btnSocietyInvite, false);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
            case CMD.SOCIETY_INVITE_ANSWER:
                {
                    ixteTro.SociatyInviteAnswerResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.SociatyInviteAnswerResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SOCIETY_INVITE_ANSWER, response);
                    if (response.messageResponse.state == 0)
                    {
                        // Accepting an invite joins the society and closes the window the same way
                        // a direct join does; declining removes that invite from the view. Either
                        // way the global instance state is requested again.
                        if (response.isAgree)
                        {
                            WSMessageDlg.DoModal(Language.Get("成功加入军团"));
                            if (_check != null) { _check.CheckSociety(); }
                            PGResouceManage.Instance.DestroyRes(gameObject);
                        }
                        else
                        {
                            _inviteUI.UpdateViewNo(response.sociatyId);
                        }
                        Game.getGame().SendRequestGlobalInstanceState(false);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(response.messageResponse.msg);
                    }
                }
                break;
        }
    }
}
