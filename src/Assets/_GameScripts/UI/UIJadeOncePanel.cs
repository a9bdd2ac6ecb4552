/*
 * Shows one jade entry as a panel with the icons and owned counts of its two items, and can send a
 * compose request or step to another entry. Init must run first: it reads the player's current
 * entry into _curInfo, binds both buttons and draws the panel. Each icon is greyed when its count
 * is zero, and the compose button is greyed unless both counts are positive. ClickSwitch replaces
 * _curInfo and redraws.
 */
using UnityEngine;

public class UIJadeOncePanel : MonoBehaviour
{
    public UIJadeTitle _titleUI;
    public UISprite _yuIcon;
    public UILabel _yuCount;
    public UISprite _xiIcon;
    public UILabel _xiCount;
    public GameObject _btnCompose;
    public GameObject _btnSwitch;

    /// <summary>
    /// Set by Init and replaced by ClickSwitch; while null, RefreshUI updates only the title and
    /// both clicks do nothing.
    /// </summary>
    WSJadeInfo _curInfo;

    public void Init()
    {
        PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
        _curInfo = jadeInfo.GetCurJadeinfo();
        // The handlers are bound by method-name strings, so these names must match ClickCompose
        // and ClickSwitch.
        WSUITools.GetOrAddUIEventTrigger(_btnCompose, this, "ClickCompose");
        WSUITools.GetOrAddUIEventTrigger(_btnSwitch, this, "ClickSwitch");
        RefreshUI();
    }

    public void RefreshUI()
    {
        RefreTitleUI();
        if (_curInfo == null)
        {
            return;
        }
        PlayerInfo player = Game.getGame()._playerInfo;
        DropItem item = Game.getGame().GetItemDisplayInfo(_curInfo._yuItemId);
        if (item != null)
        {
            _yuIcon.spriteName = item.icon;
        }
        int yuCount = player.GetItemCount(_curInfo._yuItemId);
        _yuCount.text = Language.Get("数量：") + yuCount;
        if (yuCount > 0)
        {
            NGUITools.SetGrey(_yuIcon.gameObject, false, true);
        }
        else
        {
            NGUITools.SetGrey(_yuIcon.gameObject, true, true);
        }

        DropItem xiItem = Game.getGame().GetItemDisplayInfo(_curInfo._xiItemId);
        if (xiItem != null)
        {
            _xiIcon.spriteName = xiItem.icon;
        }
        int xiCount = player.GetItemCount(_curInfo._xiItemId);
        _xiCount.text = Language.Get("数量：") + xiCount;
        if (xiCount > 0)
        {
            NGUITools.SetGrey(_xiIcon.gameObject, false, true);
        }
        else
        {
            NGUITools.SetGrey(_xiIcon.gameObject, true, true);
        }

        // For example, a yu count of 2 and a xi count of 0 leave the button grey.
        if (yuCount > 0 && xiCount > 0)
        {
            NGUITools.SetGrey(_btnCompose, false, true);
        }
        else
        {
            NGUITools.SetGrey(_btnCompose, true, true);
        }
    }

    public void RefreTitleUI()
    {
        _titleUI.RefreshUI();
    }

    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }

    public void ClickCompose()
    {
        if (_curInfo != null)
        {
            Game.getGame().SendJadeComposeOnce(_curInfo._id);
        }
    }

    public void ClickSwitch()
    {
        if (_curInfo == null)
        {
            return;
        }
        // The next entry after the current id becomes the shown one; a null result leaves the
        // panel with its title refreshed only.
        _curInfo = Game.getGame()._wsJadeContainer.GetNextPrototype(_curInfo._id);
        RefreshUI();
    }
}
