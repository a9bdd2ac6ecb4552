/*
 * Runs the tavern draw screen. init shows the soul currency and requests pub info; each
 * GET_PUB_INFO reply calls UpdateView, which fills the three cells, turns the server's millisecond
 * countdowns into seconds and restarts a one-second UpdateTime ticker for the Money and Diamond
 * free-draw labels. Clicking a cell opens a pop that is given DrawCard; DrawCard checks currency
 * and list limits, records the draw id and sends DRAW_CARD. The DRAW_CARD reply updates player
 * data and feeds a UIDrawResultPanel that is created once and reused for draw-again until
 * CloseCallback clears it. Replies are handled only while the panel is enabled, and the
 * CARD_DRAW_1 and CARD_DRAW_2 guide steps change several of these paths.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UITavernPanel : UIBase {

	//两个按钮
	public GameObject _btnClose;
	
	//三张抽卡的牌
	public UITavernCell _taverCell1;
	public UITavernCell _taverCell2;
	public UITavernCell _taverCell3;
	
	//实时的倒计时
	private long _leftTime1;
	private long _leftTime2;

	//两个弹框
	private UITavernPop _tavernPop1;
	private UITavernPop _tavernPop2;
	
	//两个基础表的信息
	private WSPubDrawInfo _drawInfo1;
	private WSPubDrawInfo _drawInfo2;
	
	//server返回的信息
	private PubInfo _pubInfo1;
	private PubInfo _pubInfo2;

	public void Close() {
		var guideManage = Game.getGame()._playerInfo._guideManage;
		// During the second draw guide, closing the tavern ends that guide step.
		if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2)) {
			UIGuideNewManage.ResetParent(_btnClose);
			guideManage.FinishCurGuide();
		}

		base.Close ();
		
		PGResouceManage.Instance.DestroyRes(gameObject, 0);
	}

	public void OpenManual()
	{
		if (_RPGManageDelegate != null){
			_RPGManageDelegate.OpenPage(UIPageName.Manual);
		}
	}

	public void init(int tag, OnDelegateWithInt closeDelgate, RPGManage del){
		InitBase(tag, closeDelgate);
		_RPGManageDelegate = del;

		// The pub info reply, not init, triggers UpdateView.
		_RPGManageDelegate._playerDataScript.Appear(UserMoneyType.MONEY_SOUL);
		Game.getGame().SendRequestPubInfo();
	}

	private RPGManage _RPGManageDelegate;

	//请求抽卡之后的结果界面
	private UIDrawResultPanel _resultUI;
	/// <summary>
	/// Id of the last requested draw; used to look up the prototype when the reply arrives and to
	/// repeat the draw.
	/// </summary>
	private int _curDrawId = -1;

	//初始化界面数据
	private void UpdateView() {
		//update card ui
		_taverCell1.init(DrawType.Money, 0, ClickCell);
		_taverCell2.init(DrawType.Diamond, 1, ClickCell);
		_taverCell3.init(DrawType.Holy, 2, ClickCell);

		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		WSPubDrawContainer drawContainer = Game.getGame()._wsPubDrawContainer;
		_drawInfo1 = drawContainer.GetPrototypeByDrawType(DrawType.Money, 1);
		//服务器下发的剩余时间是毫秒级别的
		_pubInfo1 = playerInfo.GetPubInfo(_drawInfo1._id);
		// The chained assignment also writes seconds back into the stored PubInfo; for example,
		// 90000 ms becomes 90 in both places.
		_leftTime1 = _pubInfo1.leftTime = _pubInfo1.leftTime / 1000;

		_drawInfo2 = drawContainer.GetPrototypeByDrawType(DrawType.Diamond, 1);
		//服务器下发的剩余时间是毫秒级别的
		_pubInfo2 = playerInfo.GetPubInfo(_drawInfo2._id);
		_leftTime2 = _pubInfo2.leftTime = _pubInfo2.leftTime / 1000;

		// Cancelling first stops later pub info replies from stacking tickers that would count
		// down several times a second.
		CancelInvoke("UpdateTime");
		InvokeRepeating("UpdateTime", 0, 1);

		// Guide highlighting starts only after the cells have been filled.
		StartCoroutine(InitGuide());
	}

	//更新倒计时
	private void UpdateTime() {
		//check left time
		if (_leftTime1 > 0) {
			// For example, 3725 s gives h=1, m=2, s=5 and the label 01:02:05.
			long h = _leftTime1 / 3600;
			long m = (_leftTime1 % 3600) / 60;
			long s = _leftTime1 % 60;
			string hms = ColorString(Language.Get("{0}后免费", FormatString(h) + ":" + FormatString(m) + ":" + FormatString(s)));
			_taverCell1._moneyLabel.text = _drawInfo1._costNum.ToString();
			_taverCell1._countLabel.text = hms;
			if (_tavernPop1 != null) {
				_tavernPop1._label1.text = _drawInfo1._costNum.ToString();
			}
		} else {
			string moneyString = string.Empty;
			string countString = string.Empty;
			// Five is the free draw count: a count of 2 shows the word free and 3/5, while a count
			// of 5 or more shows the price and 0/5.
			if (_pubInfo1.count >= 5) {
				moneyString = _drawInfo1._costNum.ToString();
				countString = ColorString(Language.Get("免费次数：{0}", "0/5"));
			} else {
				moneyString = Language.Get("免费");
				countString = ColorString(Language.Get("免费次数：{0}", (5 - _pubInfo1.count) + "/5"));
			}
			_taverCell1._moneyLabel.text = moneyString;
			_taverCell1._countLabel.text = countString;
			if (_tavernPop1 != null) {
				_tavernPop1._label1.text = moneyString;
			}
		}
		
		//same as above
		if (_leftTime2 > 0) {
			long h = _leftTime2 / 3600;
			long m = (_leftTime2 % 3600) / 60;
			long s = _leftTime2 % 60;
			string hms = ColorString(Language.Get("{0}后免费", FormatString(h) + ":" + FormatString(m) + ":" + FormatString(s)));
			_taverCell2._moneyLabel.text = _drawInfo2._costNum.ToString();
			_taverCell2._countLabel.text = hms;
			if (_tavernPop2 != null) {
				_tavernPop2._label1.text = _drawInfo2._costNum.ToString();
			}
		} else {
			// The Diamond draw has no free count, only the countdown.
			_taverCell2._moneyLabel.text = Language.Get("免费");
			_taverCell2._countLabel.text = string.Empty;
			if (_tavernPop2 != null) {
				_tavernPop2._label1.text = Language.Get("免费");
			}
		}
		
		// Decrementing after display means the first tick shows the server's own value; below
		// zero, both draws stay on the free branch.
		_leftTime1 --;
		_leftTime2 --;
	}
	
	private string FormatString(long l) {
		// Pads to two digits: 0 gives 00, 7 gives 07, and 12 stays 12.
		if (l < 10) {
			if (l == 0) {
				return "00";
			} else {
				return "0" + l;
			}
		} else {
			return l.ToString();
		}
	}

	private string ColorString(string s) {
		// Wraps the text in an NGUI colour tag and its closing tag.
		return "[f0c864]" + s + "[-]";
	}

	//点击这个卡插提示框
	private void ClickCell(int n) {
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		// Cell 0 is Money, 1 is Diamond and 2 is Holy, matching the indices given in UpdateView.
		if (n == 0 || n == 1) {
			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes(
				"/package_UI/Tavern/UITavernPop", ".prefab", 
				typeof(GameObject), false);
			
			GameObject panel = UIRootManage.AddChild( UIRootManage.Instance._anchorCenter.gameObject, go );
			
			UITavernPop tavernPop = panel.GetComponent<UITavernPop>();

			
			if (n == 0) {
				if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1)) {
					// During the matching guide step, ResetParent is called on the highlighted
					// cell before the pop opens.
					UIGuideNewManage.ResetParent(_taverCell1.gameObject);
				}
				tavernPop.init(DrawType.Money, n, DrawCard);
				_tavernPop1 = tavernPop;
				StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstDrawCard);
			} else if (n == 1) {
				if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2)) {
					UIGuideNewManage.ResetParent(_taverCell2.gameObject);
				}
				tavernPop.init(DrawType.Diamond, n, DrawCard);
				_tavernPop2 = tavernPop;
			}

		} else if (n == 2) {
			//新手代码不展示此弹框
			if(guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1) || guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2)) {
				// The Holy pop is not offered while either draw guide step is active.
				return;
			}

			GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes(
				"/package_UI/Tavern/UITavernPopHoly", ".prefab", 
				typeof(GameObject), false);
			
			GameObject panel = UIRootManage.AddChild( UIRootManage.Instance._anchorCenter.gameObject, go );
			
			UITavernPopHoly tavernPop = panel.GetComponent<UITavernPopHoly>();
			// DrawCard is handed to the Holy pop as its callback, together with this panel.
			tavernPop.init(DrawCard, this);
		}
	}

	//抽卡之前做钱的检查
	private void DrawCard(int id) {
		//晶石和神龛抽卡按折扣价判断钻石是否足够
		WSPubDrawContainer drawContainer = Game.getGame()._wsPubDrawContainer;
		WSPubDrawInfo info = drawContainer.GetPrototype(id);

		if (info._drawType == DrawType.Diamond || info._drawType == DrawType.Holy) {
			//本地计算代钻数量
			PlayerInfo playerInfo = Game.getGame()._playerInfo;
			PubInfo pubInfo = playerInfo.GetPubInfo(info._id);

			// Diamond and Holy draws cost the discounted price; the level-1 Diamond draw is free
			// once its countdown has run out.
			int diamond = pubInfo.discountPrice;
			if (id == _drawInfo2._id && _leftTime2 <= 0) {
				diamond = 0;
			}

			//不够立刻请求充值
			if (!Game.getGame()._rpgDelegate.CheckPlayerDiamond(diamond)) {
				// A false result from CheckPlayerDiamond stops the draw here.
				return;
			}
		} else if (info._drawType == DrawType.Money) {
			int costNum = info._costNum;
			//免费的时候，有次数变动，这个时候就不会判断币是否够
			if (id == _drawInfo1._id && _leftTime1 <= 0 && _pubInfo1.count < 5) {
				// The Money draw is free only for the level-1 draw, after its countdown ends, with
				// fewer than five free draws used; for example, count 4 gives cost 0 and count 5
				// pays the full cost.
				costNum = 0;
			}

			// Money draws are paid from _cardSoul.
			if (Game.getGame()._playerInfo._cardSoul < costNum) {
				Game.getGame()._rpgDelegate.HandleMoneyShortage();
				return;
			}
		}

		//check max by config
		if (Game.getGame()._playerInfo.GetPlayerEquipList().Count >= Game.getGame()._config.GeneralLimit) {
			// Both the equipment list and the general list are compared with GeneralLimit;
			// reaching it blocks the draw with a message.
			WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("您的装备太多了，已经达到数量上限"),
			                     Language.Get("关闭"));
			return;
		}
		if (Game.getGame()._playerInfo._generalList.Count >= Game.getGame()._config.GeneralLimit) {
			WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("您的武将太多了，已经达到数量上限"),
			                     Language.Get("关闭"));
			return;
		}
		// The id is stored before sending so that the reply and draw-again can use it.
		_curDrawId = id;
		SendReqeuestDrawCard(id);
	}
	
	//return false, if secret corner is not open
	public bool CheckSecretCornerState()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		WSVIPInfoContainer containder = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo curPrototype = containder.GetPrototype(playerInfo._VIP);
		if (curPrototype._isSecretCornerOpen == false) {
			// A player whose VIP level lacks the secret corner gets a prompt naming the level
			// needed, tagged 789 so MessageBoxCallback can recognise it.
			string msg = Language.Get("使用神秘角落抽卡需要VIP{0}等级", containder.GetLevelForSecretOpen());
			WSMessageBox.DoModal(MessageBoxCallback, 789, Language.Get("提示"), msg, Language.Get("查看特权"), Language.Get("取消"), false);
			return false;
		} else {
			return true;
		}
	}

	//神秘角落VIP等级不足提示框的回调
	private void MessageBoxCallback(int userData, int btIndex) {
		if (userData == 789) {
			//查看特权
			if (btIndex == 1) {
				// Button index 1 opens the VIP intro page.
				_RPGManageDelegate.OpenPage(UIPageName.VIPIntro);
			}
		}
	}
	
	//抽卡
	public void SendReqeuestDrawCard(int id) {
		OfficerDrawRequest request 
			= new OfficerDrawRequest();
		request.drawId = id;

		System.IO.Stream tream = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize<OfficerDrawRequest>(tream, request);
		// The stream is rewound after serialising so Send reads the message from its start.
		tream.Seek(0, System.IO.SeekOrigin.Begin);
		Game.getGame().Send((int)CMD.DRAW_CARD, tream);
	}

	public void OnEnable() {
		// Registered here and removed in OnDisable, so replies are handled only while the panel is
		// active.
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}

	public void OnDisable() {
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}

	public void OnReceiveEvent(int cmd, byte[] data)
	{
		 CMD cmd_type = (CMD)cmd;
		switch(cmd_type) {
		//抽卡
		case CMD.DRAW_CARD:
			OfficerDrawResponse drawResponse = ProtoBuf.Serializer.Deserialize<OfficerDrawResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.DRAW_CARD, drawResponse);

			//返回结果
			if (drawResponse.messageResponse.state == 0) {
			
				// State 0 is success; the currency bar is hidden while the results show.
				_RPGManageDelegate._playerDataScript.Disappear();

				//更新本地信息
				PlayerInfo playerInfo = Game.getGame()._playerInfo;
				// Player data is updated before the result panel reads the drop list.
				playerInfo.UpdateItemsByDropresult(drawResponse.dropResults, true); 

				//展示抽卡界面
				WSPubDrawContainer drawContainer = Game.getGame()._wsPubDrawContainer;
				WSPubDrawInfo info = drawContainer.GetPrototype(_curDrawId);

				// The result panel is built once and reused, so draw-again only calls UpdateView
				// on it.
				if (_resultUI == null) {
					GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes(
						"/package_UI/Tavern/UIDrawResultPanel", ".prefab",
						typeof(GameObject), false);
					
					GameObject panel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go);
					
					UIDrawResultPanel drawResult = panel.GetComponent<UIDrawResultPanel>();

					var guideManage = Game.getGame()._playerInfo._guideManage;

					//新手代码之后不出再抽一次的按钮
					if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1) || guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2)) {
						// In a guide step, both callbacks are CloseCallback, the again button
						// stays hidden, and the guide finish is sent.
						drawResult.init(info, CloseCallback, CloseCallback, true);

						guideManage.SendGuideFinish();
					} else {
						drawResult.init(info, DrawAgainCallback, CloseCallback);
					}

					_resultUI = drawResult;
				}

				_resultUI.UpdateView(drawResponse.dropResults);
				
				//更新最新的银币和钻的数量
				Game.getGame().SendRequestPlayerMoney(true);
				// The pub info reply runs UpdateView again, which refreshes the countdowns.
				Game.getGame().SendRequestPubInfo();
				
			} else {
				// Any non-zero state shows the server's message and changes nothing else.
				WSMessageDlg.DoModal(drawResponse.messageResponse.msg, true);
				return;
			}
			break;
		//界面信息
		case CMD.GET_PUB_INFO:
			ShowPubResponse shoeBubResponse = ProtoBuf.Serializer.Deserialize<ShowPubResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.GET_PUB_INFO, shoeBubResponse);
			
			if (shoeBubResponse.messageResponse.state == 0) {
				//更新所有的信息
				UpdateView();
			} else {
				WSMessageDlg.DoModal(shoeBubResponse.messageResponse.msg, true);
				return;
			}
			break;
		}
	}

	//返回时重新抽一次
	private void DrawAgainCallback() {
		// Repeats the last draw with the same checks as a fresh click.
		DrawCard(_curDrawId);
	}

	//返回的时候需要做的处理
	private void CloseCallback() {
		_RPGManageDelegate._playerDataScript.Appear(UserMoneyType.MONEY_SOUL);

		//新手返回时需要做的操作，自己抽卡时_resultUI != null
		if (_resultUI == null) { return; }

		// Clearing it makes the next draw create a new result panel, since the old one destroys
		// itself on close.
		_resultUI = null;

		var guideManage = Game.getGame()._playerInfo._guideManage;
		// Finishing the first draw guide refreshes the guides and highlights the next cell; during
		// the second, the close button is highlighted instead.
		if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1)) {
			guideManage.FinishCurGuide();
			guideManage.RefreshGuide();
			StartCoroutine(SetGuideUI());
		} else if (guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2)) {

			//关闭抽卡界面之后会自动关闭召唤的UI
			UIGuideNewManage.Show(string.Empty, _btnClose);
		}
	}
	
	//新手选中相应的那张卡牌，不响应其他的卡牌
	private IEnumerator InitGuide() {
		//从抽卡界面退出的时候，不需要做下面的操作
		if (_resultUI != null) { yield break; }

		// Waits one frame before setting up the guide highlight.
		yield return null;
		StartCoroutine(SetGuideUI());
	}
	
	//update uiguide
	private IEnumerator SetGuideUI() {
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if(guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_1)) {
			// Polls every frame until the cell's texture has loaded, so the highlight is never
			// placed on an empty card.
			while(!_taverCell1.isTextureShow()) {
				yield return null;
			}
			UIGuideNewManage.Show(string.Empty, _taverCell1.gameObject);
		} else if(guideManage.CheckCurGuide(WSGuideType.CARD_DRAW_2)) {
			while(!_taverCell2.isTextureShow()) {
				yield return null;
			}
			UIGuideNewManage.Show(string.Empty, _taverCell2.gameObject);
		}
	}
}
