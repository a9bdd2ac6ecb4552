/*
 * Shows one guild member's card with actions for the viewer: chat, quick fight, add friend, leader
 * transfer or impeachment, job up or down, and kick. Permission and job checks run before any
 * request. Each request goes through a confirm box whose data id tells MessageBoxCallback which
 * send to make. Replies arrive through OnReceiveEvent while the panel is enabled, and success
 * closes it by tweening, waiting and destroying.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using ixteTro;

public class UISocietyMemberInfo : MonoBehaviour {
	public UISprite _icon;
	public UILabel _labelName;
	public UILabel _labelLevel;
	public UILabel _labelPower;
	public GameObject _btnBg;
	public GameObject _btnChat;
	public GameObject _btnQuickFight;
	public GameObject _btnAddFriend;	
	public GameObject _btnGiveUpLeader;
	public GameObject _btnDownMember;
	public GameObject _btnUpMember;
	public GameObject _btnKick;
	public UILabel _labelLeader;
	public TweenScale _tweenScale;
	/// <summary>
	/// Set by Init; the action handlers read it, so Init must run before any button is used.
	/// </summary>
	private SociatyMemberInfo _memberInfo;

	void Awake()
	{
		WSUITools.GetOrAddUIEventTrigger(_btnBg,this,"Close");
		WSUITools.GetOrAddUIEventTrigger(_btnChat,this,"ClickChat");
		WSUITools.GetOrAddUIEventTrigger(_btnQuickFight,this,"ClickQuickFight");
		WSUITools.GetOrAddUIEventTrigger(_btnAddFriend,this,"ClickAddFriend");
		WSUITools.GetOrAddUIEventTrigger(_btnGiveUpLeader,this,"ClickGiveUpLeader");
		WSUITools.GetOrAddUIEventTrigger(_btnDownMember,this,"ClickDownMember");
		WSUITools.GetOrAddUIEventTrigger(_btnUpMember,this,"ClickUpMember");
		WSUITools.GetOrAddUIEventTrigger(_btnKick,this,"ClickKick");
	}

	public void Init(SociatyMemberInfo info)
	{
		_memberInfo = info;
		_icon.spriteName = Game.getGame().GetIconNameWithIconId(_memberInfo.roleCardInfo.roleIcon);
		_labelName.text = _memberInfo.roleCardInfo.roleName;
		_labelLevel.text = "Lv." + _memberInfo.roleCardInfo.roleLevel.ToString();
		_labelPower.text = Language.Get("战力") + "：" + _memberInfo.power.ToString();
		PGSocietyBaseInfo info1 = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info1 != null){
			// The leader button has three states: transfer when the viewer's job is R5, impeach
			// when the viewed member is R5, hidden otherwise. Without base info its state is left
			// untouched.
			SociatyJob job = info1.GetMyJob();
			if(job == SociatyJob.R5){
				_btnGiveUpLeader.SetActive(true);
				_labelLeader.text = Language.Get("转让团长");
			}else if(_memberInfo.sociatyJob == SociatyJob.R5){
				_btnGiveUpLeader.SetActive(true);
				_labelLeader.text = Language.Get("弹劾团长");
			}else{
				_btnGiveUpLeader.SetActive(false);
			}
		}
	}
	
	public void Close()
	{
		StartCoroutine(CloseViewDelay());
	}
	
	IEnumerator CloseViewDelay()
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject,0);
	}
	

	public void ClickChat()
	{
		ChatManage.Instance.OpenChatView(ChatManage.ChannelTag.Personal,_memberInfo.roleCardInfo);
		Close();
	}
	
	public void ClickQuickFight()
	{
		// Builds a PVP_TEST battle against this member, stores it as the game's current battle
		// info, then opens the formation view. With no RPG delegate or role card nothing happens
		// and the panel stays open.
		if(Game.getGame()._rpgDelegate != null && _memberInfo.roleCardInfo != null){
			BattleInfo bif = new BattleInfo();
			bif._type = BattleType.PVP_TEST ;
			bif._enemyRoleId = _memberInfo.roleCardInfo.roleId;
			bif._isLeft = true;
			bif._battleSceneId = Game.getGame()._config.PVPSceneId;
			Game.getGame()._battleInfo = bif;
			Game.getGame()._rpgDelegate.OpenFormation(UIFormationType.Battle,null,null, null);	
			Close();
		}
	}
	
	public void ClickAddFriend()
	{
		// The panel stays open until the CONTACTS_ADD reply succeeds.
		Game.getGame().SendRequestContactsAdd(_memberInfo.roleCardInfo.roleId);
	}
	
	public void ClickGiveUpLeader()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info != null){
			SociatyJob job = info.GetMyJob();
			// A leader gets the transfer confirm with id 200. A non-leader viewing the leader must
			// pass CanReplaceLeader and hold at least the configured cost before the impeach
			// confirm with id 500; e.g. cost 100 with 80 diamonds shows the shortage dialog
			// instead.
			if(job == SociatyJob.R5){
				string descripe = Language.Get("是否要将玩家提升为团长？将玩家玩家提升为团长后自己将会变成普通成员");
				WSMessageBox.DoModal(MessageBoxCallback,200,Language.Get("提示"), descripe, Language.Get("确定"),Language.Get("取消"),false);
				
			}else if(_memberInfo.sociatyJob == SociatyJob.R5){
				if(!info.CanReplaceLeader(job)){
					WSMessageDlg.DoModal(Language.Get("你没有此项操作的权限，请联系高级成员"),true);
					return;
				}
				int diamond = Game.getGame()._config._societyReplaceLeaderDiamond;
				if(diamond > Game.getGame()._playerInfo._diamond){
					WSMessageDlg.DoModal(Language.Get("需要花费{0}钻石，钻石不足",diamond),true);
					return;
				}
				string descripe = Language.Get("是否花费{0}钻石弹劾军团长，成功后你将成为军团长",diamond);
				WSMessageBox.DoModal(MessageBoxCallback,500,Language.Get("提示"), descripe, Language.Get("确定"),Language.Get("取消"),false);
			}
		}	
	}
	
	public void ClickDownMember()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		SociatyJob job = info.GetMyJob();
		if(!info.CanDownMember(job)){
			WSMessageDlg.DoModal(Language.Get("你没有降低其他成员职位的权限"),true);
			return;
		}
		// Checks run in order: permission, target already R1, then the target's job must be
		// strictly below the viewer's by enum value, so peers and seniors are refused.
		if(_memberInfo.sociatyJob == SociatyJob.R1){
			WSMessageDlg.DoModal(Language.Get("对方已经是最低职位了"),true);
			return;
		}
		if(_memberInfo.sociatyJob >= job){
			WSMessageDlg.DoModal(Language.Get("只能对比你职位低的玩家操作"),true);
			return;
		}
		string descripe = Language.Get("是否将此玩家的职位降低一级?");
		WSMessageBox.DoModal(MessageBoxCallback,300,Language.Get("提示"), descripe, Language.Get("确定"),Language.Get("取消"),false);
	}
	
	public void ClickUpMember()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		SociatyJob job = info.GetMyJob();
		if(!info.CanUpMember(job)){
			WSMessageDlg.DoModal(Language.Get("你没有提高其他成员职位的权限"),true);
			return;
		}
		// The target must sit at least two job values below the viewer, so a promotion never
		// reaches the viewer's own job. E.g. with the viewer at 4, targets at 3 or 4 are refused
		// and one at 2 may rise to 3.
		if(_memberInfo.sociatyJob >= job-1){
			WSMessageDlg.DoModal(Language.Get("只能对比你职位低两级的玩家操作"),true);
			return;
		}
		string descripe = Language.Get("是否将此玩家的职位提高一级?");
		WSMessageBox.DoModal(MessageBoxCallback,400,Language.Get("提示"), descripe, Language.Get("确定"),Language.Get("取消"),false);
	}
	
	public void ClickKick()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		SociatyJob job = info.GetMyJob();
		if(!info.CanKick(job)){
			WSMessageDlg.DoModal(Language.Get("你没有将玩家踢出军团的权限"),true);
			return;
		}
		// Same strict-below rule as demotion: peers and seniors cannot be kicked.
		if(_memberInfo.sociatyJob >= job){
			WSMessageDlg.DoModal(Language.Get("只能对比你职位低的玩家操作"),true);
			return;
		}
		string descripe = Language.Get("是否要将玩家踢出军团？");
		WSMessageBox.DoModal(MessageBoxCallback,100,Language.Get("提示"), descripe, Language.Get("确定"),Language.Get("取消"),false);	
	}
	
	public void MessageBoxCallback(int userData, int btIndex)
	{
		// Each id comes from one click handler: ClickKick 100, ClickGiveUpLeader 200 or 500,
		// ClickDownMember 300, ClickUpMember 400. Any button index other than 1 sends nothing.
		if(userData == 100 && btIndex == 1){//踢人
			Game.getGame().SendRequestRemoveMember(_memberInfo.roleCardInfo.roleId);	
		}else if(userData == 200 && btIndex == 1){//转让团长
			Game.getGame().SendRequestUpgradeMember(_memberInfo.roleCardInfo.roleId);
		}else if(userData == 300 && btIndex == 1){//降低职位
			Game.getGame().SendSocietyChangeJob(_memberInfo.roleCardInfo.roleId,false);	
		}else if(userData == 400 && btIndex == 1){//增加职位
			Game.getGame().SendSocietyChangeJob(_memberInfo.roleCardInfo.roleId,true);
		}else if(userData == 500 && btIndex == 1){//弹劾团长
			Game.getGame().SendSocietyKickLeader();
		}
	}
	
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch((CMD)cmd){
		case CMD.SOCIETY_KICK_LEADER:
			SociatyReplaceResponse rkickLeader = Serializer.Deserialize<SociatyReplaceResponse>(Game.BytesToStream(data));
			// The four society replies show a confirmation and close on success and show nothing
			// on failure; only the friend reply shows the server's failure message.
			if(rkickLeader.messageResponse.state == 0){
				WSMessageDlg.DoModal(Language.Get("弹劾团长成功"),true);
				Close();
			}
			break;
		case CMD.SOCIETY_CHANGE_JOB:
			SociatyChangeJobResponse rchangeJob = Serializer.Deserialize<SociatyChangeJobResponse>(Game.BytesToStream(data));
			if(rchangeJob.messageResponse.state == 0){
				WSMessageDlg.DoModal(Language.Get("修改职位成功"),true);
				Close();
			}
			break;
		case CMD.SOCIETY_REMOVE_MEMBER:
			SociatyKickResponse rremove = Serializer.Deserialize<SociatyKickResponse>(Game.BytesToStream(data));
			if(rremove.messageResponse.state == 0){
				WSMessageDlg.DoModal(Language.Get("成功踢出"),true);
				Close();
			}
			break;
		case CMD.SOCIETY_UPGRADE_MEMBER:
			SociatyChangeLeaderResponse rupgrade = Serializer.Deserialize<SociatyChangeLeaderResponse>(Game.BytesToStream(data));
			if(rupgrade.messageResponse.state == 0){
				WSMessageDlg.DoModal(Language.Get("转让团长成功"),true);
				Close();
			}
			break;
		case CMD.CONTACTS_ADD:
			AddFriendResponse raddFriend = Serializer.Deserialize<AddFriendResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CONTACTS_ADD,raddFriend,1);
			if(raddFriend.messageResponse.state == 0){
				WSMessageDlg.DoModal(Language.Get("好友请求已发送"),true);
				Close();
			}else{
				WSMessageDlg.DoModal(raddFriend.messageResponse.msg,true);
			}
			break;
		default:
			break;
		}
	}
}
