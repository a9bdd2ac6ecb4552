/*
 * Fills a head icon with background, portrait, frame, level, name and stars from one of four
 * sources: an owned general, an arena officer, an NPC record or a role general. Each Init first
 * activates the object, and the two lookups by data id hide it again when no prototype is found.
 * Where a source may have no stars, they are reset to 0 first, so a reused head does not keep an
 * earlier star count.
 */
using UnityEngine;
using ixteTro;

/// <summary>
/// UI head.
/// </summary>
public class UI_General_Head_No_Name : MonoBehaviour {
	
	/// <summary>
	/// The background.
	/// </summary>
	public UISprite _background;
	
	/// <summary>
	/// The icon.
	/// </summary>
	public UISprite _icon;
	
	/// <summary>
	/// The frame.
	/// </summary>
	public UISprite _frame;
	
	/// <summary>
	/// The level.
	/// </summary>
	public UILabel _level;
	
	public UILabel _name;
	
	/// <summary>
	/// Star container handed to Global.SetStar with a star count and 0f.
	/// </summary>
	public GameObject _sign;
	
	/// <summary>
	/// Init the specified general.
	/// </summary>
	/// <param name="g">General.</param>
	public void Init(GeneralInfo g){
		gameObject.SetActive(true);
		_background.spriteName = Global.GetIconBackground(g._rankLevel);
		_icon.spriteName = g._baseGeneralInfo._icon;
		_frame.spriteName = Global.GetIconFrame(g._rankLevel);
		_level.text = g.Lv.ToString();
		_name.text = g.Name;

		Global.SetStar(_sign,g._star,0f);
	}

	public void Init(ArenaPlayerOfficerInfo info) {
		gameObject.SetActive(true);
		Global.SetStar(_sign,0,0f);
		WSGeneralBaseInfo prototype = Game.getGame().GetGeneralProtype(info.dataId);
		if(prototype != null) {
			// NPC prototypes take background and frame from their own quality level and show no
			// stars; other prototypes use the arena entry's quality level and star count.
			if(prototype._isNpc) {
				WSGeneralNpcInfo npc = (WSGeneralNpcInfo)prototype;
				_background.spriteName = Global.GetIconBackground(npc._npcQualityLevel);
				_icon.spriteName = npc._icon;
				_frame.spriteName = Global.GetIconFrame(npc._npcQualityLevel);
				_level.text = info.level.ToString();
				_name.text = npc.Name;
			} else {
				WSGeneralInfo generalInfo = (WSGeneralInfo)prototype;
				_background.spriteName = Global.GetIconBackground(info.qLevel);
				_icon.spriteName = generalInfo._icon;
				_frame.spriteName = Global.GetIconFrame(info.qLevel);
				_level.text = info.level.ToString();
				_name.text = generalInfo._name;
				Global.SetStar(_sign,info.star,0f);
			}
		} else {
			// No prototype for the arena entry's id hides the whole head.
			gameObject.SetActive(false);
		}
	}

	public void Init(WSGeneralNpcInfo npcInfo) {
		gameObject.SetActive(true);
		_background.spriteName = Global.GetIconBackground(npcInfo._npcQualityLevel);
		_icon.spriteName = npcInfo._icon;
		_frame.spriteName = Global.GetIconFrame(npcInfo._npcQualityLevel);
		_level.text = npcInfo._npcLevel.ToString();
		_name.text = npcInfo.Name;
		Global.SetStar(_sign,0,0f);
	}

	public void Init(RoleGeneralInfo info) {
		gameObject.SetActive(true);
		Global.SetStar(_sign,0,0f);
		// Looks up the prototype in the game's general info container rather than through
		// GetGeneralProtype.
		WSGeneralInfo prototype = Game.getGame()._wsGeneralInfoContainer.GetPrototype(info.dataId);
		if(prototype != null) {
			_background.spriteName = Global.GetIconBackground(info.qLevel);
			_icon.spriteName = prototype._icon;
			_frame.spriteName = Global.GetIconFrame(info.qLevel);
			_level.text = info.level.ToString();
			_name.text = prototype._name;
			Global.SetStar(_sign,info.star,0f);
		} else {
			// No prototype for the role general's id hides the whole head.
			gameObject.SetActive(false);
		}
	}
	
}
