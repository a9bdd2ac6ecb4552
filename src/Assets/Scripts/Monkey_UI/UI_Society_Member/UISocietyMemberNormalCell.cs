/*
 * Shows one member's icon, level, formatted power and online state, and opens that member's detail
 * through the society base info when tapped.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using ixteTro;

public class UISocietyMemberNormalCell : OWTableViewCell {

public UISprite _icon;
public UILabel _labelLevel;
public UILabel _labelName;
public UILabel _labelPower;
public UILabel _labelTime;
private SociatyMemberInfo _memberInfo;

	void Awake()
	{
		WSUITools.GetOrAddUIEventTrigger(gameObject,this,"ClickCell");
	}
	
	public void Init(SociatyMemberInfo info)
	{
		_memberInfo = info;
		_icon.spriteName = Game.getGame().GetIconNameWithIconId(info.roleCardInfo.roleIcon);
		_labelName.text = info.roleCardInfo.roleName;
		_labelLevel.text = "Lv" + info.roleCardInfo.roleLevel.ToString();
		_labelPower.text = Global.GetFormatNum(info.power);
		// Online members get the online text and a normal icon; offline ones get their last login
		// time and a greyed icon, each wrapped in NGUI color markup closed by [-].
		if(info.isOnLine){
			_labelTime.text = "[25700A]" + Language.Get("在线") + "[-]";
			NGUITools.SetGrey(_icon.gameObject,false,true);
		}else{
			_labelTime.text = "[44250A]" + Global.FormatTime(info.loginTime) + "[-]";
			NGUITools.SetGrey(_icon.gameObject,true,false);
		}
	}
	
	public void ClickCell()
	{
		// Taps before Init do nothing.
		if(_memberInfo != null){
			PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
			info.ShowMemberDetail(_memberInfo.roleCardInfo.roleId);
		}
	}
}
