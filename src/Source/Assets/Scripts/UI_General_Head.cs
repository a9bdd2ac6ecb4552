/*
 * Fills a general's head icon with background, portrait, frame, name with a quality suffix, level
 * and famous sign, from an NPC record, a formation enemy or an exploration enemy. The two enemy
 * variants look up the general prototype by data id for the portrait, name and star quality. They
 * take the quality level and level from the enemy itself.
 */
using UnityEngine;
using ixteTro;

/// <summary>
/// UI head.
/// </summary>
public class UI_General_Head : MonoBehaviour {
	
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
	/// The name.
	/// </summary>
	public UILabel _name;
	
	/// <summary>
	/// The level.
	/// </summary>
	public UILabel _level;

	/// <summary>
	/// Object passed to Global.SetFamousSignByGeneralsQuality together with the general's quality.
	/// </summary>
	public GameObject _star;
	
	public void InitWithNpc(WSGeneralNpcInfo npcInfo) {
		_background.spriteName = Global.GetIconBackground(npcInfo._npcQualityLevel);
		_icon.spriteName = npcInfo._icon;
		_frame.spriteName = Global.GetIconFrame(npcInfo._npcQualityLevel);
		_name.text = npcInfo._name + Global.GetGeneralsNameSuffix(npcInfo._npcQualityLevel, false);
		_level.text = npcInfo._npcLevel.ToString();

		Global.SetFamousSignByGeneralsQuality(npcInfo._quality, _star);
	}
	
	public void InitWithEnemy(FormationOfficerInfo enemy) {
		WSGeneralBaseInfo prototype = Game.getGame().GetGeneralProtype(enemy.officerDataId);
		// If no prototype matches the id, the widgets keep whatever they showed before.
		if(prototype != null) {
			_background.spriteName = Global.GetIconBackground(enemy.qLevel);
			_icon.spriteName = prototype._icon;
			_frame.spriteName = Global.GetIconFrame(enemy.qLevel);
			_name.text = prototype._name + Global.GetGeneralsNameSuffix(enemy.qLevel, false);
			_level.text = enemy.level.ToString();
			
			Global.SetFamousSignByGeneralsQuality(prototype._quality, _star);
		}
	}
	
	public void InitWithExplore(ExploreEnemyUnit enemy) {
		WSGeneralBaseInfo prototype = Game.getGame().GetGeneralProtype(enemy.dataId);
		// Same lookup as InitWithEnemy, keyed on the exploration unit's dataId.
		if(prototype != null) {
			_background.spriteName = Global.GetIconBackground(enemy.qLevel);
			_icon.spriteName = prototype._icon;
			_frame.spriteName = Global.GetIconFrame(enemy.qLevel);
			_name.text = prototype._name + Global.GetGeneralsNameSuffix(enemy.qLevel, false);
			_level.text = enemy.level.ToString();
			
			Global.SetFamousSignByGeneralsQuality(prototype._quality, _star);
		}
	}
}
