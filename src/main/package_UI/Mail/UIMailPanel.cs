/*
 * A mail panel that keeps the player's mail list sorted and shown in a table. Start asks for the
 * full list once, and the table is built only after the opening scale animation. UpdateView
 * reorders the player's own list in place, putting unread mail first and, within each group, the
 * newest first. Clicking a row opens a text panel, sends a read request and remembers the mail id.
 * The text panel's button then claims the attachments or deletes the mail. Server replies arrive
 * through OnReceiveEvent while the panel is enabled; they change the player's list and redraw it.
 */
using ixteTro;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIMailPanel : UIBase, OWTableViewDelegate {
    public OWTableView _tableView;
    private RPGManage _rpgDelegate;
    private string _curMailId;
    public TweenScale _tweenScale;
    
    
    private List<EmailInfo> _infoList = new List<EmailInfo>();
	// Use this for initialization
	void Start () {
		if(!Game.getGame()._playerInfo._requestMailListFinished)
			Game.getGame().SendRequestMailAll();
    }
    
    public void Close()
    {
        // The argument is not used by the coroutine.
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        // Waits for the closing tween to play before the panel is closed and its resource
        // destroyed.
        yield return new WaitForSeconds(0.3f);
        base.Close();
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }
    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
            return;
        // The finishing scale tells the open state from the closed one. The table is set up and
        // filled only when the panel ends large, so a closing animation does not rebuild it.
        if (target.localScale.x > 0.8f)
        {
            _tableView.Init(this);
            UpdateView();
        }
    }
	
	public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpg) {
		this.InitBase(tag, closeDelegate);
		_rpgDelegate = rpg;
	}
	
	private void UpdateView() {
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		// This takes a reference to the player's list, not a copy. The Clear and AddRange below
		// therefore reorder the shared list itself.
		this._infoList = playerInfo._mailList;
		
		List<EmailInfo> unReadList = new List<EmailInfo>();
		List<EmailInfo> readList = new List<EmailInfo>();
		foreach (EmailInfo info in _infoList) {
			if (!info.emailIsRead) {
				unReadList.Add(info);
			} else {
				readList.Add(info);
			}
		}
		
		unReadList.Sort(SortByTime);
		readList.Sort(SortByTime);
		
		// The two sublists still hold every mail, so clearing here loses nothing before the list
		// is refilled.
		_infoList.Clear();
		this._infoList.AddRange(unReadList.GetRange(0, unReadList.Count));
		this._infoList.AddRange(readList.GetRange(0, readList.Count));
		_tableView.UpdateTable();
	}
	
	private int SortByTime(EmailInfo a, EmailInfo b) {
		// Compares b to a, so the order is descending. For send times 100 and 200, the mail sent
		// at 200 comes first.
		return b.emailSendTime.CompareTo(a.emailSendTime);
	}
	
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index) {
		// Indexes past the mail count get no cell. Each valid index builds a fresh prefab instance
		// bound to its position in the sorted list.
		if (index < _infoList.Count) {
	        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mail/UIMailCell", ".prefab", typeof(GameObject), false);
	        GameObject objInstance = UIRootManage.AddChild(table._uiTable.gameObject, obj);
	        UIMailCell cell = objInstance.GetComponent<UIMailCell>();
	        cell.init(_infoList[index], index, OnCellDicClick);
	        return cell;
		}
		return null;
    }
    
    private void OnCellDicClick(int n) {
        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mail/UIMailTextPanel", ".prefab", typeof(GameObject), false);
        GameObject objInstance = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj);
       	UIMailTextPanel panel = objInstance.GetComponent<UIMailTextPanel>();
       	panel.init(_infoList[n], n, ReceivedAwards);
       	EmailInfo info = _infoList[n];
       	if (!info.emailIsRead) {
       		// A read request goes out only for unread mail. Its reply re-sorts the list, which can
       		// move this mail to a new index.
       		SendRequestMailRead(info.emailId);
       	}
       	// The id is kept because ReceivedAwards gets back an index that may be out of date after
       	// the re-sort, so it looks the mail up by id instead.
       	_curMailId = info.emailId;
    }
    
    private void ReceivedAwards(int n) {
    	EmailInfo curInfo = null;
    	foreach (EmailInfo info in _infoList) {
    		if (info.emailId == _curMailId) {
    			curInfo = info;
    			break;
    		}
    	}
    	// If the mail has drop results, the attachments are claimed; otherwise the mail is
    	// deleted.
    	if (curInfo.dropResults != null) {
			SendRequestMailGetAwards(_curMailId);
		} else {
			SendRequestMailDelete(_curMailId);
		}
    	StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstReadMail);

    }

	public void SendRequestMailRead(string mailId) {
        showOneEmailInfoRequest request = new showOneEmailInfoRequest();
        request.emailId = mailId;

        System.IO.Stream requestStream = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<showOneEmailInfoRequest>(requestStream, request);
        // Rewinds the stream after serializing so that Send reads the message from its start.
        requestStream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.MAIL_READ, requestStream);
	}
	
	public void SendRequestMailGetAwards(string mailId) {
        getEmailAttachmentRequest request = new getEmailAttachmentRequest();
        request.emailId = mailId;

        System.IO.Stream requestStream = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<getEmailAttachmentRequest>(requestStream, request);
        requestStream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.MAIL_GET_EXTRA, requestStream);
	}
	
	public void SendRequestMailDelete(string mailId) {
        RemoveEmailRequest request = new RemoveEmailRequest();
        request.emailId = mailId;

        System.IO.Stream requestStream = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize<RemoveEmailRequest>(requestStream, request);
        requestStream.Seek(0, System.IO.SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.MAIL_DELETE, requestStream);
	}

	void OnEnable() {
		// Replies are handled only between enable and disable, because the delegate is removed
		// again in OnDisable.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	void OnDisable() {
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}

    public void OnReceiveEvent(int cmd, byte[] data) {
    	switch ((CMD)cmd) {
    		case CMD.MAIL_ALL: {
    			showAllEmailListResponse response = ProtoBuf.Serializer.Deserialize<showAllEmailListResponse>(Game.BytesToStream(data));
    			// State 0 is treated as success; any other state leaves the view as it is.
    			if (response.messageResponse.state == 0) {
    				UpdateView();
    			}
    			break;
    		}
    		case CMD.MAIL_RECEIVE: {
    			// Redraws from the player's mail list without reading the payload.
    			UpdateView();
    			break;
    		}
    		case CMD.MAIL_READ: {
    			showOneEmailInfoResponse response = ProtoBuf.Serializer.Deserialize<showOneEmailInfoResponse>(Game.BytesToStream(data));
    			Game.DebugPort(CMD.MAIL_READ, response);
    			if (response.messageResponse.state == 0) {
  					PlayerInfo playerInfo = Game.getGame()._playerInfo;
    				// Only the first mail with a matching id is marked as read.
    				foreach (EmailInfo mailInfo in playerInfo._mailList) {
    					if (mailInfo.emailId == response.emailId) {
    						mailInfo.emailIsRead = true;
    						break;
    					}
    				}
    				UpdateView();
    			}
    			break;
    		}
    		case CMD.MAIL_DELETE: {
    			RemoveEmailResponse response = ProtoBuf.Serializer.Deserialize<RemoveEmailResponse>(Game.BytesToStream(data));
    			Game.DebugPort(CMD.MAIL_DELETE, response);
    			if (response.messageResponse.state == 0) {
    				PlayerInfo playerInfo = Game.getGame()._playerInfo;
    				EmailInfo delMail = null;
    				foreach (EmailInfo mailInfo in playerInfo._mailList) {
    					if (mailInfo.emailId == response.emailId) {
    						delMail = mailInfo;
    						break;
    					}
    				}
    				// The view is redrawn even if no matching mail was found.
    				if (delMail != null) {
    					playerInfo._mailList.Remove(delMail);
    				}
    				UpdateView();
    			}
    			break;
    		}
    		case CMD.MAIL_GET_EXTRA: {
    			getEmailAttachmentResponse response = ProtoBuf.Serializer.Deserialize<getEmailAttachmentResponse>(Game.BytesToStream(data));
    			Game.DebugPort(CMD.MAIL_GET_EXTRA, response);
    			if (response.messageResponse.state == 0) {
    				EmailInfo mail = null;
    				// The search runs on _infoList, which is the player's list after UpdateView.
    				// If no mail matches, mail stays null and the Remove below finds nothing.
    				foreach (EmailInfo info in _infoList) {
    					if (info.emailId == response.emailId) {
    						mail = info;
    						break;
    					}
    				}
    				PlayerInfo playerInfo = Game.getGame()._playerInfo;
    				// The claimed drop results are added to the player's items before the mail is
    				// removed.
    				playerInfo.UpdateItemsByDropresult(response.dropResults, true);
    				playerInfo._mailList.Remove(mail);
    				UpdateView();
    			}
    			break;
    		}
    		default:
    			break;
    	}
    }
}
