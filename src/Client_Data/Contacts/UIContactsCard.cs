/*
 * Shows a small profile card for another player and lets the viewer chat, add or remove them as a
 * friend, mute their chat, spar with them or invite them to a society. UpdateInfo fills in the
 * name, level and icon straight away. It then sets the friend and mute buttons from the current
 * state and requests the rest of the profile from the server. OnReceiveEvent fills in the society
 * and title when the reply arrives, which can only happen while the card is enabled, because
 * OnEnable and OnDisable add and remove that handler. Each action ends with Close, which plays the
 * scale tween backwards before the card is destroyed.
 */
using UnityEngine;
using System.Collections;
using ixteTro;

public class UIContactsCard : MonoBehaviour {
	
	public UISprite _icon;
	public UILabel _name;
	public UILabel _level;
	public UILabel _society;
	public UILabel _title;

	public GameObject _btnChat;		//聊天
	public GameObject _btnFriend;	//添加好友/删除好友
	public GameObject _btnShield;	//屏蔽该玩家聊天
	public GameObject _btnFight;	//切磋
	public GameObject _btnSocietyInvite;	//团队邀请

	/// <summary>
	/// UpdateInfo falls back to the game's own delegate when the caller passes null, so Fight
	/// normally has one to use.
	/// </summary>
	private RPGManage _rpgDelegate;
	/// <summary>
	/// Set by UpdateInfo. Every button handler except Fight reads it without a null check, so
	/// UpdateInfo must run before any button can be pressed.
	/// </summary>
	private RoleCardInfo _curRole;	//当前玩家信息
	private bool _isCheckSocietyCard;	//是否查看军团成员

	public TweenScale _tweenScale;
	
	public void Close(){
		StartCoroutine(CloseViewDelay(0));
	}
	
	/// <summary>
	/// Plays the opening tween backwards and waits 0.3 seconds so it can finish, then destroys the
	/// card object.
	/// </summary>
	private IEnumerator CloseViewDelay(int btIndex){
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject,0);
	}

	public void OnScaleAniFinished( Transform target ){
		
	}
	
	void Start () {
		// Chat, Fight and the invite button are bound here once, by method name. The friend and
		// mute buttons are bound in UpdateInfo instead, because their handler depends on the
		// player being viewed.
		WSUITools.GetOrAddUIEventTrigger(_btnSocietyInvite,this, "SocietyInvite");
		WSUITools.GetOrAddUIEventTrigger(_btnChat, this, "Chat");
		WSUITools.GetOrAddUIEventTrigger(_btnFight, this, "Fight");
	}
	
	/// <summary>
	/// 调用该界面接口
	/// </summary>
	/// <param name='info'>
	/// Info.
	/// </param>
	/// <param name='rpg'>
	/// Rpg.
	/// </param>
	/// <param name='member'>
	/// 军团界面 军团信息
	/// </param>
	public void UpdateInfo(RoleCardInfo info, RPGManage rpg,SociatyMemberInfo member = null){
		_curRole = info;
		_rpgDelegate = rpg;
		if(_rpgDelegate == null){
			_rpgDelegate = Game.getGame()._rpgDelegate;
		}

		_name.text = info.roleName;
		_level.text = "Lv."+info.roleLevel;
		_icon.spriteName = Game.getGame().GetIconNameWithIconId(info.roleIcon);
		// Called with no argument, this leaves the society and title labels empty until the reply
		// handled in OnReceiveEvent fills them.
		UpdateRoleOtherInfo();
		
		SetFriendState(_btnFriend,info.roleId);
		SetShieldState(_btnShield,info.roleId);
		
		SendRequeRoleOtherInfo(info.roleId);
	}

	/// <summary>
	/// 更新该界面军团 称号等信息
	/// </summary>
	/// <param name='info'>
	/// Info.
	/// </param>
	private void UpdateRoleOtherInfo(RoleOtherCardInfoResponse info = null){
		// A null reply clears both labels. A positive societyId shows the society name and job
		// title, and zero or less shows the no-society text. A title id that is not found leaves
		// the title empty.
		if(info == null){
			_society.text = string.Empty;
			_title.text = string.Empty;
			return;
		}
		if(info.societyId > 0){
			_society.text = Language.Get("军团")+": "+info.societyName+"  "+Global.GetMemberTitle((SociatyJob)info.societyJobId);
		}else{
			_society.text = Language.Get("暂无军团");
		}
		
		WSTitleInfo tInfo = Game.getGame()._wsTitleInfoContainer.GetTitleInfoByID(info.roleTitleId);
		if(tInfo != null)_title.text = tInfo._name;
		else _title.text = string.Empty;
	}
	
	//聊天
	private void Chat(){
		// On the viewer's own card this does nothing and the card stays open; AddFriend,
		// RemoveFriend and SocietyInvite behave the same way.
		if(_curRole.roleId == Game.getGame()._roleID)return;
		ChatManage.Instance.OpenChatView(ChatManage.ChannelTag.Personal,_curRole);
		Close();
	}
	
	private void SetFriendState(GameObject btn,long roleId){
		PlayerInfo mPlayerInfo = Game.getGame()._playerInfo;
		FriendCardInfo info = mPlayerInfo.GetContactsInfoFromContactsList(roleId);
		// The label is the first UILabel found under the button. If the role is already in the
		// contacts list, the button removes the friend; otherwise it adds them.
		UILabel label = btn.GetComponentInChildren<UILabel>();
		if(info == null){
			label.text = Language.Get("添加好友");
			WSUITools.GetOrAddUIEventTrigger(btn,this,"AddFriend");
		}else{
			label.text = Language.Get("删除好友");
			WSUITools.GetOrAddUIEventTrigger(btn,this,"RemoveFriend");
		}
	}
	
	private void AddFriend(){
		if(_curRole.roleId == Game.getGame()._roleID)return;
		Game.getGame().SendRequestContactsAdd(_curRole.roleId);
		Close();
	}
	
	private void RemoveFriend(){
		if(_curRole.roleId == Game.getGame()._roleID)return;
		Game.getGame().SendRequestContactsRemove(_curRole.roleId);
		Close();
	}
	
	private void SetShieldState(GameObject btn,long roleId){
		UILabel label = btn.GetComponentInChildren<UILabel>();
		if(ChatManage.Instance.CheckIsShiedlPlayer(roleId)){
			label.text = Language.Get("取消屏蔽");
			// Unlike the other buttons, this one is wired with a button message that sends Shield
			// or UnShield by name to the card's own object.
			WSUITools.GetOrAddUIButtonMessage(btn,gameObject,"UnShield");
		}else{
			label.text = Language.Get("屏蔽消息");
			WSUITools.GetOrAddUIButtonMessage(btn,gameObject,"Shield");
		}
	}
	
	private void Shield(){
		ChatManage.Instance.Shield(_curRole.roleId);
		Close();
	}
	
	private void UnShield(){
		ChatManage.Instance.CancelShield(_curRole.roleId);
		Close();
	}

	public void Fight(){
		// The BattleInfo is stored on the shared game object before the formation screen opens.
		// The scene id comes from the config, whereas the list panel's spar picks a random scene.
		if(_rpgDelegate != null && _curRole != null){
			BattleInfo info = new BattleInfo();
			info._type = BattleType.PVP_TEST;
			info._enemyRoleId = _curRole.roleId;
			info._isLeft = true;
			info._battleSceneId = Game.getGame()._config.PVPSceneId;

			Game.getGame()._battleInfo = info;
			_rpgDelegate.OpenFormation(UIFormationType.Battle,null,null,null);
			Close();
		}
	}

	private void SocietyInvite(){
		if(_curRole.roleId == Game.getGame()._roleID)return;
		string content = Language.Get("是否邀请该玩家加入你的军团");
		// The value 200 passed as user data is what MessageBoxCallback checks to recognise the
		// reply from this box.
		WSMessageBox.DoModal(new WSMessageBoxDelegate(MessageBoxCallback),200,Language.Get("提示"),content,Language.Get("确定"),Language.Get("取消"),false);
	}

	public void MessageBoxCallback(int userData,int btIndex){
		// Only a reply carrying 200 with button index 1 sends the invite and closes the card. Any
		// other button leaves the card open.
		if(userData == 200 && btIndex == 1){
			Game.getGame().SendSocietyInvite(_curRole.roleId);
			Close();
		}
	}
		
	private void SendRequeRoleOtherInfo(long roleId){
		// The viewer's own role is never requested; an error is logged and the society and title
		// labels stay blank.
		if(roleId == Game.getGame()._roleID){
			Debug.LogError("不能查看自己名片信息");
			return;
		}
		
		RoleOtherCardInfoRequest request = new RoleOtherCardInfoRequest();
		request.roleId = roleId;
		request.showFormation = false;
		
		System.IO.Stream stream = new System.IO.MemoryStream();		
		ProtoBuf.Serializer.Serialize(stream,request);
		// The stream is rewound after serialising so that Send gets it positioned at its first
		// byte.
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send(1041,stream,true);
	}


	public void OnEnable(){
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnDisable(){
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd,byte[] data){
		CMD tCmd = (CMD)cmd;
		switch(tCmd){
		case CMD.CMD_ROLE_OTHER_INFO:
			RoleOtherCardInfoResponse ret = ProtoBuf.Serializer.Deserialize<RoleOtherCardInfoResponse>(Game.BytesToStream(data));
			
			Game.DebugPort(CMD.CMD_ROLE_OTHER_INFO,ret,LogTag.REQUEST);
			// A state of 0 fills the labels from the reply; any other state shows the server's
			// message in a dialog.
			if(ret.messageResponse.state == 0){
				UpdateRoleOtherInfo(ret);
			}else{
				WSMessageDlg.DoModal(ret.messageResponse.msg);
			}
			break;
		}
	}

}
