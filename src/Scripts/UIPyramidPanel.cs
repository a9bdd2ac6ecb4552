/*
 * Runs the pyramid panel: two table views list the player's pyramid nodes and rewards, beside a
 * point counter and buttons for rules, the point store, code creation and item sources. init wires
 * the buttons, draws the points, makes this object the cell source of both tables and asks the
 * server for the child list. Replies arrive through OnReceiveEvent, registered only while the
 * panel is enabled, which refreshes the tables or the points or shows the server's message. A
 * cell's callback sends reward claims out through GetRewardCallback, and the same switch handles
 * the reply.
 */
using UnityEngine;
using System;
using System.IO;
using ProtoBuf;

public class UIPyramidPanel : UIBase, OWTableViewDelegate {

	public OWTableView _tableViewNode;
	public OWTableView _tableViewReward;

	public GameObject _btnRule;
	public GameObject _btnStore;
	public GameObject _btnCall;
	public GameObject _btnGetWay;
	public UISprite _moneyIcon;
	public UILabel _labelPoint;
	
	private RPGManage _rpgDelegate;
	
	public UIPyramidPanel()
	{
	}
	
	public void Close()
	{
		// The base close runs before the object is destroyed through the resource manager.
		base.Close();
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0);
	}

	public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpg)
	{
		this.InitBase(tag, closeDelegate);
		
		_rpgDelegate = rpg;
		
		// The buttons call these private methods by message name, so their names must stay as
		// written here.
		WSUITools.GetOrAddUIButtonMessage(_btnRule, this.gameObject, "Rule");
		WSUITools.GetOrAddUIButtonMessage(_btnStore, this.gameObject, "Store");
		WSUITools.GetOrAddUIButtonMessage(_btnCall, this.gameObject, "Call");
		WSUITools.GetOrAddUIButtonMessage(_btnGetWay, this.gameObject, "GetWay");
		UpdateMoney();
		
		// The tables get this panel as delegate before the child list is requested, so the refresh
		// on reply has a cell source.
		_tableViewNode.Init(this);
		_tableViewReward.Init(this);
		
	    Game.getGame().SendRequestPyramidChildList();
	}
	
	private void UpdateMoney()
	{
		_labelPoint.text = Game.getGame()._playerInfo._pyramidPoint.ToString();
		_moneyIcon.spriteName = Global.GetMoneyIconSpriteName(ixteTro.MoneyType.PyramidPoint);
	}
	
	private void Rule()
	{
		Game.getGame().ShowRuleUI("rule_pyramid", null);
	}
	
	private void Store()
	{
		if(_rpgDelegate != null)
		{
			_rpgDelegate.OpenPage(UIPageName.PointStore, 9, null);
		}
	}
	
	private void Call()
	{
		SendRequestPyramidCodeCreate();
	}
	
	private void GetWay()
	{
		if(_rpgDelegate != null)
		{
			_rpgDelegate.OpenPage(UIPageName.ItemWay, Game.getGame()._config.pyramidImteId, null);
		}
	}
	
	/// <summary>
	/// Cells are built from playerInfo._pyramid for whichever table asks; an index at or past that
	/// list's count, or any other table, yields null.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		
		if(table == _tableViewNode && index < playerInfo._pyramid._nodes.Count)
		{
			GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Pyramid/UIPyramidNodeCell",
						                                        ".prefab", typeof(GameObject), false);
    		GameObject obj = UIRootManage.AddChild(table._uiTable.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
    		UIPyramidNodeCell cell = obj.GetComponent<UIPyramidNodeCell>();
    		cell.UpdateInfo(playerInfo._pyramid._nodes[index], index);
			
			return cell;
		}
		else if(table == _tableViewReward && index < playerInfo._pyramid._rewards.Count)
		{
			GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Pyramid/UIPyramidRewardCell",
						                                        ".prefab", typeof(GameObject), false);
    		GameObject obj = UIRootManage.AddChild(table._uiTable.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
    		UIPyramidRewardCell cell = obj.GetComponent<UIPyramidRewardCell>();
            // The callback lets the cell send its reward id back here to be claimed.
            cell.UpdateInfo(playerInfo._pyramid._rewards[index], new OnDelegateWithInt(GetRewardCallback));
			
			return cell;
		}
		
		return null;
	}
	
	private void GetRewardCallback(int n)
	{
		Game.getGame().SendRequestPyramidGetReward(n);
	}
	
	public void SendRequestPyramidCodeCreate()
	{
		ixteTro.PyramidCodeCreateRequest request = new ixteTro.PyramidCodeCreateRequest();
       	Stream stream = new MemoryStream();
       	Serializer.Serialize<ixteTro.PyramidCodeCreateRequest>(stream, request);
       	// The stream is rewound after serialising so Send reads the request from its start.
       	stream.Seek((long)0, SeekOrigin.Begin);
       	Game.getGame().Send((int)CMD.PYRAMID_CODE_CREATE, stream, true);
	}
	
	
	public void OnEnable()
	{
		// Registering on enable and removing on disable keeps replies from reaching a panel that
		// is disabled or destroyed.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch((CMD)cmd)
		{
		case CMD.PYRAMID_CODE_CREATE:
			{
				ixteTro.PyramidCodeCreateResponse resp = Serializer.Deserialize<ixteTro.PyramidCodeCreateResponse>(Game.BytesToStream(data));
				Game.DebugPort((CMD)cmd, resp, 1);
				// State 0 opens the code panel with the returned code; any other state shows the
				// server's message in a modal dialog.
				if(resp.messageResponse.state == 0)
				{
					GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Pyramid/UIPyramidCodePanel",
							                                        ".prefab", typeof(GameObject), false);
	    			GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
	    			UIPyramidCodePanel panel = obj.GetComponent<UIPyramidCodePanel>();
					panel.init(resp.code);
				}
				else
				{
					WSMessageDlg.DoModal(resp.messageResponse.msg, true);
				}
			}
			break;
		case CMD.PYRAMID_CHILD_LIST:
			{
				ixteTro.PyramidChildListResponse resp = Serializer.Deserialize<ixteTro.PyramidChildListResponse>(Game.BytesToStream(data));
				
				if(resp.messageResponse.state == 0)
				{
					_tableViewNode.UpdateTable();
					_tableViewReward.UpdateTable();
				}
				else 
				{
					WSMessageDlg.DoModal(resp.messageResponse.msg, true);
				}
			}
			break;
		case CMD.PYRAMID_GET_REWARD:
			{
				ixteTro.PyramidGetRewardResponse resp = Serializer.Deserialize<ixteTro.PyramidGetRewardResponse>(Game.BytesToStream(data));
				
				// A failed claim shows nothing; a successful one redraws the rewards and the point
				// counter.
				if(resp.messageResponse.state == 0)
				{
					_tableViewReward.UpdateTable();
					UpdateMoney();
				}
			}
			break;
		case CMD.GLOBAL_EVENT_PUST:
			break;
		// A money check reply only redraws the point counter.
		case CMD.CMD_PLAYER_MONEY_CHECK:
			UpdateMoney();
			break;
		}
	}
}
