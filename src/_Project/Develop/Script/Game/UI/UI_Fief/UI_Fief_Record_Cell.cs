/*
 * Fills one defense-record row: the time, the seed's result icon, the robbed amount and a win or
 * lose badge. The intro line names the robbing player in red NGUI color tags along with the fief's
 * name.
 */
using UnityEngine;

public class UI_Fief_Record_Cell : OWTableViewCell {
	public UISprite _splogo;
	public UILabel _labelIntro;
	public UILabel _labelTime;
	public UISprite _spIcon;
	public UILabel _labelValue;
	
	public void Init (ixteTro.DefenseInfo info) {
		WSFiefInfo fiefInfo = Game.getGame ()._wsFiefItemContainer.GetPrototype (info.cityId);
		WSSeedInfo seedInfo = Game.getGame ()._wsSeedInfoContainer.GetPrototypeByItemId (info.seedItemId);
		_labelTime.text = Global.FormatTime (info.time);
		// When the seed or fief prototype is not found, the icon or the intro text keeps whatever
		// it showed before.
		if (seedInfo != null) {
			_spIcon.spriteName = seedInfo._resultSpriteName;
		}
		_labelValue.text = "x" + info.robValue;
		if (info.isVictory) {
			_splogo.spriteName = "sp_win";
			if (fiefInfo != null) {
				_labelIntro.text = Language.Get("你抵御了{0}对{1}的掠夺", "[FF0000]" + info.name + "[-]", fiefInfo._name);
			}
		} else {
			_splogo.spriteName = "sp_lose";
			if (fiefInfo != null) {
				_labelIntro.text = Language.Get("{0}突袭了你的领地{1}", "[FF0000]" + info.name + "[-]", fiefInfo._name);
			}
		}
	}
}
