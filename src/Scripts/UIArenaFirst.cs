/*
 * Popup showing the card of the arena's first-place player from the player info; tapping the
 * background closes it, which destroys the object.
 */
using UnityEngine;

public class UIArenaFirst : MonoBehaviour {

	public GameObject _btnBg;
	public UISprite _icon;
	public UILabel _labelName;
	public UILabel _labelLevel;
	public UILabel _labelVip;
	public UILabel _labelPower;
	public UILabel _labelSocietyName;
	
	void Awake()
	{
		WSUITools.GetOrAddUIEventTrigger(_btnBg, this, "Close");
	}
	
	public void Init()
	{
		ixteTro.RoleCardInfo info = Game.getGame()._playerInfo._arenaFirstPlayerInfo;
		// With no first-place info, the labels keep whatever the prefab holds.
		if(info == null)
		{
			return;
		}
		_icon.spriteName = Game.getGame().GetIconNameWithIconId(info.roleIcon);
		_labelName.text = info.roleName;
		_labelLevel.text = "Lv." + info.roleLevel;
		_labelVip.text = "VIP" + info.vipLevel;
		_labelPower.text = Global.GetFormatNum(info.power);
		// A null or empty society name shows a localized placeholder text instead.
		if(string.IsNullOrEmpty(info.sociatyName))
		{
			_labelSocietyName.text = Language.Get("暂无");
		}
		else
		{
			_labelSocietyName.text = info.sociatyName;
		}
	}
	
	public void Close()
	{
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0);
	}
	
}
