/*
 * Runs the add-friend panel. On Start it sends a recommendation-list request, and the reply
 * arrives through the Game receive delegate registered in OnEnable. Friends can be added by typed
 * nickname or from a recommended cell by role id. A successful add clears the input and removes
 * the matching recommendation. Close reverses the scale tween and destroys the object after 0.3
 * seconds.
 */
using ProtoBuf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIContactsAddPanel : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _tableView;

    public UIInput _input;

    public GameObject _btnAdd;

    public TweenScale _tweenScale;

    private List<ixteTro.FriendCardInfo> _infoList = new List<ixteTro.FriendCardInfo>();

    public void Close()
    {
        base.StartCoroutine(this.CloseViewDelay(0));
    }

    /// <summary>
    /// The reverse tween starts at once, and the object is destroyed 0.3 seconds later.
    /// </summary>
    private IEnumerator CloseViewDelay(int btIndex)
    {
        this._tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        UnityEngine.Object.Destroy(base.gameObject);
        yield break;
    }

    public void OnScaleAniFinished(Transform target)
    {
    }

    private void Start()
    {
        this._input.defaultText = Language.Get("输入你想添加好友的昵称");
        WSUITools.GetOrAddUIEventTrigger(this._btnAdd, this, "Add");
        this._tableView.Init(this);
        this.SendRequestContactsRecommendList();
    }

    /// <summary>
    /// Sends the raw input as a nickname. Empty input only shows a modal message.
    /// </summary>
    private void Add()
    {
        if (this._input.value.Length > 0)
        {
            Game.getGame().SendRequestContactsAdd(this._input.value);
        }
        else
        {
            WSMessageDlg.DoModal(Language.Get("昵称不能为空"), true);
        }
    }

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index < this._infoList.Count)
        {
            GameObject gameObject = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsCell", ".prefab", typeof(GameObject), false);
            GameObject gameObject2 = UIRootManage.AddChild(table._uiTable.gameObject, gameObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UIContactsCell component = gameObject2.GetComponent<UIContactsCell>();
            // The cell is built in Add mode, with callbacks for viewing the card and for adding.
            // The slot between them is passed null.
            component.UpdateInfo(UIContactsPanel.PTAG.Add, this._infoList[index], index, new OnDelegateWithInt(this.CheckCardCallback), null, new OnDelegateWithInt(this.AddCallback));
            return component;
        }
        return null;
    }

    /// <summary>
    /// Opens the card on the centre anchor as a role-card UI type, filled from the recommendation's
    /// role.
    /// </summary>
    private void CheckCardCallback(int n)
    {
        ixteTro.FriendCardInfo friendCardInfo = this._infoList[n];
        GameObject gameObject = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsCard", ".prefab", typeof(GameObject), false);
        GameObject gameObject2 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, gameObject, null, UIRootManage.UIType.UI_TYPE_ROLE_CARD, UIPageName.None);
        UIContactsCard component = gameObject2.GetComponent<UIContactsCard>();
        component.UpdateInfo(friendCardInfo.role, null, null);
    }

    /// <summary>
    /// This path adds by role id, whereas Add sends the typed nickname.
    /// </summary>
    private void AddCallback(int n)
    {
        ixteTro.FriendCardInfo friendCardInfo = this._infoList[n];
        Game.getGame().SendRequestContactsAdd(friendCardInfo.role.roleId);
    }

    /// <summary>
    /// Serializes an empty request with protobuf into a memory stream. The Seek rewinds to the
    /// start so Send reads the whole payload; without it the stream would sit at its end.
    /// </summary>
    public void SendRequestContactsRecommendList()
    {
        ixteTro.ShowFriendRecommendListRequest showFriendRecommendListRequest = new ixteTro.ShowFriendRecommendListRequest();
        Stream destination = new MemoryStream();
        Serializer.Serialize<ixteTro.ShowFriendRecommendListRequest>(destination, showFriendRecommendListRequest);
        destination.Seek(0L, SeekOrigin.Begin);
        Game.getGame().Send(18003, destination, true);
    }

    /// <summary>
    /// Registration follows enable state, so a disabled panel receives no replies.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
    }

    /// <summary>
    /// A new delegate for the same method and instance compares equal to the one added in OnEnable,
    /// which is what allows removal to match it.
    /// </summary>
    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
    }

    /// <summary>
    /// Handles only the recommendation-list and add-friend replies, each deserialized from the raw
    /// bytes. A state of 0 is treated as success; any other state shows the server's message.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        CMD cmd2 = (CMD)cmd;
        if (cmd2 != CMD.CONTACTS_RECOMMEND_LIST)
        {
            if (cmd2 == CMD.CONTACTS_ADD)
            {
                ixteTro.AddFriendResponse addFriendResponse = Serializer.Deserialize<ixteTro.AddFriendResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.CONTACTS_ADD, addFriendResponse, 1);
                if (addFriendResponse.messageResponse.state == 0)
                {
                    this._input.value = string.Empty;
                    ixteTro.FriendCardInfo friendCardInfo = null;
                    // Finds the first recommendation with the added role's id. If the friend was
                    // added by a nickname not in the list, nothing is removed, though the input is
                    // still cleared.
                    foreach (ixteTro.FriendCardInfo current in this._infoList)
                    {
                        if (current.role.roleId == addFriendResponse.friendCardInfo.role.roleId)
                        {
                            friendCardInfo = current;
                            break;
                        }
                    }
                    if (friendCardInfo != null)
                    {
                        this._infoList.Remove(friendCardInfo);
                        this._tableView.UpdateTable();
                    }
                }
                else
                {
                    WSMessageDlg.DoModal(addFriendResponse.messageResponse.msg, true);
                }
            }
        }
        else
        {
            ixteTro.ShowFriendRecommendListResponse showFriendRecommendListResponse = Serializer.Deserialize<ixteTro.ShowFriendRecommendListResponse>(Game.BytesToStream(data));
            Game.DebugPort(CMD.CONTACTS_RECOMMEND_LIST, showFriendRecommendListResponse, 1);
            if (showFriendRecommendListResponse.messageResponse.state == 0)
            {
                // Replaces the list reference wholesale with the response's list, then rebuilds
                // the table from it.
                this._infoList = showFriendRecommendListResponse.friendCardInfo;
                this._tableView.UpdateTable();
            }
            else
            {
                WSMessageDlg.DoModal(showFriendRecommendListResponse.messageResponse.msg, true);
            }
        }
    }

    /// <summary>
    /// Returns true for an empty string. char.IsNumber also accepts Unicode numeric characters
    /// beyond 0–9.
    /// </summary>
    private bool IsNum(string str)
    {
        for (int i = 0; i < str.Length; i++)
        {
            if (!char.IsNumber(str, i))
            {
                return false;
            }
        }
        return true;
    }
}
