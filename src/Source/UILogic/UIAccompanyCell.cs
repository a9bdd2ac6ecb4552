/*
 * Builds one row of the accompany picker for one general and one stat type, showing its icon,
 * frame, name, stars and a single bonus line. Init fills the row, InitFriendName may then add a
 * friend name, and OnItemClick passes the general's ID to the delegate stored in Init.
 */
using UnityEngine;

public class UIAccompanyCell : OWTableViewCell
{
	public UISprite _background;
	public UISprite _icon;
	public UISprite _kuang;
	public UILabel _labelName;
	public UILabel _labelFriend;
	public UILabel _info;
	public GameObject _stars;

	private GeneralInfo _gInfo;
	private OnDelegateWithLong _delegate;

	public void Init(OnDelegateWithLong del, GeneralInfo g, ixteTro.RetainerType type, int friendAdd = 0)
	{
		_delegate = del;
		_gInfo = g;
		// Cleared on every Init so a reused cell shows no old friend name; InitFriendName appends
		// to this empty text.
		_labelFriend.text = string.Empty;

		if (g != null)
		{
			_background.spriteName = Global.GetIconBackground(g._rankLevel);
			_icon.spriteName = g._baseGeneralInfo._icon;
			_kuang.spriteName = Global.GetIconFrame(g._rankLevel);
			_labelName.text = g.Name;
			_info.text = string.Empty;
			Global.SetStar(_stars,g._star,0);
			switch (type)
			{
			case ixteTro.RetainerType.FORCE:
				_info.text += Language.Get("武力") + "＋";
				break;
			case ixteTro.RetainerType.INTELLIGENCE:
				_info.text += Language.Get("智力") + "＋";
				break;
			case ixteTro.RetainerType.TROOPS:
				_info.text += Language.Get("兵力") + "＋";
				break;
			case ixteTro.RetainerType.MORALE:
				_info.text += Language.Get("士气") + "＋";
				break;
			}
			// The bonus is cut to an int and placed after the stat label, so a value of 12.7 shows
			// as the label plus 12. friendAdd defaults to 0 and is passed into the bonus
			// calculation.
			_info.text += string.Empty + (int)PGMathTool.GetAccompanyAddValue(g, type, friendAdd);
		}
	}

	public void InitFriendName(string name)
	{
		_labelFriend.text += name;
	}

	public void OnItemClick()
	{
		// Clicks are ignored when Init received a null general.
		if (_delegate != null && _gInfo != null)
		{
			_delegate(_gInfo._gID);
		}
	}
}
