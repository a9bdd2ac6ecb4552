/*
 * Runs the guild management panel. Each button checks the player's job against a permission method
 * on the society base info. It then shows a no-permission dialog, opens a child panel or confirm
 * box, or sends a request. Server replies reach OnReceiveEvent while the panel is enabled; it
 * updates the shared base info under Game.getGame()._playerInfo and records in _needRefresh that
 * something changed. Closing reverses the scale tween, waits, runs the opener's refresh delegate
 * only if a change was recorded, then destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UISocietyManage : MonoBehaviour
{
	public GameObject _btnBg;
	public GameObject _btnClassName;
	public GameObject _btnNotice;
	public GameObject _btnFlag;
	public GameObject _btnLog;
	public GameObject _btnJoinLimit;
	public GameObject _btnExist;
	public UILabel _labelExist;
	public TweenScale _tweenScale;
	/// <summary>
	/// Supplied by the opener through Init and run at most once per close, only when _needRefresh
	/// is set.
	/// </summary>
	private OnDelegateWithNoArgs _refreshDel;
	/// <summary>
	/// Set by successful flag, class-name and notice replies and cleared by Init, so a panel that
	/// changed nothing closes without refreshing its opener.
	/// </summary>
	private bool _needRefresh = false;

	void Awake()
	{
		WSUITools.GetOrAddUIEventTrigger(_btnBg,this,"Close");
		WSUITools.GetOrAddUIEventTrigger(_btnClassName,this,"ClickClassName");
		WSUITools.GetOrAddUIEventTrigger(_btnNotice,this,"ClickNotice");
		WSUITools.GetOrAddUIEventTrigger(_btnFlag,this,"ClickFlag");
		WSUITools.GetOrAddUIEventTrigger(_btnLog,this,"ClickLog");
		WSUITools.GetOrAddUIEventTrigger(_btnJoinLimit,this,"ClickJoinLimit");
		WSUITools.GetOrAddUIEventTrigger(_btnExist,this,"ClickExistDismiss");
	
		// The exit button's label is chosen once here: jobs that pass CanDismiss get the dismiss
		// text, all others the quit text. With no base info the label keeps its existing text.
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info != null){
			SociatyJob job = info.GetMyJob();
			if(info.CanDismiss(job)){
				_labelExist.text = Language.Get("解散军团");
			}else{
				_labelExist.text = Language.Get("退出军团");	
			}	
		}
	}

	public void Init(OnDelegateWithNoArgs refreshDel)
	{
		_refreshDel = refreshDel;
		_needRefresh = false;
	}
		
	public void ClickClassName()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		SociatyJob job = info.GetMyJob();
		if(!info.CanModifyClass(job)){
			WSMessageDlg.DoModal(Language.Get("你没有此项操作的权限，请联系高级成员"),true);
			return;
		}
		// Loaded, attached under the center anchor, then initialised right away; the flag and
		// join-limit handlers use the same pattern.
		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Class_Name",".prefab",typeof(GameObject),false);
		GameObject obj1 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,prefab,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);
		UISocietyClassName comp = obj1.GetComponent<UISocietyClassName>();
		comp.Init();
	}
	
	public void ClickNotice()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		SociatyJob job = info.GetMyJob();
		if(!info.CanModifyNotice(job)){
			WSMessageDlg.DoModal(Language.Get("你没有此项操作的权限，请联系高级成员"),true);
			return;
		}
		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UISocietyNotice",".prefab",typeof(GameObject),false);
		GameObject obj1 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,prefab,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);
	}
	
	public void ClickFlag()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		SociatyJob job = info.GetMyJob();
		if(!info.CanModifyFlag(job)){
			WSMessageDlg.DoModal(Language.Get("你没有此项操作的权限，请联系高级成员"),true);
			return;
		}
		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UI_Society_Icon",".prefab",typeof(GameObject),false);
		GameObject obj1 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,prefab,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);
		UISocietyIcon comp = obj1.GetComponent<UISocietyIcon>();
		// The picker gets the current icon and SelectIcon as its callback, so a choice flows
		// SelectIcon, confirm box, SelectIconBack, SendSocietyFlag.
		comp.Init(info._icon,new OnDelegateWithStr(SelectIcon));
	}
	
	public void ClickLog()
	{
		// No panel opens here; the log view is created only when the SOCIETY_CHECK_LOG reply
		// arrives with state 0.
		Game.getGame().SendReqSocietyLog();
	}
	
	public void ClickJoinLimit()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		SociatyJob job = info.GetMyJob();
		if(!info.CanModifyJoinLimit(job)){
			WSMessageDlg.DoModal(Language.Get("你没有此项操作的权限，请联系高级成员"),true);
			return;
		}
		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UISocietySetting",".prefab",typeof(GameObject),false);
		GameObject obj1 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,prefab,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);
		UISocietySetting comp = obj1.GetComponent<UISocietySetting>();
		comp.init();
	}
	
	public void ClickExistDismiss()
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info != null){
			SociatyJob job = info.GetMyJob();
			// Players who may dismiss get the disband confirm, everyone else the quit confirm; the
			// panel closes only when the matching reply reports state 0.
			if(info.CanDismiss(job)){
				WSMessageBox.DoModal(ClickDismissBack,0,Language.Get("提示"), Language.Get("是否确定要解散当前军团"), Language.Get("确定"),Language.Get("取消"),false);
			}else{
				WSMessageBox.DoModal(ClickExistBack,0,Language.Get("提示"), Language.Get("是否要退出当前军团"), Language.Get("确定"),Language.Get("取消"),false);
			}
		}
	}
	
	private void ClickExistBack(int dataId,int btnIndex)
	{
		// Only button index 1 sends the request; any other index leaves membership unchanged.
		if(btnIndex == 1){
			Game.getGame().SendRequestSocietyQuit();	
		}
	}
	
	private void ClickDismissBack(int dataId,int btnIndex)
	{
		if(btnIndex == 1){
			Game.getGame().SendRequestSocietyDisband();	
		}
	}
	
	public void Close()
	{
		StartCoroutine(CloseViewDelay());
	}
	
	IEnumerator CloseViewDelay()
	{
		// The refresh runs after the 0.3 second wait and before the object is destroyed.
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		if(_refreshDel != null && _needRefresh){
			_refreshDel.Invoke();	
		}
		PGResouceManage.Instance.DestroyRes(gameObject,0);
	}
	
	void SelectIcon(string icon)
	{
		PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
		if(info == null){
			return;
		}
		// Picking the icon already in use does nothing. Otherwise the icon's position in the
		// configured list becomes the box's data id, e.g. the third entry gives 2, and
		// SelectIconBack sends that index.
		if(!icon.Equals(info._icon)){
			List<string> list = Game.getGame()._config._societyIconList;
			int diamond = Game.getGame()._config._societyIconResetDiamond;
			WSMessageBox.DoModal(SelectIconBack,list.IndexOf(icon), Language.Get("提示"), Language.Get("是否花费{0}钻石更换军团旗帜",diamond), Language.Get("确定"),Language.Get("取消"),false);
		}
	}
	
	void SelectIconBack(int iconId, int btnIndex)
	{
		if(btnIndex == 1){
			Game.getGame().SendSocietyFlag(iconId);	
		}
	}
	
	public void OnEnable()
	{
		// Paired with OnDisable so the handler only receives replies while the panel is enabled.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		// Every registered handler receives every command, so commands not listed here fall to
		// default and are ignored.
		switch((CMD)cmd){
		case CMD.SOCIETY_CHECK_LOG:
			AskSociatyLogResponse rlog = Serializer.Deserialize<AskSociatyLogResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.SOCIETY_CHECK_LOG,rlog,1);
			// State 0 is treated as success throughout this switch; otherwise the server's message
			// is shown.
			if(rlog.messageResponse.state == 0){
				GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mine/UISocietyLog",".prefab",typeof(GameObject),false);
				GameObject obj1 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,prefab,null,UIRootManage.UIType.UI_TYPE_DEFAULT,UIPageName.None);
				UISocietyLog comp = obj1.GetComponent<UISocietyLog>();
				comp.init(rlog.logBody);
			}else{
				WSMessageDlg.DoModal(rlog.messageResponse.msg,true);
			}
			break;
		case CMD.SOCIETY_QUIT:
			SociatyExistResponse rexit =  Serializer.Deserialize<SociatyExistResponse>(Game.BytesToStream(data));
			// Quit and disband replies close the panel on success and show nothing on failure.
			if(rexit.messageResponse.state == 0){
				Close();	
			}
			break;
		case CMD.SOCIETY_DISBAND:
			SociatyCancelResponse rdismiss = Serializer.Deserialize<SociatyCancelResponse>(Game.BytesToStream(data));
			if(rdismiss.messageResponse.state == 0){
				Close();	
			}
			break;		
		case CMD.SOCIETY_CHANGE_FLAG:
			SociatyChangeFlagResponse rflag = Serializer.Deserialize<SociatyChangeFlagResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.SOCIETY_CHANGE_FLAG,rflag,1);
			if(rflag.messageResponse.state == 0){
				PlayerInfo info = Game.getGame()._playerInfo;
				// The flag cost is deducted from the local diamond count using the same config
				// value as the confirm text. The panel closes on success even when the base info
				// is missing.
				info._diamond -= Game.getGame()._config._societyIconResetDiamond;
				PGSocietyBaseInfo baseInfo = info._societyInfo._baseInfo;
				if(baseInfo != null){
					baseInfo.SetIcon(rflag.iconId);
					WSMessageDlg.DoModal(Language.Get("修改旗帜成功"),true);
					_needRefresh = true;
				}
				Close();
			}else{
				WSMessageDlg.DoModal(rflag.messageResponse.msg,true);
			}
			break;
		case CMD.SOCIETY_CLASS_NAME:
			SociatyClassNameResponse rname = Serializer.Deserialize<SociatyClassNameResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.SOCIETY_CLASS_NAME,rname,1);
			if(rname.messageResponse.state == 0){
				PGSocietyBaseInfo base1 = Game.getGame()._playerInfo._societyInfo._baseInfo;
				if(base1 != null){
					// The new job names replace the stored list as a whole, and the refresh then
					// fires on close.
					base1._jobNames = rname.jobNames;	
				}
				_needRefresh = true;
				Close();
			}else{
				WSMessageDlg.DoModal(rname.messageResponse.msg,true);
			}
			break;
		case CMD.SOCIETY_EDIT_NOTICE:
			SociatyChangeNoticeResponse rnotice = Serializer.Deserialize<SociatyChangeNoticeResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.SOCIETY_EDIT_NOTICE,rnotice,1);
			// Unlike the other edits, a successful notice change leaves the panel open; the
			// refresh still happens when it later closes.
			if(rnotice.messageResponse.state == 0){
				PGSocietyBaseInfo base2 = Game.getGame()._playerInfo._societyInfo._baseInfo;
				if(base2 != null){
					base2._notice = rnotice.newNotice;
					WSMessageDlg.DoModal(Language.Get("公告修改成功"),true);
					_needRefresh = true;
				}
			}else{
				WSMessageDlg.DoModal(rnotice.messageResponse.msg,true);
			}
			break;
		
		case CMD.SOCIETY_SETTING:
			// the join rule set in UISocietySetting (which reads it back from the base info)
			SociatyChangeSetResponse rset = Serializer.Deserialize<SociatyChangeSetResponse>(Game.BytesToStream(data));
			if(rset.messageResponse.state == 0){
				PGSocietyBaseInfo base3 = Game.getGame()._playerInfo._societyInfo._baseInfo;
				// Both limit fields are stored locally; this reply neither sets _needRefresh nor
				// closes the panel.
				base3._joinLimitType = rset.limitType;
				base3._joinLimitLevel = rset.limitLevel;
			}else{
				WSMessageDlg.DoModal(rset.messageResponse.msg,true);
			}
			break;
		default:
			break;
		}
	}
}
