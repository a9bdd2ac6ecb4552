/*
 * Fills one message bubble in the private chat table. It sets the text, grows the background by
 * however much taller the label became, and fills the sender's avatar square unless the message is
 * a system message.
 */
using UnityEngine;

public class UIChannelPersonalChatCell : OWTableViewCell
{
    public UISquareItem _square;

    public UILabel _labelContent;

    public UISprite _contentBackground;

    public LinkURL _linkURL;

    public void UpdateInfo(ChatManage.PGChatInfo info)
    {
        // The height is taken before the text changes so the growth can be measured. For example,
        // 30 before and 54 after adds 24 to the background. A shorter text never shrinks it.
        int height = this._labelContent.height;
        this._labelContent.text = Global.Black(info._content);
        this._linkURL.Init(new OnDelegateWithStr(this.LinkURL));
        int height2 = this._labelContent.height;
        if (height2 > height)
        {
            int num = this._contentBackground.height;
            num += height2 - height;
            this._contentBackground.height = num;
        }
        // System messages return early, leaving the avatar square as the prefab set it.
        if (info._chatType == ixteTro.PublicChatType.SystemChat)
        {
            return;
        }
        this._square._name.text = string.Empty;
        this._square._level.text = info._sender.roleLevel.ToString();
        this._square._icon.spriteName = Game.getGame().GetIconNameWithIconId(info._sender.roleIcon);
    }

    private void LinkURL(string uString)
    {
        ChatManage.Instance.OpenUrl(uString);
    }
}
