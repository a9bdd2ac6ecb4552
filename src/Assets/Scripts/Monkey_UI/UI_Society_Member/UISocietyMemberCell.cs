/*
 * Fills one member row from a member record and reports taps to the delegate given in UpdateINfo.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using ixteTro;

public class UISocietyMemberCell : OWTableViewCell {

	public UISprite _icon;
	public UISprite _frame;	
	public UILabel _name;	
	public UILabel _lv;	
	public UILabel _donate;	
	public UILabel _login;
	public UILabel _title;
	private OnDelegateWithInt _delegate = null;
	private int _cellIndex;
	
	void Start()
	{
		// The tap is wired at Start, so a row tapped before any UpdateINfo call invokes nothing.
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
	}

	/// <summary>
	/// Index and delegate are replaced on each call, so a reused row reports its newest position.
	/// </summary>
	public void UpdateINfo(SociatyMemberInfo info,int cellIndex,OnDelegateWithInt del)
	{
		_cellIndex = cellIndex;
		_delegate = del;
		WSSocietyInfoContainer container = Game.getGame()._wsSocietyContainer;
		WSSocietyInfo wsinfo = container.GetPrototype(info.roleCardInfo.roleLevel);
		_icon.spriteName = Game.getGame().GetIconNameWithIconId(info.roleCardInfo.roleIcon);
		_frame.spriteName = Global.GetIconFrame(info.roleCardInfo.roleModelQuality);
		_name.text = info.roleCardInfo.roleName;
		_lv.text = "Lv." + info.roleCardInfo.roleLevel;
		_login.text = Global.FormatTime(info.loginTime); 
		_title.text = Global.GetMemberTitle(info.sociatyJob);
	}
	
	private void Click()
	{
		if(_delegate != null){
			_delegate.Invoke(_cellIndex);	
		}
	}
}
