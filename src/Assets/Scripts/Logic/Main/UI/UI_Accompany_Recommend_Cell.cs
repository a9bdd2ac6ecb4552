/*
 * Shows one bond recommendation cell. The retainer type picks which general, bond name and bonus
 * of the friends info appear, and the general is looked up in the prototype container. A found
 * general shows its icon, name, highlighted bond name and bonus, greyed when the player does not
 * own it. Otherwise the cell shows the no-bond text with an empty, greyed icon. Text colors use
 * NGUI hex color tags.
 */
using System;
using UnityEngine;

public class UI_Accompany_Recommend_Cell : MonoBehaviour 
{
	public UISprite _icon;
	public UILabel _labelName;

	/// <summary>
	/// The four cases differ only in which friends-info fields they read. Force, intellect and
	/// troops bonuses are shown as percentages, so an add of 10 reads +10%, while morale shows a
	/// plain point count.
	/// </summary>
	public void Init(WSGeneralFriendsInfo friendsInfo,ixteTro.RetainerType type,GeneralPosition pos)
	{
		WSGeneralInfo info = null;
		
		switch (type)
		{
		case ixteTro.RetainerType.FORCE:
		{
			info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(friendsInfo._forceGeneral);
			
			if (info != null)
			{
				_icon.spriteName = info._icon;
				_labelName.text = NormalColor(info._name) + " " + LightColor(friendsInfo._forceName) + Environment.NewLine + NormalColor(Language.Get("武力额外+{0}",friendsInfo._forceAdd + "%"));
				
				if (!Game.getGame()._playerInfo.ContainGeneral(info._id))
				{
					NGUITools.SetGrey(_icon.gameObject,true);
				}
			}
			else
			{
				_icon.spriteName = string.Empty;
				_labelName.text = NormalColor(Language.Get("无联携的随军"));
				NGUITools.SetGrey(_icon.gameObject,true);
			}
		}
			break;
			
		case ixteTro.RetainerType.INTELLIGENCE:
		{
			info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(friendsInfo._intellectGeneral);
			
			if (info != null)
			{
				_icon.spriteName = info._icon;
				_labelName.text = NormalColor(info._name) + " " + LightColor(friendsInfo._intellectName ) + Environment.NewLine + NormalColor(Language.Get("智力额外+{0}",friendsInfo._intellectAdd + "%"));
				if (!Game.getGame()._playerInfo.ContainGeneral(info._id))
				{
					NGUITools.SetGrey(_icon.gameObject,true);
				}
			}
			else
			{
				_icon.spriteName = string.Empty;
				_labelName.text = NormalColor(Language.Get("无联携的随军"));
				NGUITools.SetGrey(_icon.gameObject,true);
			}
		}
			break;
			
		case ixteTro.RetainerType.TROOPS:
		{
			info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(friendsInfo._troopsGeneral);
			
			if (info != null)
			{
				_icon.spriteName = info._icon;
				_labelName.text = NormalColor(info._name) + " " + LightColor(friendsInfo._troopsName ) + Environment.NewLine + NormalColor(Language.Get("兵力额外+{0}",friendsInfo._troopsAdd + "%"));
				if (!Game.getGame()._playerInfo.ContainGeneral(info._id))
				{
					NGUITools.SetGrey(_icon.gameObject,true);
				}
			}
			else
			{
				_icon.spriteName = string.Empty;
				_labelName.text = NormalColor(Language.Get("无联携的随军"));
				NGUITools.SetGrey(_icon.gameObject,true);
			}
		}
			break;
			
		case ixteTro.RetainerType.MORALE:
		{
			info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(friendsInfo._moraleGeneral);
			
			if (info != null)
			{
				_icon.spriteName = info._icon;
				_labelName.text = NormalColor(info._name) + " "  + LightColor(friendsInfo._moraleName ) + Environment.NewLine + NormalColor(Language.Get("士气额外+{0}点",friendsInfo._moraleAdd.ToString()));
				if (!Game.getGame()._playerInfo.ContainGeneral(info._id))
				{
					NGUITools.SetGrey(_icon.gameObject,true);
				}
			}
			else
			{
				_icon.spriteName = string.Empty;
				_labelName.text = NormalColor(Language.Get("无联携的随军"));
				NGUITools.SetGrey(_icon.gameObject,true);
			}
		}
			break;
		// Any other type leaves the cell's icon and text unchanged.
		default:
			break;
		}
	}

	/// <summary>
	/// Wraps text in an NGUI color tag, where [-] ends the color so any following text returns to
	/// the previous one.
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
