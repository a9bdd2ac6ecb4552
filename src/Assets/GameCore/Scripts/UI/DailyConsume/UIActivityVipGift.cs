/*
 * Shows the VIP-limited gift packs as a scrollable, centered list of cells and handles buying
 * them. Init asks the server for the data. The ACTIVITY_VIP_GIFT_INIT reply starts InitUI, which
 * builds the table through ConfigCellAtTable, centers the cell for the nearest VIP level and
 * starts the countdown. Centering a cell makes it _curCell, and UpdateUI, the arrow buttons and
 * ClickBuy all read it, so they need a cell to have been centered first. Purchases go out through
 * SendActivityVipGiftBuy with item id -1 for normal packs or the chosen item for choose-one packs,
 * and the buy reply updates the local counts and diamonds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UIActivityVipGift : UIBase, OWTableViewDelegate
{
	public OWTableView _table;
	public UICenterOnChild _tableCenter;

	public GameObject _btnLeft;
	public GameObject _btnRight;

	public UILabel _labelTip;
	public UILabel _labelVipTitle;
	public UILabel _labelVip;
	public UILabel _labelTime;
	public GameObject _btnBuy;
	public UILabel _labelBuy;
 

	/// <summary>
	/// Set only by OnChildCenter, so it stays null until the first cell is centered.
	/// </summary>
	private UIActivityVipGiftCell _curCell;
	/// <summary>
	/// Seconds left on the countdown; each UpdateTime tick lowers it by one.
	/// </summary>
	private int _leftSeconds;
	/// <summary>
	/// Holds the pack's VIP level while the award picker is open, because the picker's callback
	/// returns only the chosen item id.
	/// </summary>
	private int _curBuyVip;

	private RPGManage _rpgManage;

	/// <summary>
	/// The arrows stay hidden until a cell is centered. The rest of the setup waits for the
	/// ACTIVITY_VIP_GIFT_INIT reply, which OnReceiveEvent gets only while the object is enabled.
	/// </summary>
	public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpgManage)
	{
		InitBase(tag, closeDelegate);

		_table.Init(this);
		_btnLeft.SetActive(false);
		_btnRight.SetActive(false);

		_rpgManage = rpgManage;

		Game.getGame().SendActivityVipGiftInit();
	}

	/// <summary>
	/// Waits one frame after rebuilding the table before AutoSelect searches its cells, and waits
	/// one more frame before reading the remaining time.
	/// </summary>
	IEnumerator InitUI()
	{
		_table.UpdateTable();
		yield return null;

		AutoSelect();

		yield return null;

		TimeSpan t = Game.getGame()._playerInfo._activityInfo._vipGiftInfo.GetLeftTime();

		string time = string.Empty;
		// With a day or more left, the label is written once in days, hours and minutes and does
		// not tick. With less than a day left, a countdown that updates every second starts
		// instead.
		if (t.Days > 0)
		{
			time = Language.Get("{0}天{1}小时{2}分钟", t.Days.ToString(), t.Hours.ToString(), t.Minutes.ToString());   
			UpdateCurTime(time);
		}
		else
		{
			_leftSeconds = (int)t.TotalSeconds;
			UpdateTime();
			// The method is invoked by name, so renaming UpdateTime breaks the timer; OnDisable
			// cancels it by the same name.
			InvokeRepeating("UpdateTime", 1, 1);
		}
	}

	/// <summary>
	/// Refreshes the title, the VIP requirement and the buy button from the centered cell's info.
	/// The button is greyed once buyNum reaches num, for example 1 of 1 bought. A new random tip is
	/// drawn on every call.
	/// </summary>
	void UpdateUI()
	{
		VipLimitActivityAwardInfo info = _curCell._info;

		_labelVipTitle.text = Language.Get("{0}专属大礼包", "VIP" + info.vl);
		_labelVip.text = Language.Get("限{0}以上玩家购买", "[FF0000]VIP" + info.vl + "[-]");

		if(info.buyNum >= info.num)
		{
			_labelBuy.text = Language.Get("已购买");
			NGUITools.SetGrey(_btnBuy, true);
		}
		else
		{
			_labelBuy.text = Language.Get("购买");
			NGUITools.SetGrey(_btnBuy, false);
		}

		WSActivityTipInfo tipInfo = Game.getGame()._wsActivityTipContainer.GetRandomTip();
		if(tipInfo != null)
		{
			_labelTip.text = tipInfo._tip;
		}
	}

	/// <summary>
	/// Formats the time as hours:minutes:seconds with two digits each (3725 gives 01:02:05) and
	/// then counts down one second. This path runs only when less than a day is left.
	/// </summary>
	void UpdateTime()
	{
		string time = string.Format("{0:00}", _leftSeconds / 3600) + ":" +
                String.Format("{0:00}", (_leftSeconds % 3600) / 60) + ":" +
                String.Format("{0:00}", _leftSeconds % 60);
		
		UpdateCurTime(time);
		_leftSeconds--;
	}

	void UpdateCurTime(string time)
	{
		_labelTime.text = time;
	}

	/// <summary>
	/// Centers the first cell whose VIP level equals GetNearestVip. If no cell matches, nothing is
	/// centered and _curCell keeps its old value.
	/// </summary>
	void AutoSelect()
	{
		PGActivityVipGiftInfo vipInfo = Game.getGame()._playerInfo._activityInfo._vipGiftInfo;
		int nearestVip = vipInfo.GetNearestVip();

		foreach (OWTableViewCell cell in _table._cellList)
		{
			UIActivityVipGiftCell vipCell = cell.gameObject.GetComponent<UIActivityVipGiftCell>();
			if (vipCell != null && vipCell.CheckVip(nearestVip))
			{
				_tableCenter.CenterOn(cell.gameObject.transform);
				break;
			}
		}
	}

	#region 列表控制
	/// <summary>
	/// The table calls this for each index. It returns null for an index past the gift list;
	/// otherwise it instantiates a cell prefab under the table and binds it to the gift at that
	/// index.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable( OWTableView table, int index) 
	{
		PGActivityManage vipInfo = Game.getGame()._playerInfo._activityInfo;
		if(index < vipInfo._vipGiftInfo._cellList.Count)
		{
			GameObject bundle = (GameObject)(PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Vip_Gift_Cell", ".prefab", typeof(GameObject)));
			GameObject child = UIRootManage.AddChild(table._uiTable.gameObject, bundle);
			UIActivityVipGiftCell cell = child.GetComponent<UIActivityVipGiftCell>();
			cell.Init(vipInfo._vipGiftInfo._cellList[index]);
			return cell;
		}

		return null;
	}
	#endregion

	//当选取的Cell变动时彻底处理列表，按钮的显示
	public void OnChildCenter(GameObject obj)
	{
		UIActivityVipGiftCell cell = obj.GetComponent<UIActivityVipGiftCell>();
		if (cell != null)
		{
			PGActivityVipGiftInfo vip = Game.getGame()._playerInfo._activityInfo._vipGiftInfo;

			_curCell = cell;
			UpdateUI();

			// Cell Index is treated as 1-based here. The left arrow shows from the second cell on
			// and the right arrow hides on the last; with 3 gifts, Index 3 shows only the left
			// arrow.
			if (_curCell.Index > 1)
			{
				_btnLeft.SetActive(true);
			}
			else
			{
				_btnLeft.SetActive(false);
			}

			if (_curCell.Index < vip._cellList.Count)
			{
				_btnRight.SetActive(true);
			}
			else
			{
				_btnRight.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The checks run in order: VIP level, then remaining purchases, then diamonds. Only then does
	/// the pack type choose between a confirm dialog and the award picker. Nothing happens when the
	/// pack is sold out or FindInfo finds no match.
	/// </summary>
	public void ClickBuy()
	{
		int vipLv = _curCell._info.vl;
		
		PGActivityVipGiftInfo vip = Game.getGame()._playerInfo._activityInfo._vipGiftInfo;
		VipLimitActivityAwardInfo info = vip.FindInfo(vipLv);
		if (info != null)
		{
			//限制
			int curVIP = Game.getGame()._playerInfo._VIP;
			// If the VIP level is too low, the player is offered the VIP page through
			// ClickBuyCharge instead of a purchase.
			if (info.vl > curVIP)
			{
				//VIP等级不足
				WSMessageBox.DoModal(new WSMessageBoxDelegate(ClickBuyCharge), 0, Language.Get("提示"), Language.Get("VIP等级不足,是否前往充值提升VIP等级？"), Language.Get("确定"), null, true);
				return;
			}

			if (info.buyNum < info.num)
			{
				// The purchase stops here when _rpgManage is missing or CheckPlayerDiamond fails
				// for the price.
				if(_rpgManage == null || !_rpgManage.CheckPlayerDiamond(info.price))
				{
					return;
				}
				if (info._awardType == ActivityAwardType.AwardNormal)
				{
					// vipLv is passed as the dialog's user data and comes back as ClickBuyOk's vip
					// argument.
					WSMessageBox.DoModal(new WSMessageBoxDelegate(ClickBuyOk), vipLv, Language.Get("提示"), Language.Get("是否花费{0}钻石购买礼包?", info.price.ToString()), Language.Get("确定"), null, true);
				}
				else if (info._awardType == ActivityAwardType.ChooseOne)
				{
					//打开奖励选择
					_curBuyVip = vipLv;

					GameObject bundle = (GameObject)(PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Award_Select_Panel", ".prefab", typeof(GameObject)));
					GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, bundle);
					UIAwardSelect select = child.GetComponent<UIAwardSelect>();
					if(select != null)
					{
						// OnBuyChooseOne fires only after the picker is confirmed with an item id
						// above 0.
						select.InitWithItems(info.itemInfos, OnBuyChooseOne);
					}
				}
			}
		}
	}

	void ClickBuyOk(int vip, int btnIndex)
	{
		// An item id of -1 marks a purchase with no chosen item.
		Game.getGame().SendActivityVipGiftBuy(vip, -1);
	}

	/// <summary>
	/// Opens the VIP page whichever dialog button was pressed.
	/// </summary>
	void ClickBuyCharge(int userData, int btnIndex)
	{
		if (_rpgManage != null)
		{
			_rpgManage.OpenPage(UIPageName.VIPIntro, 0, null);
		}
	}

	void OnBuyChooseOne(int itemId)
	{
		Game.getGame().SendActivityVipGiftBuy(_curBuyVip, itemId);
	}

	public override void Close() 
	{
		base.Close();
		PGResouceManage.Instance.DestroyRes(this.gameObject);
	}


	/// <summary>
	/// With a 1-based Index, the current cell sits at list position Index-1, so the previous cell
	/// is at Index-2; from Index 3 this centers _cellList[1]. Targets out of range are ignored.
	/// </summary>
	public void ClickLeft()
	{
		int targetIndex = _curCell.Index;
		//注意调整
		targetIndex--;
		targetIndex--;
		if (targetIndex >= 0 && targetIndex < _table._cellList.Count)
		{
			_tableCenter.CenterOn(_table._cellList[targetIndex].gameObject.transform, true);
		}
	}

	/// <summary>
	/// Index+1-1 is the next cell's list position; from Index 3 this centers _cellList[3].
	/// </summary>
	public void ClickRight()
	{
		int targetIndex = _curCell.Index;
		//注意调整
		targetIndex++;
		targetIndex--;
		if (targetIndex >= 0 && targetIndex < _table._cellList.Count)
		{
			_tableCenter.CenterOn(_table._cellList[targetIndex].gameObject.transform, true);
		}
	}

	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	/// <summary>
	/// Removes the receive handler and stops the countdown so neither runs while the panel is
	/// disabled.
	/// </summary>
	public new void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
		CancelInvoke("UpdateTime");
	}

	public void OnReceiveEvent(int cmd, byte[] data)
	{
		CMD realCmd = (CMD)cmd;
		switch (realCmd)
		{
		case CMD.ACTIVITY_VIP_GIFT_INIT:
			{
				ShowVipLimitActivityResponse response = Serializer.Deserialize<ShowVipLimitActivityResponse>(Game.BytesToStream(data));
				// A nonzero state shows the server's message and closes the panel.
				if (response.messageResponse.state == 0)
				{
					StartCoroutine(InitUI());
				}
				else
				{
					WSMessageDlg.DoModal(response.messageResponse.msg, true);
					Close();
				}
			}
			break;
		case CMD.ACTIVITY_VIP_GIFT_BUY:
			{
				BuyVipLimitActivityResponse response = Serializer.Deserialize<BuyVipLimitActivityResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.ACTIVITY_VIP_GIFT_BUY, response);

				PGActivityVipGiftInfo vip = Game.getGame()._playerInfo._activityInfo._vipGiftInfo;
				if (response.messageResponse.state == 0)
				{
					// The purchase is applied locally: one more buy is counted and the price is
					// taken from diamonds before the drops are added and shown.
					VipLimitActivityAwardInfo info = vip.FindInfo(response.vl);
					info.buyNum++;
					Game.getGame()._playerInfo._diamond -= info.price;
					Game.getGame()._playerInfo.UpdateItemsByDropresult(response.dropResult, true);

					Game.getGame().ShowAwardUI(Language.Get("VIP限时礼包"), response.dropResult);
					// Re-reads the centered cell so the buy button shows the new count.
					UpdateUI();
				}
				else
				{
					WSMessageDlg.DoModal(response.messageResponse.msg, true);
				}
			}
			break;
		}
	}
}
