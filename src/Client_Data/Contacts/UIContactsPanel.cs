/*
 * Runs the contacts window, which has three tabs: the friend list, friends who have sent strength,
 * and incoming friend requests. init wires the buttons, registers the panel with the table view as
 * its data source, and opens a starting tab. ClickTag and SwitchList point _infoList at the
 * matching list held in the shared player info. The table then builds one cell per entry through
 * ConfigCellAtTable, giving each cell callbacks keyed by its row index. Those callbacks send
 * protobuf requests. OnReceiveEvent, which is registered only while the panel is enabled, applies
 * successful replies to the player info lists, redraws the visible tab and updates the flags on
 * the wish and request tabs.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UIContactsPanel : UIBase , OWTableViewDelegate {
	
	public GameObject _btnClose;
	public OWTableView _tableView;
	
	//我的好友、好友祝福、他人请求
	public GameObject _btnList;
	public GameObject _btnWish;
	public GameObject _btnRequest;
	/// <summary>
	/// Holds the currently selected tab button. It is null until the first ClickTag, so the first
	/// call selects a tab without deselecting anything.
	/// </summary>
	private GameObject _btnLast;
	
	public GameObject _btnGetAllStrength;	//一键领取
	
	//通讯录数量/最大数量
	public UILabel _countLabel;
	
	//领取体力数量
	public UILabel _getStrengthLabel;
	
	
	//金字塔
	public GameObject _btnPyramid;
	
	/// <summary>
	/// The tab whose list _infoList currently refers to. It decides how cells are wired and which
	/// replies redraw the table.
	/// </summary>
	private PTAG _curTag;
	
	/// <summary>
	/// This is not a copy: SwitchList points it at a list owned by the player info. Removals that
	/// OnReceiveEvent makes on those lists are therefore what the table shows after a redraw.
	/// </summary>
	private List<FriendCardInfo> _infoList = new List<FriendCardInfo>();
	
	//添加好友
	public GameObject _btnAdd;	//永久打开，在检索界面添加
	
	private RPGManage _rpgDelegate;
	
	public void Close(){
		base.Close();
		UIRootManage.DelChild(gameObject);
	}
	
	/// <summary>
	/// Must run before the panel is used. It calls InitBase, stores the delegate used for spar and
	/// the pyramid, and binds the buttons by method name. A starting tab of Add, or any other
	/// value, opens the friend list.
	/// </summary>
	public void init(int tag,OnDelegateWithInt closeDelegate,RPGManage rpg,PTAG pt = PTAG.List){
		InitBase( tag,  closeDelegate);
		_rpgDelegate = rpg;
		WSUITools.GetOrAddUIEventTrigger(_btnClose,this,"Close");
		WSUITools.GetOrAddUIEventTrigger(_btnList,this,"ClickTag");
		WSUITools.GetOrAddUIEventTrigger(_btnWish,this,"ClickTag");
		WSUITools.GetOrAddUIEventTrigger(_btnRequest,this,"ClickTag");
		WSUITools.GetOrAddUIEventTrigger(_btnAdd,this,"Add");
		WSUITools.GetOrAddUIEventTrigger(_btnGetAllStrength,this,"GetAllStrength");
		
		WSUITools.GetOrAddUIEventTrigger(_btnPyramid,this,"Pyramid");
		// The pyramid button is hidden while the client config flag _isAppleCheck is set.
		NGUITools.SetActive(_btnPyramid,!LCClientConfig.Instance._clientConfig._isAppleCheck);
		
		// The table must be initialised before ClickTag, because SwitchList calls UpdateTable.
		_tableView.Init(this);
		
		if(pt == PTAG.List){
			ClickTag(_btnList);
		}else if(pt == PTAG.Wish){
			ClickTag(_btnWish);
		}else if(pt == PTAG.Request){
			ClickTag(_btnRequest);
		}else{
			ClickTag(_btnList);
		}
		
		// Runs after the tab is chosen, so the tab flags match the lists at the moment the panel
		// opens.
		CheckWishState();
		CheckReqeustState();
	}
	
	/// <summary>
	/// Rebinds the base and the delegate without rebuilding the tab or the table.
	/// </summary>
	public void UpdateView(int tag,OnDelegateWithInt closeDelegate,RPGManage rpg){
		InitBase( tag,  closeDelegate);
		_rpgDelegate = rpg;
	}
	
	//添加
	private void Add(){
		GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsAddPanel",".prefab",typeof(GameObject),false);
		UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,go);
	}
	
	private void GetAllStrength(){
		PlayerInfo info = Game.getGame()._playerInfo;
		// When the wish list is empty, no request is sent.
		if(info._contactsWishList.Count < 1){
			return;
		}
		
		SendRequestContactsGetAllStrength();
	}
	
	private void Pyramid(){
		if(_rpgDelegate != null){
			_rpgDelegate.OpenPage(UIPageName.Pyramid,-1,null);
		}
	}
	
	//更新领取体力次数
	private void UpdateGetStrength(){
		PlayerInfo info = Game.getGame()._playerInfo;
		// Shows _contactsMax minus _getStrengthCount; with a maximum of 30 and 12 already taken,
		// it shows 18.
		_getStrengthLabel.text = Language.Get("剩余领取体力次数:{0}",(info._contactsMax - info._getStrengthCount).ToString());
	}
	
	private void ClickTag(GameObject sender){
		// Clicking the tab that is already selected does nothing, so the table is not rebuilt.
		if(sender == _btnLast)return;
		UIButtonSelect select = sender.GetComponent<UIButtonSelect>();
		select.Select = true;
		if(_btnLast != null){
			select = _btnLast.GetComponent<UIButtonSelect>();
			select.Select = false;
		}
		_btnLast = sender;
		if(sender == _btnList){
			_curTag = PTAG.List;
		}else if(sender == _btnWish){
			_curTag = PTAG.Wish;
		}else if(sender == _btnRequest){
			_curTag = PTAG.Request;
		}
		
		SwitchList(_curTag);
	}
	
	private void SwitchList(PTAG pt){
		PlayerInfo info = Game.getGame()._playerInfo;
		switch(pt){
		case PTAG.List:
			NGUITools.SetActive(_btnGetAllStrength,false);
			// Sorting here reorders the player info's own contacts list in place.
			_infoList = info._contactsList;
			_infoList.Sort(SortContacts);
			// The count text is the list size over _contactsMax, for example 8/30.
			_countLabel.text = Language.Get("好友数量:{0}",(_infoList.Count+"/"+info._contactsMax));
			break;
		case PTAG.Wish:
			NGUITools.SetActive(_btnGetAllStrength,true);
			_infoList = info._contactsWishList;
			break;
		case PTAG.Request:
			NGUITools.SetActive(_btnGetAllStrength,false);
			_infoList = info._contactsReqeustList;
			break;
		}
		_tableView.UpdateTable();
	}
	
	/// <summary>
	/// Sorts ascending by sendPhyCount, so friends not yet given strength (0) come before those
	/// already given it (1). List.Sort is not stable, so the order within each group may change on
	/// every redraw.
	/// </summary>
	private int SortContacts(FriendCardInfo a,FriendCardInfo b){
		return a.sendPhyCount.CompareTo(b.sendPhyCount);
	}

	public OWTableViewCell ConfigCellAtTable(OWTableView table ,int index){
		
		// Indices at or past the end of the list yield null. The index stored in each cell is its
		// row position in _infoList when the cell was built.
		if(index < _infoList.Count){
			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsCell",".prefab",typeof(GameObject),false);
			GameObject go1 = UIRootManage.AddChild(table._uiTable.gameObject,go);
			UIContactsCell cell = go1.GetComponent<UIContactsCell>();
			// The wish tab passes no first delegate, which matches the cell hiding that button on
			// this tab.
			if(_curTag == PTAG.List){
				cell.UpdateInfo(_curTag,_infoList[index],index,new OnDelegateWithInt(CheckCardCallback),new OnDelegateWithInt(FightImageCallback),new OnDelegateWithInt(GiveStrengthCallback));
			}else if(_curTag == PTAG.Wish){
				cell.UpdateInfo(_curTag,_infoList[index],index,new OnDelegateWithInt(CheckCardCallback),null,new OnDelegateWithInt(GetStrengthCallback));
			}else if(_curTag == PTAG.Request){
				cell.UpdateInfo(_curTag,_infoList[index],index,new OnDelegateWithInt(CheckCardCallback),new OnDelegateWithInt(RefuseRequestCallback),new OnDelegateWithInt(AcceptRequestCallback));
			}
			return cell;
		}
		return null;
	}
	
	private void CheckCardCallback(int n){
		FriendCardInfo info = _infoList[n];
		GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsCard",".prefab",typeof(GameObject),false);
		// Opens the card on the centre anchor as a role-card UI type and passes this panel's
		// delegate, which the card uses for spar.
		GameObject go1 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,go,null,UIRootManage.UIType.UI_TYPE_ROLE_CARD);
		UIContactsCard card = go1.GetComponent<UIContactsCard>();
		card.UpdateInfo(info.role,_rpgDelegate);
	}
	
	private void GiveStrengthCallback(int n){
		FriendCardInfo info = _infoList[n];
		// A friend who has already been given strength is skipped, and no request is sent.
		if(info.sendPhyCount > 0)return;
		SendRequestContactsGiveStrength(info.role.roleId);
	}
	
	private void GetStrengthCallback(int n){
		FriendCardInfo info = _infoList[n];
		SendRequestContactsGetStrength(info.role.roleId);
	}
	
	private void RefuseRequestCallback(int n){
		FriendCardInfo info = _infoList[n];
		SendRequestContactsRefuseAdd(info.role.roleId);
	}
	
	private void AcceptRequestCallback(int n){
		FriendCardInfo info = _infoList[n];
		SendRequestContactsAcceptAdd(info.role.roleId);
	}
	
	private void FightImageCallback(int n){
		if(_rpgDelegate == null)return;
		
		FriendCardInfo friendInfo = _infoList[n];
		if(friendInfo != null){
			BattleInfo info = new BattleInfo();
			info._type = BattleType.PVP_TEST;
			info._enemyRoleId = friendInfo.role.roleId;
			info._isLeft = true;
			// Unlike the spar on the card, this picks the scene with GetRandomBattleSceneId.
			info._battleSceneId = Game.getGame().GetRandomBattleSceneId();

			Game.getGame()._battleInfo = info;
			_rpgDelegate.OpenFormation(UIFormationType.Battle,null,null,null);
		}
	}
	
	/// <summary>
	/// 接受添加好友
	/// </summary>
	public void SendRequestContactsAcceptAdd(long roleId){
		MakeSureAddFriendRequest request = new MakeSureAddFriendRequest();
		request.makeSureId = roleId;
		
		// Each Send method here serialises its request into a memory stream and rewinds it, so
		// that Send gets the stream positioned at its first byte.
		System.IO.Stream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream,request);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send(18010,stream,true);
	}
	
	/// <summary>
	/// 拒绝加好友
	/// </summary>
	public void SendRequestContactsRefuseAdd(long roleId){
		RefuseAddFriendRequest request = new RefuseAddFriendRequest();
		request.refuseId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream,request);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send(18011,stream,true);
	}
	
	/// <summary>
	/// 赠送体力
	/// </summary>
	public void SendRequestContactsGiveStrength(long roleId){
		GiveFriendPhyRequest request = new GiveFriendPhyRequest();
		request.givedFriendId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream,request);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send(18007,stream,true);
	}
	
	/// <summary>
	/// 接受体力
	/// </summary>
	public void SendRequestContactsGetStrength(long roleId){
		TakeFriendPhyRequest request = new TakeFriendPhyRequest();
		request.friendRoleId = roleId;
		
		System.IO.Stream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream,request);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send(18008,stream,true);
	}
	
	/// <summary>
	/// 一键接受
	/// </summary>
	public void SendRequestContactsGetAllStrength(){
		TakeAllPhyRequest request = new TakeAllPhyRequest();
		
		System.IO.Stream stream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize(stream,request);
		stream.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send(18014,stream,true);
	}
	
	/// <summary>
	/// Replies are handled only while the panel is enabled, because OnDisable removes the same
	/// handler.
	/// </summary>
	public void OnEnable(){
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnDisable(){
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd,byte[] data){
		CMD tCmd = (CMD)cmd;
		switch(tCmd){
		case CMD.CONTACTS_LIST:
			ShowFriendListResponse response1 = ProtoBuf.Serializer.Deserialize<ShowFriendListResponse>(Game.BytesToStream(data));
			if(response1.messageResponse.state == 0){
				// This case only redraws the friend tab when it is visible; it writes nothing to
				// player info itself.
				if(_curTag == PTAG.List){
					SwitchList(_curTag);
				}
			}
			break;
		case CMD.CONTACTS_WISH_LIST:
			ShowFriendWishListResponse response2 = ProtoBuf.Serializer.Deserialize<ShowFriendWishListResponse>(Game.BytesToStream(data));
			if(response2.messageResponse.state == 0){
				if(_curTag == PTAG.Wish){
					SwitchList(_curTag);
				}
				CheckWishState();
			}
			break;
		case CMD.CONTACTS_CONFIRML_LIST:
			ShowFriendConfirmListResponse response3 = ProtoBuf.Serializer.Deserialize<ShowFriendConfirmListResponse>(Game.BytesToStream(data));
			if(response3.messageResponse.state == 0 ){
				if(_curTag == PTAG.Request){
					SwitchList(_curTag);
				}
				CheckReqeustState();
			}
			break;
		case CMD.CONTACTS_ACCEPT_ADD:
			MakeSureAddFriendResponse response4 = ProtoBuf.Serializer.Deserialize<MakeSureAddFriendResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CONTACTS_ACCEPT_ADD ,response4,LogTag.REQUEST);
			if(response4.messageResponse.state == 0){
				PlayerInfo info = Game.getGame()._playerInfo;
				// On accept, the card is looked up by the id in the reply, removed from the
				// request list, and added to the friend list unless it is already there. The
				// dialog below shows the server's message whether or not the state was 0.
				FriendCardInfo fci = info.GetContactsInfoFromContactsRequestList(response4.friendCardInfo.role.roleId);
				if(fci != null){
					info._contactsReqeustList.Remove(fci);
					if(_curTag == PTAG.Request){
						SwitchList(_curTag);
					}
					if(info.GetContactsInfoFromContactsList(fci.role.roleId) == null){
						info._contactsList.Add(fci);
					}
				}
				CheckReqeustState();
			}
			WSMessageDlg.DoModal(response4.messageResponse.msg);
			break;
		case CMD.CONTACTS_REFUSE_ADD:
			RefuseAddFriendResponse response5 = ProtoBuf.Serializer.Deserialize<RefuseAddFriendResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CONTACTS_REFUSE_ADD ,response5,LogTag.REQUEST);
			
			if(response5.messageResponse.state == 0){
				PlayerInfo info = Game.getGame()._playerInfo;
				FriendCardInfo fci = info.GetContactsInfoFromContactsRequestList(response5.refuseId);
				if(fci != null){
					info._contactsReqeustList.Remove(fci);
					if(_curTag == PTAG.Request){
						SwitchList(_curTag);
					}
				}
				CheckReqeustState();
			}
			WSMessageDlg.DoModal(response5.messageResponse.msg);
			break;
		case CMD.CONTACTS_REMOVE:
			RemoveFriendResponse response6 = ProtoBuf.Serializer.Deserialize<RemoveFriendResponse>(Game.BytesToStream(data));
			if(response6.messageResponse.state == 0){
				if(_curTag == PTAG.List){
					SwitchList(_curTag);
				}
			}
			break;
		case CMD.CONTACTS_GIVE_STRENGTH:
			GiveFriendPhyResponse response7 = ProtoBuf.Serializer.Deserialize<GiveFriendPhyResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CONTACTS_GIVE_STRENGTH ,response7,LogTag.REQUEST);
			if(response7.messageResponse.state == 0){
				PlayerInfo info = Game.getGame()._playerInfo;
				// Setting sendPhyCount to 1 greys out this friend's give button and, after the
				// re-sort in SwitchList, places the friend among those already given strength.
				FriendCardInfo friendInfo = info.GetContactsInfoFromContactsList(response7.givedFriendId);
				if(friendInfo != null){
					friendInfo.sendPhyCount = 1;					
					
					if(_curTag == PTAG.List){
						SwitchList(_curTag);
					}
				}
			}
			WSMessageDlg.DoModal(response7.messageResponse.msg);
			break;
		case CMD.CONTACTS_GET_STRENGTH:
			TakeFriendPhyResponse response8 = ProtoBuf.Serializer.Deserialize<TakeFriendPhyResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CONTACTS_GET_STRENGTH ,response8,LogTag.REQUEST);
			if(response8.messageResponse.state == 0){
				PlayerInfo info = Game.getGame()._playerInfo;
				// The server's count replaces the local take count rather than adding to it. The
				// wish entry with the matching id is then removed, and SendRequestPlayerMoney is
				// called.
				info._getStrengthCount = response8.takeFriendPhyCount;
				FriendCardInfo friendInfo = null;
				foreach(FriendCardInfo info1 in info._contactsWishList){
					if(info1.role.roleId == response8.firendRoleId){
						friendInfo = info1;
						break;
					}
				}
				if(friendInfo != null){
					info._contactsWishList.Remove(friendInfo);
					if(_curTag == PTAG.Wish){
						SwitchList(_curTag);
					}
				}
				CheckWishState();
				
				Game.getGame().SendRequestPlayerMoney();
			}
			WSMessageDlg.DoModal(response8.messageResponse.msg);
			break;
		case CMD.CONTACTS_GET_ALL_STRENGTH:
			TakeAllPhyResponse response9 = ProtoBuf.Serializer.Deserialize<TakeAllPhyResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CONTACTS_GET_ALL_STRENGTH ,response9,LogTag.REQUEST);
			if(response9.messageResponse.state == 0){
				PlayerInfo info = Game.getGame()._playerInfo;
				info._getStrengthCount = response9.takeFriendPhyCount;
				// Each returned id removes at most one matching wish entry, and ids that are not
				// found are ignored. The table is redrawn only once, after the loop.
				foreach(long id in response9.firendRoleIds){
					FriendCardInfo friendInfo = null;
					foreach(FriendCardInfo info1 in info._contactsWishList){
						if(info1.role.roleId == id){
							friendInfo = info1;
							break;
						}
					}
					if(friendInfo != null){
						info._contactsWishList.Remove(friendInfo);
					}
				}
				if(_curTag == PTAG.Wish){
					SwitchList(_curTag);
				}
				
				CheckWishState();
				Game.getGame().SendRequestPlayerMoney();
			}
			WSMessageDlg.DoModal(response9.messageResponse.msg);
			break;
		}
	}
	
	/// <summary>
	/// 检查体力祝福列表是否有变化
	/// </summary>
	private void CheckWishState(){
		UpdateGetStrength();
		PlayerInfo info = Game.getGame()._playerInfo;
		bool isFlag = false;
		// The wish tab is flagged only while there are entries left to take and takes remain. With
		// 2 entries and 12 of 30 used it is set; at 30 of 30 it is cleared.
		if(info._contactsWishList.Count > 0 && info._getStrengthCount < info._contactsMax){
			isFlag = true;
		}
		Global.SetObjectUpdateState(_btnWish,isFlag);
	}
	
	/// <summary>
	/// 检查请求列表是否有变化
	/// </summary>
	private void CheckReqeustState(){
		PlayerInfo info = Game.getGame()._playerInfo;
		bool isFlag = false;
		// Any pending request flags the request tab.
		if(info._contactsReqeustList.Count > 0){
			isFlag = true;
		}
		Global.SetObjectUpdateState(_btnRequest,isFlag);
	}
	
	//切换功能
	public enum PTAG{
		List = 0,
		Wish = 1,
		Request = 2,
		Add = 3,
	}
	
}
