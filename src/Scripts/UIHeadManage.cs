/*
 * Refreshes the player head panel from the current PlayerInfo: icon, name, level, VIP, battle
 * power, experience bar and a new-title effect.
 */
using UnityEngine;

public class UIHeadManage : MonoBehaviour {
	
	public UISprite _icon;
	public UILabel _labelName;
	public UILabel _labelLv;
	public UILabel _labelVip;
	public UISlider _slider;
	public GameObject _effect;
	public UILabelChange _labelPower;
	    
    public UIHeadManage() {}

	public void UpdateUI()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		_icon.spriteName = playerInfo._icon;
		// The child button's normal sprite is set too, so its normal state uses the same sprite as
		// the icon.
		UIButton button = _icon.GetComponentInChildren<UIButton>();
		if(button != null)
			button.normalSprite = playerInfo._icon;
		_labelName.text = playerInfo._nickName;
		_labelLv.text = playerInfo._level.ToString();
		// When the client config's _isAppleCheck flag is set, the whole VIP group is hidden.
		if(LCClientConfig.Instance._clientConfig._isAppleCheck)
		{
			NGUITools.SetActive(_labelVip.transform.parent.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(_labelVip.transform.parent.gameObject, true);
			_labelVip.text = playerInfo._VIP.ToString();
		}
		_labelPower.SetLabelValue(playerInfo.CurBattlePower(), true, string.Empty, false);
		int maxExp = Game.getGame()._wsRoleUpgradeContainer.GetMaxExp(playerInfo._level + 1);
		// The bar is current experience over the amount needed for the next level, e.g. 150 of 600
		// gives 0.25; the float cast keeps this from being integer division.
		_slider.value = (float)playerInfo._curExp / maxExp;
		if(Game.getGame()._playerInfo._playerTitleMG._bIsNew)
		{
			NGUITools.SetActive(_effect, true);
		}
		else
		{
			NGUITools.SetActive(_effect, false);
		}
	}
}
