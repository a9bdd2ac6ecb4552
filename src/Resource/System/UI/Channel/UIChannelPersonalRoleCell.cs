/*
 * One role entry in the private-chat role list. It shows a shortened name, highlights the role
 * that is the current private target, and reports clicks by index to the panel's delegate.
 */
using UnityEngine;

public class UIChannelPersonalRoleCell : OWTableViewCell
{
    public UISprite _background;

    public UILabel _label;

    private int _intIndex;

    private OnDelegateWithInt _delegate;

    public void UpdateInfo(ChatManage.PGPrivateChatInfo info, int intIndex, OnDelegateWithInt del)
    {
        // With no current private target the cell returns before the click trigger is attached, so
        // it stays unlabelled and unclickable.
        if (ChatManage.Instance.CurPrivateTarget == null)
        {
            return;
        }
        WSUITools.GetOrAddUIEventTrigger(base.gameObject, this, "Click");
        this._intIndex = intIndex;
        this._delegate = del;
        // Shows only the first character followed by "..". An empty name leaves the label as the
        // prefab had it.
        if (info._target.roleName.Length > 0)
        {
            this._label.text = info._target.roleName[0].ToString() + "..";
        }
        // The background sprite marks whether this entry's role id matches the current target's
        // role id.
        long roleId = ChatManage.Instance.CurPrivateTarget._target.roleId;
        if (roleId == info._target.roleId)
        {
            this._background.spriteName = "btn_liaotiana";
        }
        else
        {
            this._background.spriteName = "btn_liaotianb";
        }
        Global.SetObjectUpdateState(base.gameObject, ChatManage.Instance.IsNewPersonChatForTarget(info._target.roleId));
    }

    /// <summary>
    /// Invoked through the event trigger added in UpdateInfo; passes back the stored index.
    /// </summary>
    private void Click()
    {
        if (this._delegate != null)
        {
            this._delegate(this._intIndex);
        }
    }
}
