/*
 * Runs the chat window, which shows one of four channels: public, society, personal or the shield
 * list. Each channel's data lives in lists on ChatManage.Instance. init must run first: it binds
 * buttons to handler methods by name and makes this panel the delegate for the three table views.
 * OpenWithTag slides the panel in and fakes a click on a channel button. ClickChannel then sets
 * _curTag and ChatManage._curChannel, and SwitchTag toggles and refreshes the tables.
 * ConfigCellAtTable builds cells on demand, and cell clicks come back by index. A lock flag
 * freezes the message tables until it is toggled off, and then the current channel is redrawn.
 */
using ixteTro;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class UIChannelPanel : MonoBehaviour, OWTableViewDelegate
{
    /// <summary>
    /// Wired to Close in init, so this button shuts the panel rather than opening anything.
    /// </summary>
    public GameObject _btnOpen;

    public UISprite _stateSprite;

    public OWTableView _tableViewPublic;

    public OWTableView _tableViewPersonalRole;

    public OWTableView _tableViewPersonalChat;

    public GameObject _btnDelete;

    public UILabel _personalChatName;

    public GameObject _btnWorld;

    public GameObject _btnSociety;

    public GameObject _btnPersonal;

    public GameObject _btnShieldList;

    /// <summary>
    /// The currently selected channel button, kept so its select state can be cleared on the next
    /// click; null before the first ClickChannel.
    /// </summary>
    private GameObject _lastBtn;

    public GameObject _btnSend;

    public UILabel _labelSpeakCount;

    public UILabel _labelSend;

    public UIInput _input;

    public UILabel _labelWordCount;

    public GameObject _btnLock;

    /// <summary>
    /// While true, SwitchTag skips rebuilding the public and personal-chat message tables. Lock
    /// flips it.
    /// </summary>
    private bool _isLock;

    public GameObject _inputObject;

    public TweenPosition _tweenPosition;

    /// <summary>
    /// Set only in ClickChannel; SwitchTag, UpdateCount, SendChat, ConfigCellAtTable and
    /// CellClickCallback all branch on it.
    /// </summary>
    private ChatManage.ChannelTag _curTag;

    private RPGManage _rpgDelegate;

    /// <summary>
    /// Destroys this panel's object with zero delay through the resource manager, then tells
    /// ChatManage the chat view is closed.
    /// </summary>
    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(base.gameObject, 0f);
        ChatManage.Instance.CloseChatView();
    }

    /// <summary>
    /// Handlers are bound by method-name strings on this GameObject, so renaming Close,
    /// ClickChannel, SendChat, DeleteChat or Lock silently breaks a button. The four channel
    /// buttons share ClickChannel, which tells them apart by the sender object.
    /// </summary>
    public void init(RPGManage del = null)
    {
        this._rpgDelegate = del;
        WSUITools.GetOrAddUIButtonMessage(this._btnOpen, base.gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(this._btnWorld, base.gameObject, "ClickChannel");
        WSUITools.GetOrAddUIButtonMessage(this._btnSociety, base.gameObject, "ClickChannel");
        WSUITools.GetOrAddUIButtonMessage(this._btnPersonal, base.gameObject, "ClickChannel");
        WSUITools.GetOrAddUIButtonMessage(this._btnShieldList, base.gameObject, "ClickChannel");
        WSUITools.GetOrAddUIButtonMessage(this._btnSend, base.gameObject, "SendChat");
        WSUITools.GetOrAddUIButtonMessage(this._btnDelete, base.gameObject, "DeleteChat");
        WSUITools.GetOrAddUIButtonMessage(this._btnLock, base.gameObject, "Lock");
        // Registering this panel as the delegate makes each table call back into ConfigCellAtTable
        // when it fills its cells.
        this._tableViewPublic.Init(this);
        this._tableViewPersonalRole.Init(this);
        this._tableViewPersonalChat.Init(this);
    }

    /// <summary>
    /// Plays the position tween forward, then routes through ClickChannel so the button highlight,
    /// input row and tag stay in step. Any tag not matched below falls back to the world button,
    /// like Public.
    /// </summary>
    public void OpenWithTag(ChatManage.ChannelTag t = ChatManage.ChannelTag.Public)
    {
        this._tweenPosition.Play(true);
        if (t == ChatManage.ChannelTag.Public)
        {
            this.ClickChannel(this._btnWorld);
        }
        else if (t == ChatManage.ChannelTag.Society)
        {
            this.ClickChannel(this._btnSociety);
        }
        else if (t == ChatManage.ChannelTag.Personal)
        {
            this.ClickChannel(this._btnPersonal);
        }
        else if (t == ChatManage.ChannelTag.Shield)
        {
            this.ClickChannel(this._btnShieldList);
        }
        else
        {
            this.ClickChannel(this._btnWorld);
        }
    }

    /// <summary>
    /// Moves the selection highlight from the previous button to the sender. It then maps the
    /// sender to a channel tag. A sender that matches none of the four buttons keeps the old
    /// _curTag.
    /// </summary>
    private void ClickChannel(GameObject sender)
    {
        if (this._lastBtn != null)
        {
            UIButtonSelect component = this._lastBtn.GetComponent<UIButtonSelect>();
            component.Select = false;
        }
        UIButtonSelect component2 = sender.GetComponent<UIButtonSelect>();
        component2.Select = true;
        this._lastBtn = sender;
        // The input row is hidden only for the shield list, which has no send path in SendChat.
        NGUITools.SetActive(this._inputObject, sender != this._btnShieldList);
        if (sender == this._btnWorld)
        {
            this._curTag = ChatManage.ChannelTag.Public;
        }
        else if (sender == this._btnSociety)
        {
            this._curTag = ChatManage.ChannelTag.Society;
        }
        else if (sender == this._btnPersonal)
        {
            this._curTag = ChatManage.ChannelTag.Personal;
        }
        else if (sender == this._btnShieldList)
        {
            this._curTag = ChatManage.ChannelTag.Shield;
        }
        // Also publishes the tag on the static ChatManage._curChannel, which outside code can
        // read.
        ChatManage._curChannel = this._curTag;
        // Clicking a channel while locked calls Lock, which clears the lock and itself calls
        // SwitchTag. So switching channels always unlocks the screen, and SwitchTag still runs
        // exactly once.
        if (this._isLock)
        {
            this.Lock(this._btnLock);
        }
        else
        {
            this.SwitchTag(this._curTag);
        }
    }

    /// <summary>
    /// Tells ChatManage the tab first, then sets which tables and labels are visible. Public and
    /// Society share _tableViewPublic and differ only in showing the send label or the speak-count
    /// group.
    /// </summary>
    private void SwitchTag(ChatManage.ChannelTag t)
    {
        ChatManage.Instance.ChangeTab(t);
        if (t == ChatManage.ChannelTag.Public)
        {
            NGUITools.SetActive(this._tableViewPublic.gameObject, true);
            NGUITools.SetActive(this._tableViewPersonalRole.gameObject, false);
            NGUITools.SetActive(this._tableViewPersonalChat.gameObject, false);
            NGUITools.SetActive(this._labelSend.gameObject, false);
            NGUITools.SetActive(this._labelSpeakCount.transform.parent.gameObject, true);
            if (!this._isLock)
            {
                this._tableViewPublic.UpdateTable();
                // The Reset argument depends on the cell count: fewer than four cells passes
                // false, four or more passes true. For example, three messages give Reset(false).
                if (this._tableViewPublic._cellList.Count < 4)
                {
                    this._tableViewPublic.Reset(false);
                }
                else
                {
                    this._tableViewPublic.Reset(true);
                }
            }
        }
        else if (t == ChatManage.ChannelTag.Society)
        {
            NGUITools.SetActive(this._tableViewPublic.gameObject, true);
            NGUITools.SetActive(this._tableViewPersonalRole.gameObject, false);
            NGUITools.SetActive(this._tableViewPersonalChat.gameObject, false);
            NGUITools.SetActive(this._labelSend.gameObject, true);
            NGUITools.SetActive(this._labelSpeakCount.transform.parent.gameObject, false);
            if (!this._isLock)
            {
                this._tableViewPublic.UpdateTable();
                if (this._tableViewPublic._cellList.Count < 4)
                {
                    this._tableViewPublic.Reset(false);
                }
                else
                {
                    this._tableViewPublic.Reset(true);
                }
            }
        }
        else if (t == ChatManage.ChannelTag.Personal)
        {
            NGUITools.SetActive(this._tableViewPublic.gameObject, false);
            NGUITools.SetActive(this._tableViewPersonalRole.gameObject, true);
            NGUITools.SetActive(this._tableViewPersonalChat.gameObject, true);
            NGUITools.SetActive(this._labelSend.gameObject, true);
            NGUITools.SetActive(this._labelSpeakCount.transform.parent.gameObject, false);
            // The role list refreshes even when locked; only the message table below is held back.
            this._tableViewPersonalRole.UpdateTable();
            if (!this._isLock)
            {
                this._tableViewPersonalChat.UpdateTable();
                if (this._tableViewPersonalChat._cellList.Count < 4)
                {
                    this._tableViewPersonalChat.Reset(false);
                }
                else
                {
                    this._tableViewPersonalChat.Reset(true);
                }
            }
            // Refreshed after the tables so the name label matches the current private target.
            this.UpdatePersonalTarget();
        }
        else if (t == ChatManage.ChannelTag.Shield)
        {
            // The shield list ignores the lock and always updates and resets with false. The send
            // label and count group keep whatever state the previous channel left.
            NGUITools.SetActive(this._tableViewPublic.gameObject, true);
            NGUITools.SetActive(this._tableViewPersonalRole.gameObject, false);
            NGUITools.SetActive(this._tableViewPersonalChat.gameObject, false);
            this._tableViewPublic.UpdateTable();
            this._tableViewPublic.Reset(false);
        }
        // Every switch re-evaluates the new-message marker on the personal button.
        Global.SetObjectUpdateState(this._btnPersonal, ChatManage.Instance.IsNewPersonChat());
        this.UpdateCount();
    }

    /// <summary>
    /// Public entry for outside code to redraw whatever channel is showing. It honours the lock
    /// like any other SwitchTag call.
    /// </summary>
    public void UpdateView()
    {
        this.SwitchTag(this._curTag);
    }

    /// <summary>
    /// Only Public shows a count, equal to the remaining sends. For example, total 10 and used 3
    /// shows "x7". A total of -1 clears the text and moves the label's parent group to its local
    /// origin.
    /// </summary>
    public void UpdateCount()
    {
        if (this._curTag == ChatManage.ChannelTag.Public)
        {
            int publicUsedCount = ChatManage.Instance.PublicUsedCount;
            int publicTotalCount = ChatManage.Instance.PublicTotalCount;
            if (publicTotalCount == -1)
            {
                this._labelSpeakCount.text = string.Empty;
                this._labelSpeakCount.transform.parent.localPosition = Vector3.zero;
            }
            else
            {
                this._labelSpeakCount.text = string.Format("x{0}", publicTotalCount - publicUsedCount);
            }
        }
        else
        {
            this._labelSpeakCount.text = string.Empty;
        }
    }

    /// <summary>
    /// Shows the length measured by Global.CalculateStringLength against a fixed 150. It only
    /// displays the figure and does not trim the input.
    /// </summary>
    public void OnInputChange(UIInput input)
    {
        this._labelWordCount.text = string.Format("{0}/150", Global.CalculateStringLength(input.value));
    }

    /// <summary>
    /// Reads CurPrivateTarget on each call; with no target the name label is blanked.
    /// </summary>
    private void UpdatePersonalTarget()
    {
        if (ChatManage.Instance.CurPrivateTarget == null)
        {
            this._personalChatName.text = string.Empty;
        }
        else
        {
            this._personalChatName.text = ChatManage.Instance.CurPrivateTarget._target.roleName;
        }
    }

    /// <summary>
    /// Only the public channel passes true as the last argument. In the shield channel nothing is
    /// sent, but the input is still cleared. The input empties right after the call, whatever the
    /// outcome.
    /// </summary>
    private void SendChat()
    {
        if (this._curTag == ChatManage.ChannelTag.Public)
        {
            ChatManage.Instance.SendChat(ChatChannelType.Public, this._input.value, PublicChatType.CommonChat, true);
        }
        else if (this._curTag == ChatManage.ChannelTag.Society)
        {
            ChatManage.Instance.SendChat(ChatChannelType.Society, this._input.value, PublicChatType.CommonChat, false);
        }
        else if (this._curTag == ChatManage.ChannelTag.Personal)
        {
            ChatManage.Instance.SendChat(ChatChannelType.Personal, this._input.value, PublicChatType.CommonChat, false);
        }
        this._input.value = string.Empty;
    }

    /// <summary>
    /// Each table calls this per index. The branch is picked first by which table is asking, then
    /// by _curTag. It returns null when the index is past the end of the source list or no branch
    /// applies.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (table == this._tableViewPublic)
        {
            if (this._curTag == ChatManage.ChannelTag.Public)
            {
                if (index < ChatManage.Instance._publicChatList.Count)
                {
                    GameObject gameObject;
                    ChatManage.PGChatInfo pGChatInfo = ChatManage.Instance._publicChatList[index];
                    // System messages use the UIChannelCell2 prefab and all others use
                    // UIChannelCell. The Society branch below does the same over its own list.
                    if (pGChatInfo._chatType == PublicChatType.SystemChat)
                    {
                        gameObject = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelCell2", ".prefab", typeof(GameObject), false);
                    }
                    else
                    {
                        gameObject = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelCell", ".prefab", typeof(GameObject), false);
                    }
                    GameObject gameObject2 = UIRootManage.AddChild(table._uiTable.gameObject, gameObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                    UIChannelCell component = gameObject2.GetComponent<UIChannelCell>();
                    // The index is handed to the cell so a click can be mapped back to the same
                    // list entry in CellClickCallback.
                    component.UpdateInfoPublic(pGChatInfo, index, new OnDelegateWithInt(this.CellClickCallback));
                    return component;
                }
            }
            else if (this._curTag == ChatManage.ChannelTag.Society)
            {
                if (index < ChatManage.Instance._societyChatList.Count)
                {
                    GameObject gameObject3;
                    ChatManage.PGChatInfo pGChatInfo2 = ChatManage.Instance._societyChatList[index];
                    if (pGChatInfo2._chatType == PublicChatType.SystemChat)
                    {
                        gameObject3 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelCell2", ".prefab", typeof(GameObject), false);
                    }
                    else
                    {
                        gameObject3 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelCell", ".prefab", typeof(GameObject), false);
                    }
                    GameObject gameObject4 = UIRootManage.AddChild(table._uiTable.gameObject, gameObject3, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                    UIChannelCell component2 = gameObject4.GetComponent<UIChannelCell>();
                    component2.UpdateInfoPublic(pGChatInfo2, index, new OnDelegateWithInt(this.CellClickCallback));
                    return component2;
                }
            }
            else if (this._curTag == ChatManage.ChannelTag.Shield && index < ChatManage.Instance._shieldList.Count)
            {
                // Shield entries are role records rather than messages, so the cell is filled
                // through UpdateInfo instead of UpdateInfoPublic.
                GameObject gameObject5 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelCellShield", ".prefab", typeof(GameObject), false);
                GameObject gameObject6 = UIRootManage.AddChild(table._uiTable.gameObject, gameObject5, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                UIChannelCell component3 = gameObject6.GetComponent<UIChannelCell>();
                component3.UpdateInfo(ChatManage.Instance._shieldList[index], index, new OnDelegateWithInt(this.CellClickCallback));
                return component3;
            }
        }
        else if (table == this._tableViewPersonalRole)
        {
            List<ChatManage.PGPrivateChatInfo> privateList = ChatManage.Instance._privateList;
            if (index < privateList.Count)
            {
                GameObject gameObject7 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelPersonalRoleCell", ".prefab", typeof(GameObject), false);
                GameObject gameObject8 = UIRootManage.AddChild(table._uiTable.gameObject, gameObject7, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                UIChannelPersonalRoleCell component4 = gameObject8.GetComponent<UIChannelPersonalRoleCell>();
                component4.UpdateInfo(privateList[index], index, new OnDelegateWithInt(this.ClickPersonalChatRoleCallback));
                return component4;
            }
        }
        else if (table == this._tableViewPersonalChat)
        {
            // Without a current private target there are no messages to show.
            if (ChatManage.Instance.CurPrivateTarget == null)
            {
                return null;
            }
            // The conversation is looked up by the target's role id on every cell request. A null
            // result falls through to the final return null.
            ChatManage.PGPrivateChatInfo privateChatForTarget = ChatManage.Instance.GetPrivateChatForTarget(ChatManage.Instance.CurPrivateTarget._target.roleId);
            if (privateChatForTarget != null && index < privateChatForTarget._list.Count)
            {
                ChatManage.PGChatInfo pGChatInfo3 = privateChatForTarget._list[index];
                GameObject gameObject9;
                // Three prefabs: one for system messages, one for messages the local role sent
                // (sender id equals Game's _roleID), and one for messages from the other side.
                if (pGChatInfo3._chatType == PublicChatType.SystemChat)
                {
                    gameObject9 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelPersonalChatCell3", ".prefab", typeof(GameObject), false);
                }
                else if (pGChatInfo3._sender.roleId == Game.getGame()._roleID)
                {
                    gameObject9 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelPersonalChatCell2", ".prefab", typeof(GameObject), false);
                }
                else
                {
                    gameObject9 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelPersonalChatCell", ".prefab", typeof(GameObject), false);
                }
                GameObject gameObject10 = UIRootManage.AddChild(table._uiTable.gameObject, gameObject9, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                UIChannelPersonalChatCell component5 = gameObject10.GetComponent<UIChannelPersonalChatCell>();
                component5.UpdateInfo(privateChatForTarget._list[index]);
                return component5;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a clicked index back to a role in the list of the current channel. For the sender of a
    /// message, that is the message's _sender. If the index is out of range or the channel is
    /// Personal, openInfo stays null, and OpenRoleCard is still called with null.
    /// </summary>
    private void CellClickCallback(int n)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        RoleCardInfo openInfo = null;
        if (this._curTag == ChatManage.ChannelTag.Public)
        {
            if (n < ChatManage.Instance._publicChatList.Count)
            {
                openInfo = ChatManage.Instance._publicChatList[n]._sender;
            }
        }
        else if (this._curTag == ChatManage.ChannelTag.Society)
        {
            if (n < ChatManage.Instance._societyChatList.Count)
            {
                openInfo = ChatManage.Instance._societyChatList[n]._sender;
            }
        }
        else if (this._curTag == ChatManage.ChannelTag.Shield && n < ChatManage.Instance._shieldList.Count)
        {
            openInfo = ChatManage.Instance._shieldList[n];
        }
        ChatManage.Instance.OpenRoleCard(openInfo);
    }

    /// <summary>
    /// Opens the personal channel on the role at index n. It then rebuilds both personal tables,
    /// the new-message marker and the name label so the highlighted role and message list follow
    /// the new target.
    /// </summary>
    private void ClickPersonalChatRoleCallback(int n)
    {
        List<ChatManage.PGPrivateChatInfo> privateList = ChatManage.Instance._privateList;
        ChatManage.PGPrivateChatInfo pGPrivateChatInfo = privateList[n];
        ChatManage.Instance.OpenChatView(ChatManage.ChannelTag.Personal, pGPrivateChatInfo._target);
        this._tableViewPersonalChat.UpdateTable();
        this._tableViewPersonalRole.UpdateTable();
        Global.SetObjectUpdateState(this._btnPersonal, ChatManage.Instance.IsNewPersonChat());
        this.UpdatePersonalTarget();
    }

    /// <summary>
    /// Does nothing without a current private target. This method itself redraws no tables after
    /// the delete.
    /// </summary>
    private void DeleteChat()
    {
        if (ChatManage.Instance.CurPrivateTarget != null)
        {
            ChatManage.Instance.DelPrivateChat(ChatManage.Instance.CurPrivateTarget._target);
        }
    }

    /// <summary>
    /// Sender is _btnLock, either from its button message or from ClickChannel. Each call flips the
    /// lock, swaps the button sprite and shows a modal message. Unlocking redraws the current
    /// channel, since table rebuilds were skipped while locked.
    /// </summary>
    private void Lock(GameObject sender)
    {
        this._isLock = !this._isLock;
        UISprite component = sender.GetComponent<UISprite>();
        if (this._isLock)
        {
            component.spriteName = "sp_liaotianguan";
            WSMessageDlg.DoModal(Language.Get("聊天屏幕已锁定"), true);
        }
        else
        {
            component.spriteName = "sp_liaotiankai";
            WSMessageDlg.DoModal(Language.Get("聊天屏幕已解锁"), true);
            this.SwitchTag(this._curTag);
        }
    }
}
