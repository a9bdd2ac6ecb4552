/*
 * Runs a tabbed shop screen. init builds one StoreTag per store type reachable from the requested
 * one and binds each to a tag button. It then clicks the matching tag, which requests that store's
 * product list and switches the currency bar. While the panel is enabled, OnReceiveEvent handles
 * the check, refresh and buy replies: it replaces or updates _infoList, redraws the OWTableView
 * and updates the refresh counters. A once-per-second UpdateTime countdown requests the list again
 * when it reaches zero. Buying runs cell click, confirm dialog, a currency check in Spend, then a
 * buy request whose reply marks the product sold out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ixteTro;
using ProtoBuf;

public class UIStorePanel : UIBase, OWTableViewDelegate
{
	public GameObject _btnRefresh;
	public GameObject _btnTagVip;

	#region StoreTag
	/// <summary>
	/// Pairs one store type with the tag button that init assigns to it. ClickStoreTag finds the
	/// tag by comparing buttons, so a tag left without a button keeps _btn null and can never be
	/// selected.
	/// </summary>
	private class StoreTag
	{
		public GameObject _btn;

		public readonly StoreType _st;

		public StoreTag(StoreType st)
		{
			_st = st;
		}
	}
	#endregion
	
	/// <summary>
	/// Store whose products fill _infoList. Only ClickStoreTag sets it, and the refresh, buy and
	/// countdown code read it, so they run only after a tag has been clicked.
	/// </summary>
	private StoreTag _curStore;

	/// <summary>
	/// Entries line up by index with _storeList; init hides buttons beyond the store count.
	/// </summary>
	public List<GameObject> _tagButtons = new List<GameObject>();
	private List<StoreTag> _storeList = new List<StoreTag>();

	public UILabel _countdown1;

	public UILabel _countdown2;

	/// <summary>
	/// Refreshes the server reports as used. Refresh compares it with the VIP allowance, and the
	/// next paid refresh is priced as number count + 1.
	/// </summary>
	private int _currentRefreshCount;

	public UILabel _labelRefreshCount;

	public UILabel _labelRefreshItem;

	public OWTableView _tableView;

	private RPGManage _rpgDelegate;

	/// <summary>
	/// Whether the money bar was visible when a store was last switched to; Close either restores
	/// the bar or hides it based on this.
	/// </summary>
	private bool _isPlayerMoneyShow = false;

	//距下次刷新的秒数
	private long _nextRfreshTime = long.MaxValue;

	/// <summary>
	/// Products of the current store, sorted by realLoc. The table row index equals the list index,
	/// and CellDidClick and ConfirmTheTransaction index the list with it.
	/// </summary>
	private List<ProductInfo> _infoList = new List<ProductInfo>();

	public UIStorePanelForSkyladder _skyladderStore;

	/// <summary>
	/// Tag button currently highlighted; clicking it again is ignored, so the store is not
	/// requested twice.
	/// </summary>
	private GameObject _lastSender;

	private void Start()
	{
		// The coroutine waits a frame, then may open the sell-all popup.
		StartCoroutine(CheckPlayerItem());
	}
	
	/// <summary>
	/// Restores the money bar to gold, diamond and stamina if it was showing before the store
	/// changed it, otherwise hides it, then destroys the panel.
	/// </summary>
	public void Close()
	{
		if (_isPlayerMoneyShow)
		{
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.JINBI_DIAMOND_TILI);
		}
		else
		{
			_rpgDelegate._playerDataScript.Disappear();
		}

		#region base close
		base.Close();
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0.0f);
		#endregion
	}

	/// <summary>
	/// Must run before use. The table and button handlers are set up before the tag loop because
	/// that loop clicks the initial tab, which sends the first check request.
	/// </summary>
	public void init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpg, StoreType st)
	{
		base.InitBase(tag, closeDelegate);

		_rpgDelegate = rpg;

		_tableView.Init(this);

		_skyladderStore.init(st);

		#region Tag按钮初始化
		WSUITools.GetOrAddUIButtonMessage(_btnRefresh, this.gameObject, "Refresh");
		WSUITools.GetOrAddUIButtonMessage(_btnTagVip, this.gameObject, "OpenVIPStore");
		foreach(var go in _tagButtons)
		{
			WSUITools.GetOrAddUIButtonMessage(go, this.gameObject, "ClickStoreTag");
		}
		NGUITools.SetActive(_btnTagVip, false);
		#endregion

		#region 初始化所有店铺
		_storeList.Clear();
		// The diamond, wraith and Black stores share one panel with up to three tabs. Black is
		// added only while the player has the black merchant, so opening with Black otherwise
		// matches no tab and requests no store.
		if (st == StoreType.diamond || st == StoreType.wraithStore || st == StoreType.Black)
		{
			// The VIP button appears only for this store group, and stays hidden while
			// _isAppleCheck is set.
			NGUITools.SetActive(_btnTagVip, !LCClientConfig.Instance._clientConfig._isAppleCheck);

			StoreTag cell = new StoreTag(StoreType.diamond);
			_storeList.Add(cell);

			cell = new StoreTag(StoreType.wraithStore);
			_storeList.Add(cell);

			PlayerInfo pi = Game.getGame()._playerInfo;
			if (pi._blackBusinessman)
			{
				cell = new StoreTag(StoreType.Black);
				_storeList.Add(cell);
			}
		}
		else if (st == StoreType.ladderStore)
		{
			// Opening the ladder store also offers the experience store as a second tab. Opening
			// SkyLadderExpStore directly falls to the single-tab branch below.
			StoreTag cell = new StoreTag(StoreType.ladderStore);
			_storeList.Add(cell);

			cell = new StoreTag(StoreType.SkyLadderExpStore);
			_storeList.Add(cell);
		}
		else
		{
			// Any other store gets a single tab.
			StoreTag cell = new StoreTag(st);
			_storeList.Add(cell);
		}
		#endregion

		#region 设置按钮名字
		// Example: with two stores and four buttons, buttons 0 and 1 are shown and bound, and
		// buttons 2 and 3 are hidden.
		for (int i = 0; i < _tagButtons.Count; i++)
		{
			GameObject go = _tagButtons[i];
			if (i < _storeList.Count)
			{
				NGUITools.SetActive(go, true);
				StoreTag storeTag = _storeList[i];
				storeTag._btn = go;


				UILabel label = go.GetComponentInChildren<UILabel>();
				if (label != null)
				{
					WSStoreInfoContainer wsic = Game.getGame()._wsStoreInfoContainer;
					// The tab caption is the name from the store prototype.
					WSStoreInfo wsi = wsic.GetPrototypeWithStoreType(storeTag._st);
					label.text = wsi._name;
				}

				if(storeTag._st == st)
				{//有可能显示的不是主要的, 所以用点击来决定显示对应的
					// Going through the click handler sets the highlight, _curStore and the first
					// request together.
					ClickStoreTag(go);
				}
			}
			else
			{
				NGUITools.SetActive(go, false);
			}
		}
		#endregion
	}
	

	/// <summary>
	/// Called by the tag buttons' UIButtonMessage with the button as sender, and once from init. It
	/// moves the UIButtonSelect highlight from the previous button to this one, then finds the
	/// StoreTag that owns the button. A button with no StoreTag changes only the highlight.
	/// </summary>
	private void ClickStoreTag(GameObject sender)
	{
		if (_lastSender == sender)
		{//选中自己, 不刷新
			return;
		}

		UIButtonSelect uibs = null;

		if (_lastSender != null)
		{
			uibs = _lastSender.GetComponent<UIButtonSelect>();
			if (uibs != null)
			{
				uibs.Select = false;
			}
		}

		uibs = sender.GetComponent<UIButtonSelect>();
		if (uibs != null)
		{
			uibs.Select = true;
		}

		_lastSender = sender;
		#region 显示对应的Tag
		for (int i = 0; i < _storeList.Count; ++i)
		{
			StoreTag st = _storeList[i];
			if (st._btn == sender)
			{
				_curStore = st;
				SwithStore(st._st);
				break;
			}
		}
		#endregion
	}

	private void SwithStore(StoreType st)
	{
		// The request is only sent here; the product list arrives later through OnReceiveEvent.
		SendRequestStoreCheck(st);
		
		//记录之前的金钱条的状态
		_isPlayerMoneyShow = _rpgDelegate._playerDataScript._show;
		SetPlayerMoneyDisplayer(st);
	}
	
	private void OpenVIPStore()
	{
		if (_rpgDelegate != null)
		{
			_rpgDelegate.OpenPage(UIPageName.VIPIntro, 1);
		}
	}

	/// <summary>
	/// Remaining refreshes are the VIP allowance minus those used; for example, an allowance of 5
	/// with 2 used shows 3. The refresh item count shows 0 when the player holds none.
	/// </summary>
	private void UpdateStoreInfo()
	{
		PlayerInfo pi = Game.getGame()._playerInfo;
		WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo currentVipInfo = vipInfoContainer.GetPrototype(pi._VIP);
		int rCount = currentVipInfo._refreshStoreCount - _currentRefreshCount;
		_labelRefreshCount.text = rCount.ToString();

		CItem ci = pi.GetCItemInfoByItemId(Game.getGame()._config.refreshItemId);
		if (ci == null)
		{
			_labelRefreshItem.text = "0";
		}
		else
		{
			_labelRefreshItem.text = ci._count.ToString();
		}
	}

	/// <summary>
	/// A store type without a case leaves the money bar as it is.
	/// </summary>
	private void SetPlayerMoneyDisplayer(StoreType st)
	{
		switch(st)
		{
		case StoreType.diamond:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.JINBI_DIAMOND);
			break;
			
		case StoreType.Black:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.JINBI_DIAMOND);
			break;

		case StoreType.wraithStore:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.WRAITH_STONE);
			break;
			
		case StoreType.honor:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.HONOR);
			break;
			
		case StoreType.ladderStore:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.SKY_LADDER);
			break;

		case StoreType.SkyLadderExpStore:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.SKY_LADDER);
			break;

		case StoreType.armyProvisions:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.ArmyProvisions);
			break;

		case StoreType.armyContribute:
			_rpgDelegate._playerDataScript.Appear(UserMoneyType.Contribute);
			break;
		}
	}

	/// <summary>
	/// There are three outcomes. At the VIP allowance, a dialog either says the day is used up (at
	/// the top VIP level) or offers the VIP page (userData 100). With allowance left but no refresh
	/// item, a dialog quotes the diamond price (userData 200). Otherwise the refresh request is
	/// sent.
	/// </summary>
	private void Refresh()
	{
		PlayerInfo pi = Game.getGame()._playerInfo;
		WSVIPInfoContainer vipInfoContainer = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo currentVipInfo = vipInfoContainer.GetPrototype(pi._VIP);

		if (_currentRefreshCount >= currentVipInfo._refreshStoreCount)
		{
			// The last prototype in the list is treated as the top VIP level.
			WSVIPInfo last = vipInfoContainer._prototypeList[vipInfoContainer._prototypeList.Count - 1];
			if (pi._VIP >= last._level)
			{
				WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), Language.Get("关闭"), null, false);
			}
			else
			{
				string text = Language.Get("今日您已经重置{0}次了，购买更多次数需要更高的VIP等级", _currentRefreshCount.ToString());
				WSMessageBox.DoModal(MessageBoxCallback, 100, Language.Get("提示"), text, Language.Get("查看特权"), Language.Get("关闭"), false);
			}
		}
		else
		{
			CItem ci_shuaxinling = Game.getGame()._playerInfo.GetCItemInfoByItemId(Game.getGame()._config.refreshItemId);
			if (ci_shuaxinling == null || ci_shuaxinling._count < 1)
			{//没有刷新令了
				int cost = Game.getGame()._wsVipInfoContainer.GetCostByCountWithFunc(_currentRefreshCount + 1, WSVIPInfo.Func.Store);
				string text = Language.Get("您已经没有刷新令了，刷新需要花费{0}钻石", cost);
				WSMessageBox.DoModal(MessageBoxCallback, 200, Language.Get("提示"), text, Language.Get("确定"), Language.Get("关闭"), false);
			}
			else
			{//可以刷新新
				SendRequestStoreRefresh(_curStore._st);
			}
		}
	}
	
	/// <summary>
	/// userData identifies which Refresh dialog closed, and only button index 1 acts. For 200, the
	/// price is computed again and the request is sent only if CheckPlayerDiamond passes.
	/// </summary>
	void MessageBoxCallback(int userData, int btnIndex)
	{
		if (userData == 100 && btnIndex == 1)
		{
			_rpgDelegate.OpenPage(UIPageName.VIPIntro, -1);
		}

		if (userData == 200 && btnIndex == 1)
		{//没有刷新令了
			int cost = Game.getGame()._wsVipInfoContainer.GetCostByCountWithFunc(_currentRefreshCount + 1, WSVIPInfo.Func.Store);
			if (!_rpgDelegate.CheckPlayerDiamond(cost))
			{
				return;
			}
			SendRequestStoreRefresh(_curStore._st);
		}
	}

	#region OWTableViewDelegate
	/// <summary>
	/// OWTableView calls this once per row. For an index inside _infoList it returns a new
	/// UIStoreCell, and past the end it returns null. The cell reports clicks to CellDidClick with
	/// its row index.
	/// </summary>
	public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
	{
		if (index < _infoList.Count)
		{
			GameObject rule = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIStoreCell", ".prefab", typeof(GameObject));
			GameObject go = UIRootManage.AddChild(table._uiTable.gameObject, rule);
			UIStoreCell _cell = go.GetComponent<UIStoreCell>();
			_cell.init(_infoList[index], index, CellDidClick);

			return _cell;
		}
		
		return null;
	}

	/// <summary>
	/// The black merchant is checked again first, and the whole panel closes if he has gone. A
	/// sold-out row does nothing; any other row opens a confirm dialog on the center anchor, which
	/// passes the same index back to ConfirmTheTransaction.
	/// </summary>
	private void CellDidClick(int n)
	{
		if (_curStore._st == StoreType.Black)
		{
			PlayerInfo pi = Game.getGame()._playerInfo;
			if (!pi._blackBusinessman)
			{
				WSMessageDlg.DoModal(Language.Get("黑市商人已经离开了"));
				Close();
				return;
			}
		}

		ProductInfo pInfo = _infoList[n];
		if (pInfo.soldOut)
		{//卖完了
			return;
		}

		GameObject confirm = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIStoreConfirm", ".prefab", typeof(GameObject));
		GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, confirm);

		UIStoreConfirm _confirm = go.GetComponent<UIStoreConfirm>();
		_confirm.init(_infoList[n], n, ConfirmTheTransaction);
	}

	private void ConfirmTheTransaction(int n)
	{
		// Nothing is deducted here; the money display is refreshed after the server's buy reply.
		// Items from the experience store also need enough sky-ladder experience.
		ProductInfo pInfo = _infoList[n];

		if (_curStore._st == StoreType.SkyLadderExpStore)
		{
			PlayerInfo pi = Game.getGame()._playerInfo;
			if (pi._skyladderExperience < pInfo.experienceValue)
			{
				string text = Language.Get("历练值不足!");
				WSMessageDlg.DoModal(text);
				return;
			}
		}

		if (!Spend(pInfo.mType, pInfo.discountPrice))
		{
			return;
		}

		SendRequestStoreBuyItem(pInfo.id, _curStore._st);
	}

	/// <summary>
	/// 检查玩家的资源是否够, 并返回bool, 如果不够会弹框提示
	/// </summary>
	bool Spend(MoneyType mt, int count)
	{
		PlayerInfo pi = Game.getGame()._playerInfo;

		// Each branch sets the currency name for the message and clears sucess when the balance is
		// below count; a type not listed passes.
		bool sucess = true;
		string type = string.Empty;
		if (mt == MoneyType.Money)
		{
			// Gold (MoneyType.Money) is checked against _cardSoul.
			if (pi._cardSoul < count)
			{
				sucess = false;
			}

			type = Language.Get("金币");
		}
		else if (mt == MoneyType.Diamond)
		{
			type = Language.Get("钻石");

			// Diamonds return at once, so the shortage message below is skipped for them.
			if (!Game.getGame()._rpgDelegate.CheckPlayerDiamond(count))
			{
				return false;
			}
		}
		else if (mt == MoneyType.Honor)
		{
			if (pi._honor < count)
			{
				sucess = false;
			}

			type = Language.Get("荣誉积分");
		}
		else if (mt == MoneyType.ArmyProvisions)
		{
			if (pi._armyProvisions < count)
			{
				sucess = false;
			}

			type = Language.Get("军饷");
		}
		//贡献值
		else if (mt == MoneyType.Contribute)
		{
			type = Language.Get("贡献值");
		}
		else if (mt == MoneyType.wraithStone)
		{
			if (pi._wraithStone < count)
			{
				sucess = false;
			}

			type = Language.Get("魂石");
		}
		else if (mt == MoneyType.ladderStone)
		{
			if (pi._ladderStone < count)
			{
				sucess = false;
			}

			type = Language.Get("天梯石");
		}

		if (!sucess)
		{
			if (mt == MoneyType.Money)
			{//金币的话特殊处理一下, 应为可以充值获得!
				_rpgDelegate.HandleMoneyShortage();
			}
			else
			{//其他的不足就直接提示吧
				string text = Language.Get("{0}不足!", type);
				WSMessageDlg.DoModal(text);
			}
		}

		return sucess;
	}

	#endregion

	#region 网络处理 发送协议
	/// <summary>
	/// Each send serializes the protobuf request into a MemoryStream and rewinds it to 0, so Send
	/// reads the whole message rather than starting at its end.
	/// </summary>
	public void SendRequestStoreCheck(StoreType st)
	{
		CheckProductListRequest cplr = new CheckProductListRequest();
		cplr.st = st;

		Stream stream = new MemoryStream();
		Serializer.Serialize(stream, cplr);
		stream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.STORE_CHECK, stream, true);
	}


	public void SendRequestStoreRefresh(StoreType st)
	{
		StoreProductListRequest splr = new StoreProductListRequest();
		splr.st = st;

		Stream stream = new MemoryStream();
		Serializer.Serialize(stream, splr);
		stream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.STORE_REFRESH, stream, true);
	}

	public void SendRequestStoreBuyItem(string productId, StoreType st)
	{
		StoreBuyRequest sbr = new StoreBuyRequest();
		sbr.id = productId;
		sbr.st = st;

		Stream stream = new MemoryStream();
		Serializer.Serialize(stream, sbr);
		stream.Seek(0, SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.STORE_BUY, stream, true);
	}
	#endregion

	#region 消息处理
	void OnEnable()
	{
		// Registered only while enabled, so a disabled or destroyed panel receives no store
		// replies.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	/// <summary>
	/// A reply with a non-zero state is ignored, except for refresh, which shows the server's
	/// message.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch ((CMD)cmd)
		{
		case CMD.STORE_CHECK:
			{
				CheckProductListResponse response = ProtoBuf.Serializer.Deserialize<CheckProductListResponse>(Game.BytesToStream(data));
				Game.DebugPort((CMD)cmd, response);
				if (response.messageResponse.state == 0)
				{
					// The server value is divided by 1000 into the seconds that UpdateTime counts
					// down; the response field is overwritten with the same value.
					_nextRfreshTime = response.nextRefreshTime = response.nextRefreshTime / 1000;
					_currentRefreshCount = response.refreshCount;

					// Cancelling first stops repeated check replies from stacking several timers,
					// each of which would decrement the countdown.
					CancelInvoke("UpdateTime");
					InvokeRepeating("UpdateTime", 0.1f, 1f);

					_infoList.Clear();
					// GetRange(0, Count) copies every product into the panel's own list.
					_infoList.AddRange(response.productList.GetRange(0, response.productList.Count));
					_infoList.Sort(SortByPos);
					_tableView.UpdateTable();

					UpdateStoreInfo();
				}
			}
			break;
			
		case CMD.STORE_REFRESH:
			{
				StoreProductListResponse response = ProtoBuf.Serializer.Deserialize<StoreProductListResponse>(Game.BytesToStream(data));
				Game.DebugPort((CMD)cmd, response);
				if (response.messageResponse.state == 0)
				{
					PlayerInfo pi = Game.getGame()._playerInfo;
					// On success, one refresh item is removed from the local inventory.
					pi.RemovePlayerItem(Game.getGame()._config.refreshItemId, 1);

					_currentRefreshCount = response.refreshCount;

					_infoList.Clear();
					// From here on, _infoList is the response's own list object.
					_infoList = response.productList;
					_infoList.Sort(SortByPos);
					_tableView.UpdateTable();

					UpdateStoreInfo();
					Game.getGame().SendRequestPlayerMoney(true);
				}
				else
				{
					WSMessageDlg.DoModal(response.messageResponse.msg);
				}
			}
			break;
			
		case CMD.STORE_BUY:
			{
				StoreBuyResponse response = ProtoBuf.Serializer.Deserialize<StoreBuyResponse>(Game.BytesToStream(data));
				Game.DebugPort((CMD)cmd, response);
				if (response.messageResponse.state == 0)
				{
					// Matches on product id and marks only the first match.
					foreach(ProductInfo pi in _infoList)
					{
						if (pi.id == response.id)
						{
							pi.soldOut = true;
							break;
						}
					}

					// 根据掉落标识获取掉落物品 更新物品信息
					Game.getGame()._playerInfo.UpdateItemsByDropresult(response.dropResult);
					_tableView.UpdateTable();
					UpdateStoreInfo();
					Game.getGame().SendRequestPlayerMoney(true);
				}
			}
			break;
		}
	}
	#endregion

	private int SortByPos(ProductInfo a, ProductInfo b)
	{
		// Rows are ordered by ascending realLoc.
		return a.realLoc.CompareTo(b.realLoc);
	}

	/// <summary>
	/// Runs every second through InvokeRepeating. At zero it stops itself; for any store but Black
	/// it requests a new list, and the reply restarts the timer, while Black keeps showing
	/// 00:00:00. Example: 3725 seconds left becomes 3724, shown as 01:02:04.
	/// </summary>
	private void UpdateTime()
	{
		_nextRfreshTime--;
		if (_nextRfreshTime <= 0)
		{
			CancelInvoke("UpdateTime");
			_nextRfreshTime = 0;

			if (_curStore._st != StoreType.Black)
			{
				SendRequestStoreCheck(_curStore._st);
				return;
			}
		}

		// 计算小时
		long hour = _nextRfreshTime / 3600;
		long miniute = (_nextRfreshTime % 3600) / 60;
		long second = _nextRfreshTime % 60;
		string str = Language.Get("刷新倒计时:");
		// In the Black store below VIP 13, the timer is labelled as the merchant leaving instead
		// of a refresh.
		if (_curStore._st == StoreType.Black && Game.getGame()._playerInfo._VIP < 13)
		{
			str = Language.Get("离开倒计时:");
		}
		_countdown1.text = str;
		_countdown2.text = FormatTimeString(hour) + ":" + FormatTimeString(miniute) + ":" + FormatTimeString(second);
	}
	
	/// <summary>
	/// Pads to two digits: 0 gives 00, 7 gives 07 and 42 gives 42; 100 hours or more stay unpadded.
	/// </summary>
	private string FormatTimeString(long l)
	{
		if (l < 10)
		{
			if (l == 0)
			{
				return "00";
			}

			return "0" + l;
		}
		return l.ToString();
	}



	/// <summary>
	/// Waits one frame, then opens the sell popup if the player holds any item whose id is in
	/// StoreSellItemIds. The break leaves only the id loop, so the outer scan continues.
	/// </summary>
	IEnumerator CheckPlayerItem()
	{
		yield return 0;
		PlayerInfo pi = Game.getGame()._playerInfo;
		if (pi == null)
		{
			yield break;
		}

		List<CItem> items = pi.GetPlayerItemList();
		Config cf = Game.getGame()._config;
		bool has = false;
		foreach (CItem item in items)
		{
			foreach (int itemid in cf.StoreSellItemIds)
			{
				if (item._itemId == itemid)
				{
					has = true;
					break;
				}
			}
		}

		if (!has)
		{
			yield break;
		}

		GameObject rule = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIStorePopPanel", ".prefab", typeof(GameObject));
		GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, rule);
	}

}
