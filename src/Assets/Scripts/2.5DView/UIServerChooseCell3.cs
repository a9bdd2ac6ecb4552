/*
 * Shows one remembered login record (role name, level, server name and icon) as a table cell that
 * reports its server id through a delegate when tapped. Click forwards the id at once if the
 * record's user id equals the logged-in one. If the record has no user id, it first asks for
 * confirmation; if the ids differ, it only logs an error.
 */
using UnityEngine;
using ixteTro;

public class UIServerChooseCell3 : OWTableViewCell
{
    public UILabel _labelName;
    public UILabel _labelLv;
    public UILabel _labelServer;
    public UISprite _spriteIcon;

    private OnDelegateWithInt _delegate;
    private int _id;
    private UserLoginInfo _curInfo;
    public void UpdateInfo(UserLoginInfo info, OnDelegateWithInt del)
    {
        _curInfo = info;
        _id = info._serverId;
        _delegate = del;

        // The whole cell acts as the button, with Click bound by name.
        WSUITools.GetOrAddUIButtonMessage(this.gameObject, this.gameObject, "Click");

        _labelName.text = info._name;
        _labelLv.text = info._lv.ToString();
        LCClientConfig.ServerInfo li = LCClientConfig.Instance.GetServerInfo(info._serverId);
        // If the server id is unknown, the server label keeps its previous text.
        if (li != null)
        {
            _labelServer.text = li._name;
        }
        _spriteIcon.spriteName = info._iconName;
    }

    private void Click()
    {
        if (_curInfo == null)
        {
            return;
        }
        // Taps do nothing until a user id is known.
        if (string.IsNullOrEmpty(LoginController.Instance._userId))
        {
            return;
        }
        if (string.IsNullOrEmpty(_curInfo._userId))
        {
            string msg = Language.Get("请确认选中的角色为当前账号所创建的角色，如果不是则有可能会在选中的服务器中创建一个新的角色");
            WSMessageBox.DoModal(MessageBoxCallback, 0, Language.Get("提示"), msg, Language.Get("确定"), Language.Get("取消"));
            return;
        }
        if(string.Compare(_curInfo._userId, LoginController.Instance._userId) == 0)
        {
            if (_delegate != null)
            {
                _delegate(_id);
            }
            return;
        }
        Debuger.LogError("玩家角色记录有误:" + _curInfo._name);
    }
    public void MessageBoxCallback(int userData, int btIndex)
    {
        Debug.Log(btIndex);
        // userData 0 tags the box opened in Click, and index 1 is its confirm button.
        if (userData == 0 && btIndex == 1)
        {
            if (_delegate != null)
            {
                _delegate(_id);
            }
        }
    }
}
