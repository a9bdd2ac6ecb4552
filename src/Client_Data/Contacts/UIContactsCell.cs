/*
 * Represents one row of the contacts table. UpdateInfo sets the role's icon and level-prefixed
 * name, then shows, labels and binds the two side buttons and the take-strength button according
 * to the tab it is given. Every click handler only forwards the row's stored index to one of three
 * delegates supplied by the owning panel. The panel therefore decides what each click means.
 */
using UnityEngine;
using ixteTro;

public class UIContactsCell : OWTableViewCell {
	
	public UISprite _icon;
	public UILabel _name;
	public UILabel _login;
	public UILabel _label;

	public GameObject _btn1;
	public GameObject _btn2;
	public GameObject _btnGetStrength;

	public GameObject _btnIcon;

	private OnDelegateWithInt _delegateClick;
	private OnDelegateWithInt _delegateBtn1;
	private OnDelegateWithInt _delegateBtn2;
	/// <summary>
	/// This row's position in the panel's current list. It is passed back to every delegate so the
	/// panel can look up the matching card.
	/// </summary>
	private int _cellIndex;
	
	
	void Start () {
	
	}
	
	/// <summary>
	/// 更新cell信息
	/// </summary>
	/// <param name='info'>
	/// Info.
	/// </param>
	public void UpdateInfo(UIContactsPanel.PTAG pt,FriendCardInfo info,int cellIndex,OnDelegateWithInt delClick,OnDelegateWithInt delBtn1,OnDelegateWithInt delBtn2){
		// The index and delegates are stored before the buttons are wired, so a click always
		// reports the values from the latest UpdateInfo.
		_cellIndex = cellIndex;
		_delegateClick = delClick;
		_delegateBtn1 = delBtn1;
		_delegateBtn2 = delBtn2;
		
		_icon.spriteName = Game.getGame().GetIconNameWithIconId(info.role.roleIcon);
		// For a level 12 role the label reads "Lv.12 " followed by the role name.
		_name.text = "Lv."+info.role.roleLevel+" "+info.role.roleName;
		_login.text = string.Empty;
		
		WSUITools.GetOrAddUIEventTrigger(_btnIcon,this,"CheckCard");
		if(pt == UIContactsPanel.PTAG.List){
			_btnGetStrength.SetActive(false);
			_btn1.SetActive(true);
			UILabel label = _btn1.GetComponentInChildren<UILabel>();
			label.text = Language.Get("切磋");
			_btn2.SetActive(true);
			label = _btn2.GetComponentInChildren<UILabel>();
			label.text = Language.Get("赠送");
			WSUITools.GetOrAddUIEventTrigger(_btn1,this,"FightImage");
			WSUITools.GetOrAddUIEventTrigger(_btn2,this,"GiveStrength");
			
			// A positive sendPhyCount means strength has already been given to this friend, so the
			// give button is greyed out and a note is shown.
			if(info.sendPhyCount > 0 ){
				NGUITools.SetGrey(_btn2,true);
				_label.text = Language.Get("明天可以再次赠送体力");
			}else{
				NGUITools.SetGrey(_btn2,false);
				_label.text = string.Empty;
			}
			_login.text = Language.Get("最后登录:{0}",Global.FormatTime(info.lastLoginTime));
		}else if(pt == UIContactsPanel.PTAG.Wish){
			_btn1.SetActive(false);
			_btn2.SetActive(false);
			_btnGetStrength.SetActive(true);
			WSUITools.GetOrAddUIEventTrigger(_btnGetStrength,this,"GetStrength");
			// On the wish tab both the button and the whole row trigger GetStrength, so tapping
			// anywhere on the row takes the strength.
			WSUITools.GetOrAddUIEventTrigger(gameObject,this,"GetStrength");
			_label.text = Language.Get("送了你2点体力");
		}else if(pt == UIContactsPanel.PTAG.Request){
			_btnGetStrength.SetActive(false);
			_btn1.SetActive(true);
			UILabel label = _btn1.GetComponentInChildren<UILabel>();
			label.text = Language.Get("拒绝");
			_btn2.SetActive(true);
			label = _btn2.GetComponentInChildren<UILabel>();
			label.text = Language.Get("接受");
			WSUITools.GetOrAddUIEventTrigger(_btn1,this,"RefuseRequest");
			WSUITools.GetOrAddUIEventTrigger(_btn2,this,"AcceptRequest");
			_label.text = Language.Get("请求和你做朋友");
		}else if(pt == UIContactsPanel.PTAG.Add){
			_btnGetStrength.SetActive(false);
			_btn1.SetActive(false);
			_btn2.SetActive(true);
			UILabel label = _btn2.GetComponentInChildren<UILabel>();
			label.text = Language.Get("添加");
			WSUITools.GetOrAddUIEventTrigger(_btn2,this,"AddFriend");
			_label.text = string.Empty;
		}
	}
		
	private void CheckCard(){
		if(_delegateClick != null){
			_delegateClick.Invoke(_cellIndex);
		}
	}
	
	public void FightImage(){
		if(_delegateBtn1 != null){
			_delegateBtn1.Invoke(_cellIndex);
		}
	}
	
	/// <summary>
	/// GiveStrength, GetStrength, AcceptRequest and AddFriend all call the second delegate. Which
	/// action that turns out to be depends on what the panel passed for the current tab.
	/// </summary>
	private void GiveStrength(){
		if(_delegateBtn2 != null){
			_delegateBtn2.Invoke(_cellIndex);
		}
	}
	
	private void GetStrength(){
		if(_delegateBtn2 != null){
			_delegateBtn2.Invoke(_cellIndex);
		}
	}
	
	private void RefuseRequest(){
		if(_delegateBtn1 != null){
			_delegateBtn1.Invoke(_cellIndex);
		}
	}
	
	private void AcceptRequest(){
		if(_delegateBtn2 != null){
			_delegateBtn2.Invoke(_cellIndex);
		}
	}
	
	private void AddFriend(){
		if(_delegateBtn2 != null){
			_delegateBtn2.Invoke(_cellIndex);
		}
	}
}
