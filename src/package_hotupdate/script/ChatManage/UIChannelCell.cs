/*
 * Fills one row of the chat table, either a message row (sender icon, level, name, VIP crown,
 * title and time) or a shield-list row with an unshield button. NGUI button messages route taps to
 * Click, which reports the row index to the table's delegate. Links go to
 * ChatManage.Instance.OpenUrl, and unshielding asks for confirmation before calling
 * ChatManage.Instance.CancelShield.
 */
using ixteTro;
using UnityEngine;

public class UIChannelCell : OWTableViewCell
{
	public GameObject square;

	public UISprite _icon;

	public UILabel _lv;

	public UILabel _name;

	public UILabel _content;

	public UILabel _time;

	public GameObject _line;

	public UISprite _sign;

	public UITitleSign _title;

	private int _labelHeight;

	public GameObject _btnCancel;

	public LinkURL _linkURL;

	private OnDelegateWithInt _delegate;

	private int _cellIndex;

	private RoleCardInfo _curRole;

	/// <summary>
	/// Captures the label height before setting the text, so Typeset can shift the divider by how
	/// much the label grew. System messages stop after the text, so they get no tap handler and no
	/// sender details.
	/// </summary>
	public void UpdateInfoPublic(ChatManage.PGChatInfo info, int cellIndex, OnDelegateWithInt del)
	{
		this._labelHeight = this._content.height;
		this._content.text = info._content;
		this.Typeset();
		if (this._linkURL != null)
		{
			this._linkURL.Init(new OnDelegateWithStr(this.LinkURL));
		}
		if (info._chatType == PublicChatType.SystemChat)
		{
			return;
		}
		this._delegate = del;
		this._cellIndex = cellIndex;
		WSUITools.GetOrAddUIButtonMessage(this.square, base.gameObject, "Click");
		this._icon.spriteName = Game.getGame().GetIconNameWithIconId(info._sender.roleIcon);
		this._lv.text = info._sender.roleLevel.ToString();
		this._name.text = info._sender.roleName;
		// Crowns appear only above VIP 13: 14 shows sp_huangguan3, 15 shows sp_huangguan2, and 16
		// or more shows sp_huangguan.
		NGUITools.SetActive(this._sign.gameObject, info._sender.vipLevel > 13);
		if (info._sender.vipLevel > 13)
		{
			if (info._sender.vipLevel == 14)
			{
				this._sign.spriteName = "sp_huangguan3";
			}
			else if (info._sender.vipLevel == 15)
			{
				this._sign.spriteName = "sp_huangguan2";
			}
			else
			{
				this._sign.spriteName = "sp_huangguan";
			}
		}
		this._title.SetTitle(info._sender.titleId);
		this._time.text = Global.FormatTime(info._sendTime);
	}

	/// <summary>
	/// Shield-list row: the whole row opens the contact and the cancel button triggers UnShield.
	/// With no title found, the name reads " Name VIP5".
	/// </summary>
	public void UpdateInfo(RoleCardInfo info, int cellIndex, OnDelegateWithInt del)
	{
		WSUITools.GetOrAddUIButtonMessage(base.gameObject, base.gameObject, "Click");
		WSUITools.GetOrAddUIButtonMessage(this._btnCancel, base.gameObject, "UnShield");
		this._curRole = info;
		this._delegate = del;
		this._cellIndex = cellIndex;
		this._icon.spriteName = Game.getGame().GetIconNameWithIconId(info.roleIcon);
		string text = string.Empty;
		WSTitleInfo titleInfoByID = Game.getGame()._wsTitleInfoContainer.GetTitleInfoByID(info.titleId);
		if (titleInfoByID != null)
		{
			text = titleInfoByID._name;
		}
		this._name.text = text + " " + info.roleName + string.Format(" VIP{0}", info.vipLevel);
	}

	/// <summary>
	/// Moves the divider down by the label's growth. A label that grew from 30 to 60 moves it down
	/// 30.
	/// </summary>
	private void Typeset()
	{
		Vector3 localPosition = this._line.transform.localPosition;
		localPosition.y -= (float)(this._content.height - this._labelHeight);
		this._line.transform.localPosition = localPosition;
	}

	private void Click()
	{
		if (this._delegate != null)
		{
			this._delegate(this._cellIndex);
		}
	}

	private void LinkURL(string uString)
	{
		ChatManage.Instance.OpenUrl(uString);
	}

	private void UnShield()
	{
		// 456 tags this box so MessageBoxCallback can recognise it. Only button index 1 cancels
		// the shield.
		WSMessageBox.DoModal(new WSMessageBoxDelegate(this.MessageBoxCallback), 456, Language.Get("取消屏蔽", new object[0]), string.Empty, Language.Get("确定", new object[0]), Language.Get("取消", new object[0]), true);
	}

	public void MessageBoxCallback(int userData, int btIndex)
	{
		if (userData == 456 && btIndex == 1)
		{
			ChatManage.Instance.CancelShield(this._curRole.roleId);
		}
	}
}
