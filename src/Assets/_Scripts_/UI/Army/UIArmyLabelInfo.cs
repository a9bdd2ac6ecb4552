/*
 * Fills four labels for a general: its type name, its active skill name prefixed by rank, its
 * level after "Lv.", and its power truncated to a whole number.
 */
using UnityEngine;

public class UIArmyLabelInfo : MonoBehaviour {
	
	public UILabel _labelType;
	public UILabel _labelSkill;
	public UILabel _labelPreLv;
	public UILabel _labelPower;

	public void Init( GeneralInfo g, int level )
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		
		WSSkillInfo skillInfo = g.ActiveSikll;
		
		_labelType.text = g.GetGeneralTypeName();
		_labelSkill.text = Global.GetPrefixByRankLevel( g._rankLevel ) + skillInfo._name;
		_labelPreLv.text = "Lv." + g.Lv.ToString();
        
        PGValueInfo genv = g.GetValue( false, false );
        _labelPower.text = ((int)genv._power).ToString();
	}
}
