/*
 * Shows one retainer slot of a master general in an NGUI widget. Init stores the master, the slot
 * type and two callbacks, looks up the friend-bonus prototype by the master's base ID, and then
 * calls RefreshView. RefreshView reads the general now in that slot from player data. It shows
 * either that general's icon, stars, name, any friend-bonus label and stat bonus, or a greyed
 * empty slot whose text and button depend on player level and idle generals. Button presses reach
 * OnChange and OnHeadClick through NGUI button messages, and these pass the slot type as an int to
 * the caller's callbacks.
 */
using System;
using UnityEngine;


public class UI_Accompany_Head : MonoBehaviour 
{
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _name;
	public UISprite _btnSp;
	public UIButton _btnNormal;
	public GameObject _ming;

	/// <summary>
	/// Init must set this before RefreshView runs, because RefreshView reads the master's position
	/// and base ID.
	/// </summary>
	private GeneralInfo _gMaster;
	private ixteTro.RetainerType _type;
	private GeneralInfo _general;
	private WSGeneralFriendsInfo _friendsInfo;
	private OnDelegateWithInt _changeDel;
	private OnDelegateWithInt _headDel;
	/// <summary>
	/// Each RefreshView sets this, and OnChange checks it so a press does nothing when no change is
	/// possible.
	/// </summary>
	private bool _changeAble;

	public void Init(GeneralInfo g,ixteTro.RetainerType type,OnDelegateWithInt changeDel,OnDelegateWithInt headDel)
	{
		_gMaster = g;
		_type = type;
		_changeDel = changeDel;
		_headDel = headDel;
		// This is looked up once per Init and may be null, in which case GetFriendsAddStr and
		// GetFriendAdd give no bonus.
		_friendsInfo = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(_gMaster._baseGeneralID);
		RefreshView();
	}

	public void RefreshView()
	{
		GeneralInfo general = Game.getGame()._playerInfo.GetAccompany(_gMaster._position,_type);
		_general = general;
		// The button is shown again on every refresh because the level-locked branch hides it.
		_btnSp.gameObject.SetActive(true);
		if (general != null)
		{
			_icon.spriteName = general._baseGeneralInfo._icon;
			_frame.spriteName = Global.GetIconFrame(general._rankLevel);
			_background.spriteName = Global.GetIconBackground(general._rankLevel);
			Global.SetStar(_ming,general._star,0);
			
			NGUITools.SetGrey(_icon.gameObject,false);
			
			string friendsAddStr = GetFriendsAddStr(general);
			_name.text = NormalColor(general.Name);
			if (friendsAddStr.Length > 0)
			{
				_name.text += " " + LightColor(friendsAddStr);
			}
			
			_name.text += Environment.NewLine;
			_name.text += NormalColor(GetBaseAddStr(general));
			
			NGUITools.SetGrey(_btnSp.gameObject,false);
			_btnSp.spriteName = "btn_refresh_normal";
			_btnNormal.normalSprite = "btn_refresh_normal";
			WSUITools.GetOrAddUIButtonMessage(_icon .gameObject, gameObject, "OnHeadClick");
			WSUITools.GetOrAddUIButtonMessage(_btnSp.gameObject, gameObject,"OnChange");
			_changeAble = true;
		}
		else
		{
			int levelLimit = Game.getGame().GetAccompanyLimitLevel(_type);
			// An empty slot shows the friend-linked general's icon greyed out if a prototype
			// exists for that ID; otherwise the icon is cleared.
			int id = Game.getGame()._playerInfo.GetFriendId(_gMaster._baseGeneralID,_type);
			WSGeneralInfo general1 = Game.getGame()._wsGeneralInfoContainer.GetPrototype(id);
			if (general1 != null)
			{
				_icon.spriteName = general1._icon;
			}
			else
			{
				_icon.spriteName = string.Empty;
			}
			
			_frame.spriteName = Global.GetIconFrame(ixteTro.OfficerQualityLevel.NORMAL);
			_background.spriteName = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);
			Global.SetStar(_ming,0,0);
			NGUITools.SetGrey(_icon.gameObject,true);
			// At or above the unlock level the button becomes an add button; below it the button
			// is hidden and the text names levelLimit.
			if (Game.getGame()._playerInfo._level >= levelLimit)
			{
				_btnSp.spriteName = "btn_jia";
				_btnNormal.normalSprite = "btn_jia";
				// The add button works only when the player has an idle general; otherwise it is
				// greyed and _changeAble stays false.
				if (Game.getGame()._playerInfo.ContainsIdleGeneral())
				{
					_name.text = NormalColor(Language.Get("可上阵") + Global.GetTypeName(_type));
					
					NGUITools.SetGrey(_btnSp.gameObject,false);
					WSUITools.GetOrAddUIButtonMessage(_btnSp.gameObject, gameObject,"OnChange");
					_changeAble = true;
				}
				else
				{
					_name.text = NormalColor(Language.Get("无随从"));
					NGUITools.SetGrey(_btnSp.gameObject,true);
					_changeAble = false;
				}
			}
			else
			{
				_name.text = NormalColor(Language.Get("君主等级达到") + Environment.NewLine + Language.Get("{0}级开启",levelLimit.ToString()));
				_btnSp.gameObject.SetActive(false);
				_changeAble = false;
			}
		}

	}
	void OnChange()
	{
		if (_changeAble && _changeDel != null)
		{
			_changeDel((int)_type);
		}
	}
	
	void OnHeadClick()
	{
		if (_headDel != null)
		{
			_headDel((int)_type);
		}
	}

	private string GetBaseAddStr(GeneralInfo g)
	{
		// The shown number is PGMathTool's bonus for this slot with the friend bonus passed in,
		// cut to an int, so 12.7 shows as +12. Types outside the four cases give an empty line.
		int add = (int)PGMathTool.GetAccompanyAddValue(g, _type, GetFriendAdd(g));
		string res = string.Empty;
		switch (_type)
		{
		case ixteTro.RetainerType.FORCE:
		{
			res = Language.Get("武力") + "+" + add;
		}
			break;
		case ixteTro.RetainerType.INTELLIGENCE:
		{
			res = Language.Get("智力") + "+" + add;
		}
			break;
		case ixteTro.RetainerType.TROOPS:
		{
			res = Language.Get("兵力") + "+" + add;
		}
			break;
		case ixteTro.RetainerType.MORALE:
		{
			res = Language.Get("士气") + "+" + add;
		}
			break;
		default:
			break;
		}
		
		return res;
	}

	private string GetFriendsAddStr(GeneralInfo g)
	{
		string str = string.Empty;
		// This returns only the friend bonus name, and only when the general in the slot is the
		// one linked to this type. Otherwise it returns empty and RefreshView adds no highlighted
		// text.
		if (_friendsInfo != null)
		{
			int add = 0;
			GeneralValueFloat valueF = g._baseValue;
			switch (_type)
			{
			case ixteTro.RetainerType.FORCE:
			{
				if (_friendsInfo._forceGeneral == g._baseGeneralID)
				{
					add = (int)(valueF._force * (_friendsInfo._forceAdd / 100.0f));
					str = _friendsInfo._forceName;
				}
			}
				break;
			case ixteTro.RetainerType.INTELLIGENCE:
			{
				if (_friendsInfo._intellectGeneral == g._baseGeneralID)
				{
					add = (int)(valueF._intellect * (_friendsInfo._intellectAdd / 100.0f));
					str = _friendsInfo._intellectName;
				}
			}
				break;
			case ixteTro.RetainerType.TROOPS:
			{
				if (_friendsInfo._troopsGeneral == g._baseGeneralID)
				{
					add = (int)(valueF._troops * (_friendsInfo._troopsAdd / 100.0f));
					str = _friendsInfo._troopsName;
				}
			}
				break;
			case ixteTro.RetainerType.MORALE:
			{
				if (_friendsInfo._moraleGeneral == g._baseGeneralID)
				{
					add = _friendsInfo._moraleAdd;
					str = _friendsInfo._moraleName;
				}
			}
				break;
			default:
				break;
			}
		}
		return str;
	}
	
	private int GetFriendAdd(GeneralInfo accompany)
	{
		int res = 0;
		if (_friendsInfo != null)
		{
			// With no prototype the friend bonus is 0, so the base bonus is computed alone.
			res = _friendsInfo.GetFriendAdd(_type,accompany._baseGeneralID);
		}
		return res;
	}

	/// <summary>
	/// In NGUI colour tags, "[RRGGBB]" starts a colour and "[-]" goes back to the previous colour.
	/// </summary>
	private string NormalColor(string source)
	{
		return "[361E0A]" + source + "[-]";
	}
	
	private string LightColor(string source)
	{
		return "[EEB422]" + source + "[-]";
	}
}
