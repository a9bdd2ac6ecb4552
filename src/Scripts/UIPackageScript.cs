/*
 * Runs the inventory window. Four tab buttons choose a category, and RefreshTag rebuilds
 * _visibleItems from the player's item and equipment lists, sorts it and reloads the table view,
 * which calls ConfigCellAtTable for each row. Clicking a cell stores the item in _currentItem and
 * fills the side panel, whose two action buttons call Operate1 and Operate2. Those open other
 * pages or dialogs, and the dialogs' callbacks send protobuf requests to the server. Replies
 * arrive in OnReceiveEvent, which is registered only while the component is enabled; it updates
 * PlayerInfo and calls RefreshTag again so the list and side panel match the new state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ixteTro;

public class UIPackageScript : UIBase, OWTableViewDelegate
{
	public enum ItemTag
	{
		Equip=0,Chip,Treasure,Box,		
	}

	public GameObject _btnClose;
	public GameObject _btnEquip;
	public GameObject _btnChip;
	public GameObject _btnTreasure;
	public GameObject _btnBox;

	/// <summary>
	/// Tab button currently shown as selected. It is null until the first ClickTag, which lets that
	/// first call through.
	/// </summary>
	GameObject _lastButton;
	
	/// <summary>
	/// Tab last chosen by a button. Server replies and closing pages reuse it to redraw the same
	/// category.
	/// </summary>
	ItemTag _curTag;
	
	public OWTableView _tableView;
	
	/// <summary>
	/// Cell whose highlight frame is on, so the next click on another cell can turn that frame off.
	/// </summary>
	GameObject _lastCell;	
	public UIPackageAppendScript _appendScript;

	/// <summary>
	/// Item last clicked in the list. Because the stored object can go stale, later code looks it
	/// up again in PlayerInfo by id before showing it.
	/// </summary>
	CItem _currentItem;

	/// <summary>
	/// Rows of the table for the current tab, in display order. ConfigCellAtTable indexes into this
	/// list.
	/// </summary>
	List<CItem> _visibleItems = new List<CItem>();

	RPGManage _rpgManageDelegate;

	void Start()
	{
		// Every tab button calls ClickTag with itself as sender, which is how ClickTag tells the
		// tabs apart.
		WSUITools.GetOrAddUIButtonMessage(_btnClose,gameObject,"Close");
		WSUITools.GetOrAddUIButtonMessage(_btnEquip,gameObject,"ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnChip,gameObject,"ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnTreasure,gameObject,"ClickTag");
		WSUITools.GetOrAddUIButtonMessage(_btnBox,gameObject,"ClickTag");

		_tableView.Init(this);
		
		// The side panel's two buttons run Operate1 and Operate2, both of which act on
		// _currentItem.
		_appendScript.Init(Operate1,Operate2);

		// Clearing _lastButton first keeps the Equip click below from being ignored as a repeat,
		// so the window opens on the equipment tab.
		_lastButton = null;
		
		ClickTag(_btnEquip);
	}

	void Close()
	{
		base.Close();
		UIRootManage.DelChild(gameObject);
	}

	public void Init(int tag,OnDelegateWithInt closeDelegate,RPGManage del)
	{
		_rpgManageDelegate = del;

		InitBase(tag,closeDelegate);
	}

	/// <summary>
	/// Re-initialises a reopened window, redraws the last chosen tab, then shows the current item
	/// again, fetched fresh by its item id.
	/// </summary>
	public void UpdateView(int tag,OnDelegateWithInt closeDelegate,RPGManage del)
	{
		_rpgManageDelegate = del;
		InitBase(tag,closeDelegate);
		RefreshTag(_curTag);

		if(_currentItem != null)
		{
			PlayerInfo p = Game.getGame()._playerInfo;
			CItem cItem = p.GetCItemInfoByItemId(_currentItem._itemId);
			if(cItem != null)
			{
				_appendScript.UpdateInfo(cItem);
			}
		}
	}

	 
	/// <summary>
	/// Sort comparison, highest quality first. If either item is a chip, both are cast to chip info
	/// and compared by their target equipment's quality. Two equipment items are compared by their
	/// own quality, and any other pair returns 1. Example: a has quality 3 and b has quality 5, so
	/// 5.CompareTo(3) is positive and a is placed after b.
	/// </summary>
	int SortItemInfo(CItem a,CItem b)
	{
		//芯片按目标装备品阶排序，品阶越高，排的越靠前
		if(a._itemType == ItemType.equipChip || b._itemType == ItemType.equipChip)
		{
			WSEquipInfo equip1 = ((WSEquipChipInfo)a._baseItemInfo)._targetEquipInfo;
			WSEquipInfo equip2 = ((WSEquipChipInfo)b._baseItemInfo)._targetEquipInfo;
			return equip2._equipQuality.CompareTo(equip1._equipQuality);
		}
		//装备按品阶排序，品阶越高，排的越靠前
		else if(a._itemType == ItemType.equip && b._itemType == ItemType.equip)
		{
			WSEquipInfo equip1 = (WSEquipInfo)a._baseItemInfo;
			WSEquipInfo equip2 = (WSEquipInfo)b._baseItemInfo;
			return equip2._equipQuality.CompareTo(equip1._equipQuality);
		}
		
		return 1;
	}

	/// <summary>
	/// A click on the tab that is already selected does nothing. Otherwise the selected look moves
	/// from the old button to the new one and that category is redrawn.
	/// </summary>
	void ClickTag(GameObject sender)
	{
		if(sender == _lastButton)
		{
			return;
		}
	
		UIButtonSelect btn = sender.GetComponent<UIButtonSelect>();
		btn.Select = true;
		
		if(_lastButton != null)
		{
			btn = _lastButton.GetComponent<UIButtonSelect>();
			btn.Select = false;
		}
		
		_lastButton = sender;
		
		if(sender == _btnEquip)
		{
			RefreshTag(ItemTag.Equip);

			_curTag = ItemTag.Equip;
		}
		else if(sender == _btnChip)
		{
			RefreshTag(ItemTag.Chip);

			_curTag = ItemTag.Chip;
		}
		else if(sender == _btnTreasure)
		{
			RefreshTag(ItemTag.Treasure);
			
			_curTag = ItemTag.Treasure;
		}
		else if(sender == _btnBox)
		{
			RefreshTag(ItemTag.Box);
			
			_curTag = ItemTag.Box;
		}
	}

	/// <summary>
	/// Rebuilds the list for the given category without touching _curTag or the tab buttons, so a
	/// server reply can redraw one tab directly.
	/// </summary>
	public void RefreshTag(ItemTag it)
	{
		PlayerInfo p = Game.getGame()._playerInfo;
		List<CItem> playerItemList = p.GetPlayerItemList ();
		List<CEquipInfo> playerEquipList = p.GetPlayerEquipList ();
		_visibleItems.Clear();
		switch(it)
		{
		case ItemTag.Equip:
			
			foreach(CEquipInfo i in playerEquipList)
			{
				// Equipment with a positive _equipPosition is left out of the list.
				if(i._equipPosition > 0)
				{
					continue;
				}
				_visibleItems.Add(i);
			}
			break;
		case ItemTag.Chip:
			
			foreach(CItem c in playerItemList)
			{
				if(c._itemType == ItemType.equipChip)
				{
					_visibleItems.Add(c);
				}
			}
			break;
		case ItemTag.Treasure:
			
			foreach(CItem i in playerItemList)
			{
				// The Treasure tab gathers four item types. A type not named in any case appears
				// on no tab.
				if(i._itemType == ItemType.other 
				   || i._itemType == ItemType.soulChip
				   || i._itemType == ItemType.expBook
				   || i._itemType == ItemType.recoverUse)
				{
					_visibleItems.Add(i);
				}
			}
			
			break;
		case ItemTag.Box:
			
			foreach(CItem i in playerItemList)
			{
				if(i._itemType == ItemType.commonBox)
				{
					_visibleItems.Add(i);
				}
			}
			
			break;
		default :
			break;
		}

		_visibleItems.Sort(SortItemInfo);
		
		// The scroll panel position and clip offset are reset to zero before reloading, so each
		// rebuilt list starts at its origin.
		_tableView._uiPanel.transform.localPosition = Vector3.zero;
		_tableView._uiPanel.clipOffset = Vector2.zero;
		_tableView.UpdateTable();

		// The selected item may have been sold, used or opened, so it is looked up again.
		// Equipment is found by its unique _id and other items by item id. If the item is gone,
		// the side panel is hidden, but _currentItem keeps the old object.
		if(_currentItem != null)
		{
			if(_currentItem._itemType == ItemType.equip)
			{
				CEquipInfo e = p.GetEquip(((CEquipInfo)_currentItem)._id);
				if(e != null)
				{
					_appendScript.UpdateInfo(e);
				}
				else
				{
					_appendScript.DisAppear();
				}
			}
			else
			{
				CItem c = p.GetCItemInfoByItemId(_currentItem._itemId);
				if(c != null)
				{
					_appendScript.UpdateInfo(c);
				}
				else
				{
					_appendScript.DisAppear();
				}
			}
			
		}
	}


	/// <summary>
	/// Called by the table view for each row index, and rows past the end of the list return null.
	/// Each call instantiates a fresh cell prefab under the table and passes it the item plus both
	/// click callbacks.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable(OWTableView table,int index)
	{
		if(index < _visibleItems.Count)
		{
			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Package/UIPackageItem",
			                                                  ".prefab",
			                                                  typeof(GameObject),false);
			
			UIPackageItemScript script = UIRootManage.AddChild(table._uiTable.gameObject,go).GetComponent<UIPackageItemScript>();
			
			script.UpdateInfo(_visibleItems[index],CellDidClickCallback,CellDidClickCallback2);
			
			return script;
		}
		else 		return null;
	}
	
	/// <summary>
	/// First click callback. It records the selection and fills the side panel; a null item clears
	/// the selection but leaves the panel as it was.
	/// </summary>
	void CellDidClickCallback(CItem item = null)
	{
		_currentItem = item;
		
		if(item != null)
		{
			_appendScript.UpdateInfo(item);
		}
	}
	
	/// <summary>
	/// Second click callback. It moves the highlight frame from the previously clicked cell to this
	/// one and skips a repeat click on the same cell.
	/// </summary>
	void CellDidClickCallback2(GameObject sender)
	{
		if(sender == _lastCell)
		{
			return;
		}
		
		
		UIPackageItemScript script = sender.GetComponent<UIPackageItemScript>();
		NGUITools.SetActive(script._lightFrame.gameObject,true);
		
		if(_lastCell != null)
		{
			script = _lastCell.GetComponent<UIPackageItemScript>();
			NGUITools.SetActive(script._lightFrame.gameObject,false);
		}
		
		_lastCell = sender;
	}
	
	/// <summary>
	/// Equipment opens the Reconver page with argument 3 and redraws the tab when that page closes.
	/// Any other item opens the UISoulStone dialog, whose SellCallback sends the sale.
	/// </summary>
	void Operate1()
	{
		if(_currentItem == null)
		{
			return;
		}
		if(_currentItem._itemType == ItemType.equip)
		{
			
			_rpgManageDelegate.OpenPage(UIPageName.Reconver,3,CloseReconverCallback);
		}
		else
		{
			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Package/UISoulStone",
			                                          ".prefab",
			                                          typeof(GameObject),false);
			
			GameObject motherPanel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,go);
						
			UISoulStone script = motherPanel.GetComponent<UISoulStone>();
			script.Init(_currentItem,SellCallback);
		}
	}
	
	/// <summary>
	/// Boxes open the box dialog, soul chips open the FamousGeneral page, recoverUse items are used
	/// directly, and every other type shows the item's description page.
	/// </summary>
	void Operate2()
	{
		if(_currentItem == null)
		{
			return;
		}
		
		if(_currentItem._itemType == ItemType.commonBox)
		{
			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Package/UITreasureBox",
			                                                  ".prefab",
			                                                  typeof(GameObject),false);
			
			GameObject motherPanel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,go);

			UITreasureBox script = motherPanel.GetComponent<UITreasureBox>();
			script.Init(_currentItem,OpenBoxCallback);
		}
		else if(_currentItem._itemType == ItemType.soulChip)
		{
			WSOpenLevelContainer opencontainer = Game.getGame()._wsOpenLevelContainer;
			PlayerInfo player = Game.getGame()._playerInfo;
			// Soul chips need the player level to reach the limit set for the FAMOUS open type.
			// Below that level a message shows the limit and nothing opens.
			int limitLv = opencontainer.GetLimitLevelByType(WSOpenType.FAMOUS);
			if(player._level < limitLv)
			{
				string str = Language.Get("限制君主等级:{0}",limitLv);
				WSMessageDlg.DoModal(str,true);
				return;
			}
			_rpgManageDelegate.OpenPage(UIPageName.FamousGeneral,1,OpenFamousCallback);
		}
		else if(_currentItem._itemType == ItemType.recoverUse)
		{
			// Uses one item per click. The CMD_ITEM_USE reply then redraws the tab.
			Game.getGame().SendRequestUseItem(_currentItem._itemId,1);
		}
		else
		{
			OpenItemDescription();
		}

	}

	void OpenItemDescription()
	{
		_rpgManageDelegate.OpenPage(UIPageName.ItemWay,_currentItem._baseItemInfo._uniqueId,null);
	}
		
	void OpenFamousCallback(int n)
	{
		RefreshTag(_curTag);
	}
	
	/// <summary>
	/// Equipment is sold whole by its long _id and n is ignored. Other items sell n units by item
	/// id.
	/// </summary>
	void SellCallback(int n)
	{
		if(_currentItem._itemType == ItemType.equip)
		{
			CEquipInfo equip = (CEquipInfo)_currentItem;
			SendRequestSellEquip(equip._id);
		}
		else
		{
			SendRequestSellItem(_currentItem._itemId,n);
		}
	}
		
	/// <summary>
	/// A count below 1 sends nothing.
	/// </summary>
	void OpenBoxCallback(int n)
	{
		if(n < 1)
		{
			return;
		}
		
		SendRequestOpenBox(_currentItem._itemId,n);
	}
		
	void CloseReconverCallback(int n)
	{
		RefreshTag(_curTag);
	}

	/// <summary>
	/// Each request is serialised with protobuf into a MemoryStream, which is rewound to position 0
	/// so Send reads the message from its start.
	/// </summary>
	public void SendRequestSellItem(int itemId,int num)
	{
		ItemSellRequest r = new ItemSellRequest();
		r.itemDataId = itemId;
		r.num = num;
		
		Stream destination = new MemoryStream();
		Serializer.Serialize(destination,r);
		destination.Seek(0,SeekOrigin.Begin);
		
		Game.getGame().Send(4008,destination,true);
	}
	
	public void SendRequestSellEquip(long equipId)
	{
		
		EquipSellRequest request = new EquipSellRequest();
		request.equipId = equipId;
		
		Stream destination = new MemoryStream();
		Serializer.Serialize(destination,request);
		destination.Seek(0,SeekOrigin.Begin);
		
		Game.getGame().Send(4007,destination,true);
		
	}
	
	public void SendRequestOpenBox(int itemId,int count)
	{
		OpenBoxRequest r = new OpenBoxRequest();
		r.itemDataId = itemId;
		r.count = count;
		
		Stream destination = new MemoryStream();
		Serializer.Serialize(destination,r);
		destination.Seek(0,SeekOrigin.Begin);
		
		
		Game.getGame().Send(4010,destination,true);
		
	}
	
	/// <summary>
	/// Replies are received only while the window is enabled; OnDisable removes the same delegate.
	/// </summary>
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	public  void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	/// <summary>
	/// In each reply, a messageResponse.state of 0 marks success. Other states show
	/// messageResponse.msg in a dialog, except CMD_ITEM_USE, which does nothing on failure.
	/// </summary>
	public void OnReceiveEvent(int cmd,byte[] data)
	{
		switch(cmd)
		{
		case (int)CMD.CMD_COMPOSE_EQUIP:
			
			EquipComposeResponse r0 = Serializer.Deserialize<EquipComposeResponse>(Game.BytesToStream(data));
			Game.DebugPort((CMD)cmd,r0);
			if(r0.messageResponse.state == 0)
			{
				PlayerInfo p0 = Game.getGame()._playerInfo;
				CEquipInfo c0 = Game.getGame().ConvertEquipInfoToCEquipInfo(r0.equipInfo);
				p0.AddPlayerEquip(c0);
				// Redraws the Chip tab whatever tab is currently selected.
				RefreshTag(ItemTag.Chip);
								
				Game.getGame().SendRequestPlayerMoney(true);
			}
			else
			{
				WSMessageDlg.DoModal(r0.messageResponse.msg,true);
			}
			
			break;
		case (int)CMD.CMD_SELL_ITEM:
			
			ItemSellResponse r1 = Serializer.Deserialize<ItemSellResponse>(Game.BytesToStream(data));
			Game.DebugPort((CMD)cmd,r1);
			
			if(r1.messageResponse.state == 0)
			{
				PlayerInfo p1 = Game.getGame()._playerInfo;
				// Removes the sold count locally before the redraw, then asks the server for the
				// updated money total.
				p1.RemovePlayerItem(r1.itemDataId,r1.num,false);
				RefreshTag(_curTag);
				Game.getGame().SendRequestPlayerMoney(true);
				WSMessageDlg.DoModal(Language.Get("出售成功"),true);
			}
			else
			{
				WSMessageDlg.DoModal(r1.messageResponse.msg,true);
			}
			break;
		case (int)CMD.CMD_ITEM_USE:
			RecoverItemUseResponse r3 = Serializer.Deserialize<RecoverItemUseResponse>(Game.BytesToStream(data));
			if(r3.messageResponse.state == 0)
			{
				RefreshTag(_curTag);
			}
			break;
		case (int)CMD.CMD_SELL_EQUIP:
			
			EquipSellResponse r2 = Serializer.Deserialize<EquipSellResponse>(Game.BytesToStream(data));
			Game.DebugPort((CMD)cmd,r2);
			
			if(r2.messageResponse.state == 0)
			{
				WSMessageDlg.DoModal(Language.Get("出售成功"),true);
				
				PlayerInfo p2 = Game.getGame()._playerInfo;
				// The sold equipment is found by the id in the reply and removed, and then the
				// Equip tab is redrawn.
				CEquipInfo  c1 = p2.GetPlayerEquip(r2.equipId);
				p2.RemovePlayerEquip(c1);
				RefreshTag(ItemTag.Equip);
				
				Game.getGame().SendRequestPlayerMoney(true);
			}
			else
			{
				WSMessageDlg.DoModal(r2.messageResponse.msg,true);
			}
			
			
			break;
		case (int)CMD.CMD_OPEN_BOX:
			
			OpenBoxResponse r = Serializer.Deserialize<OpenBoxResponse>(Game.BytesToStream(data));
			Game.DebugPort((CMD)cmd,r);
			
			if(r.messageResponse.state == 0)
			{
				PlayerInfo p = Game.getGame()._playerInfo;

				// The opened boxes are removed and each drop is added to the player before the
				// trophy panel shows the drops and the Box tab is redrawn.
				p.RemovePlayerItem(r.itemDataId,r.count,false);

				foreach(DropResult drop in r.dropResult)
				{
					p.UpdateItemsByDropresult(drop,true);
				}
				
				GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UITrophyPanel",
				                                                  ".prefab",
				                                                  typeof(GameObject),false);
				
				GameObject motherPanel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,go);
				UITrophyScript script = motherPanel.GetComponent<UITrophyScript>();
				script.init(r.dropResult,true,StageType.noneStage);
				RefreshTag(ItemTag.Box);
			}
			else
			{
				WSMessageDlg.DoModal(r.messageResponse.msg,true);
			}
			
			break;
			default:
				break;
		}
	}
}
