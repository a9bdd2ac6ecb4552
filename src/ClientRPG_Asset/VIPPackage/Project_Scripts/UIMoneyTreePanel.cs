/*
 * Runs a coin-buying panel. init builds ten hidden reward cells and fills the labels with the
 * purchase count and costs. ShakeOnce and ShakeTen check the daily limit and the diamond balance
 * before sending a buy request for one or ten purchases. While enabled, the panel receives server
 * replies: a successful buy reply raises the local purchase count, stores the returned rewards and
 * starts a chain in which AddCell and StepEnd reveal one card every half second, then requests a
 * money refresh whose reply re-runs UpdateInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UIMoneyTreePanel : UIBase
{
	public GameObject _btnClose = null;
	public UILabel	_count = null;
	public GameObject _btn1 = null;
	public GameObject _btn10 = null;
	public UILabel _label1 = null;
	public UILabel _label10 = null;
	public UILabel	_spend = null;
	public UILabel _get = null;
	
	public SPLoopAni _shakeAni = null;

	/// <summary>
	/// AddCell indexes this list by reward position, so it holds one cell for each reward of the
	/// largest batch, ten.
	/// </summary>
	List<TreeCell> _cellList = new List<TreeCell>();

	/// <summary>
	/// Position of the reward being revealed; the buy reply sets it to -1 so the first increment in
	/// AddCell lands on 0.
	/// </summary>
	int _index = 0;
	
	RPGManage _rpgDelegate = null;
	
	public TweenScale _tweenScale = null;
	/// <summary>
	/// Rewards from the last successful buy reply, consumed in order by AddCell.
	/// </summary>
	List<BuyModule> _rewards = new List<BuyModule>();

	void Start()
	{
		
	}

	public void Close( )
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	/// <summary>
	/// Plays the scale tween backwards and waits 0.3 s so it can finish before the base close runs
	/// and the panel object is released.
	/// </summary>
	IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		
		yield return new WaitForSeconds(0.3f);
		base.Close();
		
		PGResouceManage.Instance.DestroyRes(gameObject, 0f);
	}

	public void OnScaleAniFinished(Transform target)
	{
		
	}
	
	/// <summary>
	/// The buttons are wired by method name, so renaming ShakeOnce or ShakeTen silently disconnects
	/// them.
	/// </summary>
	public void init (int tag, OnDelegateWithInt close, RPGManage rpg)
	{	
		InitBase(tag, close);
		
		_rpgDelegate = rpg;

		WSUITools.GetOrAddUIButtonMessage(_btn1, gameObject, "ShakeOnce");
		WSUITools.GetOrAddUIButtonMessage(_btn10, gameObject, "ShakeTen");

		// Cells start hidden at the panel root; ResetCellList returns them to this state before
		// each buy.
		for(int i = 0; i < 10; i ++)
		{
			GameObject prefabItem = (GameObject) PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/TreeCell", ".prefab", typeof(GameObject), false);
			GameObject go = UIRootManage.AddChild(gameObject, prefabItem);
			TreeCell cell = go.GetComponent<TreeCell>();
			cell.SetDelegate(OnAniFinished);
			_cellList.Add(cell);
			
			go.SetActive(false);
		}
		
		UpdateInfo();
	}
	
	/// <summary>
	/// Coin gain is 20000 + level * 100, so level 30 shows 23000. The ten-purchase label sums the
	/// prices of purchase numbers count+1 through count+10, so with 4 used it adds the prices for
	/// purchases 5 to 14.
	/// </summary>
	void UpdateInfo()
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		WSVIPInfoContainer container = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo vip = container.GetPrototype(info._VIP);
		
		// The cost lookup takes the 1-based purchase number, so +1 prices the next purchase.
		int money = container.GetCostByCountWithFunc(info._buyCoinCount + 1, WSVIPInfo.Func.Coin);
		_count.text = info._buyCoinCount + "/" + vip._buyCoinCount;
		_spend.text = money.ToString();
		_get.text = (20000 + info._level * 100).ToString();
		_label1.text = money.ToString();
		int tempCount = 0;
		for(int i = 1; i < 11; i ++)
		{
			money = container.GetCostByCountWithFunc(info._buyCoinCount + i, WSVIPInfo.Func.Coin);
			tempCount += money;
		}
		_label10.text = tempCount.ToString();
	}

	void ResetCellList()
	{
		foreach(TreeCell cell in _cellList)
		{
			cell.gameObject.SetActive(false);
			cell.gameObject.transform.localPosition = Vector3.zero;
			cell._tweenPosition.ResetToBeginning();
			cell._tweenAlpha.ResetToBeginning();
			cell._tweenScale.ResetToBeginning();
		}
	}

	void ShakeOnce()
	{
		if(!PGPlayerData.GetBool(PGPlayerData.KEY_MONEY_TREE))
		{
			PGPlayerData.SetBool(PGPlayerData.KEY_MONEY_TREE, true);
		}
		
		PlayerInfo info = Game.getGame()._playerInfo;
		WSVIPInfoContainer container = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo vip = container.GetPrototype(info._VIP);
		
		// With 5 allowed and 5 used, 6 > 5 blocks. At or above the highest VIP level only a
		// closing message is shown; otherwise the message carries tag 456 and a second button
		// handled by MessageBoxCallback.
		if(info._buyCoinCount + 1 > vip._buyCoinCount)
		{
			// Treats the last entry of _prototypeList as the highest VIP level.
			WSVIPInfo maxVip = container._prototypeList[container._prototypeList.Count-1];
			if(info._VIP >= maxVip._level)
			{
				WSMessageBox.DoModal(null, 0, Language.Get("提示"), 
					Language.Get("今天的次数已用完，明天再来吧"), 
					Language.Get("关闭"), null, false);
			}
			else
			{	
				string tip = Language.Get("今天已经购买{0}次了，升级VIP等级可以获得更多购买次数", info._buyCoinCount.ToString());
				WSMessageBox.DoModal(MessageBoxCallback, 456, Language.Get("提示"), 
				tip, 
				Language.Get("查看特权"), Language.Get("关闭"), false);
			}
			
			return;
		}

		int cost = container.GetCostByCountWithFunc(info._buyCoinCount + 1, WSVIPInfo.Func.Coin);
		// When CheckPlayerDiamond returns false no request is sent and the cells are left as they
		// are.
		if(!_rpgDelegate.CheckPlayerDiamond(cost))
		{
			return;
		}

		ResetCellList();
		Game.getGame().SendRequestBuyCoin(1);
	}
	
	void ShakeTen()
	{	
		if(!PGPlayerData.GetBool(PGPlayerData.KEY_MONEY_TREE))
		{
			PGPlayerData.SetBool(PGPlayerData.KEY_MONEY_TREE, true);
		}
		
		PlayerInfo info = Game.getGame()._playerInfo;
		WSVIPInfoContainer container = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo vip = container.GetPrototype(info._VIP);
		
		// All ten purchases must fit, so with 5 allowed and 0 used the batch is blocked even
		// though single purchases remain.
		if(info._buyCoinCount + 10 > vip._buyCoinCount)
		{
			WSVIPInfo maxVip = container._prototypeList[container._prototypeList.Count-1];
			if(info._VIP >= maxVip._level)
			{
				WSMessageBox.DoModal(null, 0, Language.Get("提示"), 
					Language.Get("今天的次数已用完，明天再来吧"), 
					Language.Get("关闭"), null, false);
			}
			else
			{
				string tip = Language.Get("今天已经购买{0}次了，升级VIP等级可以获得更多购买次数", info._buyCoinCount.ToString());
				WSMessageBox.DoModal(MessageBoxCallback, 456, Language.Get("提示"), 
				tip, 
				Language.Get("查看特权"), Language.Get("关闭"), false);
			}
			
			return;
		}
		
		int totalCost = 0;
		for(int i = 1; i < 11; i ++)
		{
			int cost = container.GetCostByCountWithFunc(info._buyCoinCount + i, WSVIPInfo.Func.Coin);
			totalCost += cost;
		}
		if(!_rpgDelegate.CheckPlayerDiamond(totalCost))
		{
			return;
		}

		
		ResetCellList();
		// The close button stays hidden until AddCell runs out of rewards or the buy reply fails.
		NGUITools.SetActive(_btnClose, false);
		Game.getGame().SendRequestBuyCoin(10);
	}

	/// <summary>
	/// Each call advances _index, shows that reward's cell with its tweens and schedules StepEnd,
	/// which calls back here after 0.5 s. CancelInvoke first keeps a single pending StepEnd. Once
	/// _index reaches the reward count, the close button is shown and no cell is revealed.
	/// </summary>
	void AddCell()
	{
		CancelInvoke("StepEnd");
		
		_index ++;
		if(_index >= _rewards.Count)
		{
			NGUITools.SetActive(_btnClose, true);
			
			Invoke("StepEnd", 0.1f);
			return;
		}
		_shakeAni.Play(null);
		TreeCell cell = _cellList[_index];
		cell.gameObject.SetActive(true);
		BuyModule i = _rewards[_index];
		WSVIPInfoContainer container = Game.getGame()._wsVipInfoContainer;
		// The reply has already raised the purchase count, so every card shows the price of the
		// purchase after the current count.
		int cost = container.GetCostByCountWithFunc(Game.getGame()._playerInfo._buyCoinCount + 1, WSVIPInfo.Func.Coin);
		cell.UpdateInfo(_index + 1, cost, (int)i.moneyCount, i.multiple);
		cell._tweenPosition.Play(true);
		cell._tweenAlpha.Play(true);
		// The scale tween plays only for rewards with a positive multiple.
		if(i.multiple > 0)
		{
			cell._tweenScale.Play(true);
		}
		
		Invoke("StepEnd", 0.5f);
	}
	
	/// <summary>
	/// Given to each cell in init; hides a cell whose animation ended and recentres it.
	/// </summary>
	public void OnAniFinished(GameObject obj)
	{
		obj.SetActive(false);
		obj.transform.localPosition = Vector3.zero;
	}

	void StepEnd()
	{
		AddCell();
	}
	
	public void OnEnable()
	{
		// Paired with OnDisable so replies reach the panel only while it is active.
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
			case CMD.CMD_BUY_COIN:
			{
				BuyMoneyResponse response = ProtoBuf.Serializer.Deserialize<BuyMoneyResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.CMD_BUY_COIN, response, 1);
				if(response.messageResponse.state == 0)
				{
					_index = -1;
					PlayerInfo info = Game.getGame()._playerInfo;
					// The count grows by one for each returned reward.
					info._buyCoinCount += response.buyModule.Count;

	
					_rewards.Clear();
					// GetRange makes a new list, so later changes to the response list do not
					// reach _rewards.
					_rewards.AddRange(response.buyModule.GetRange(0, response.buyModule.Count));

					AddCell();
					
					// The money reply (CMD_PLAYER_MONEY_CHECK) refreshes the labels through
					// UpdateInfo.
					Game.getGame().SendRequestPlayerMoney(true);
				}
				else
				{
					NGUITools.SetActive(_btnClose, true);
					WSMessageBox.DoModal(null, 0, string.Empty , response.messageResponse.msg, 
					Language.Get("关闭"), null, false);
				}
			}
			break;
			
			case CMD.CMD_PLAYER_MONEY_CHECK:
			{
				PlayerMoneyResponse response = ProtoBuf.Serializer.Deserialize<PlayerMoneyResponse>(Game.BytesToStream(data));
				if(response.messageResponse.state == 0)
				{
					UpdateInfo();
				}
			}
			break;
			
		}
	}
	
	void MessageBoxCallback(int userData, int btIndex)
	{
		// 456 is the tag sent with the VIP upgrade message; its second button, index 1, opens the
		// VIP intro page.
		if(userData == 456 && btIndex == 1)
		{
			_rpgDelegate.OpenPage(UIPageName.VIPIntro, 2, null);
		}
	}
}
