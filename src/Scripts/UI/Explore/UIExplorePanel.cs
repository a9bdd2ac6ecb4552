/*
 * Drives the exploration map screen. If an expedition is in progress it draws the map; if
 * exploration data is loaded but no expedition is running it opens a guide popup; if the player
 * has no stage data at all it asks the server to initialise exploration. Stage cells, box cells
 * and three hidden-stage widgets are bound to the shared PGExploreInfo on Game's player info, and
 * they report clicks back through Battle and OpenBox. Server replies reach OnReceiveEvent only
 * while the panel is enabled; they update PGExploreInfo and redraw through InitUI or InitMap.
 * ResetAll checks the VIP reset allowance before any reset request is sent.
 */
using System.Collections.Generic;
using ixteTro;
using ProtoBuf;
using UnityEngine;

public class UIExplorePanel : UIBase
{
	public UILabel _money;

	public UILabel _progress;

	/// <summary>
	/// Shows how many resets remain: the VIP level's allowance minus the resets already used.
	/// </summary>
	public UILabel _leftCount;

	public UILabel _labelResetCost;

	/// <summary>
	/// Parallel to _normalBoxList: InitMap binds index i of both lists to the i-th stage, so the
	/// box list needs at least as many entries as the stage cells that get bound.
	/// </summary>
	public List<UIExploreEnemyCell> _normalStageList = new List<UIExploreEnemyCell>();

	public List<UIExploreBoxCell> _normalBoxList = new List<UIExploreBoxCell>();

	public UIExploreHide _hide1;

	public UIExploreHide _hide2;

	public UIExploreHide _hide3;

	public GameObject _player;

	/// <summary>
	/// Local position the player marker returns to when no stage has been won yet.
	/// </summary>
	public Vector3 _playerStartPos;

	public UIScrollView _scrollView;

	private RPGManage _rpgManage;

	/// <summary>
	/// Set only when InitUI creates the guide popup; the EXPLORE_CHANGE_GUIDE and EXPLORE_INIT
	/// replies re-initialise or close it through this field.
	/// </summary>
	private UIExploreGuide _guideUI;

	public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage del)
	{
		this.InitBase(tag, closeDelegate);
		this._rpgManage = del;
		this.InitUI();
	}

	/// <summary>
	/// Same steps as Init, so an open panel can be rebound and redrawn.
	/// </summary>
	public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del)
	{
		this.InitBase(tag, closeDelegate);
		this._rpgManage = del;
		this.InitUI();
	}

	private void InitUI()
	{
		this._money.text = Game.getGame()._playerInfo._armyProvisions.ToString();
		this._labelResetCost.text = "0";
		PGExploreInfo exploreInfo = Game.getGame()._playerInfo._exploreInfo;
		// A non-empty guide or stage list means exploration data is loaded. Otherwise an init
		// request is sent, and its EXPLORE_INIT reply calls InitUI again.
		if (exploreInfo._guideList.Count > 0 || exploreInfo._normalStageList.Count > 0)
		{
			if (exploreInfo._isInProgress)
			{
				this.InitMap();
			}
			else
			{
				// No expedition is running, so the guide popup is shown. Its callbacks open the
				// army page or close this panel.
				GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Explore/UI_Explore_Guide", ".prefab", typeof(GameObject), false);
				GameObject gameObject = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
				this._guideUI = gameObject.GetComponent<UIExploreGuide>();
				this._guideUI.Init(new OnDelegateWithNoArgs(this.OpenArmy), new OnDelegateWithNoArgs(base.Close));
			}
		}
		else
		{
			Game.getGame().SendExploreInit(true);
		}
	}

	private void InitMap()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		PGExploreInfo exploreInfo = playerInfo._exploreInfo;
		this._money.text = playerInfo._armyProvisions.ToString();
		// Progress is shown against a fixed total; for example 4 becomes "4/15".
		this._progress.text = exploreInfo._curProgress.ToString() + "/15";
		WSVIPInfoContainer wsVipInfoContainer = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo prototype = wsVipInfoContainer.GetPrototype(playerInfo._VIP);
		if (prototype != null)
		{
			// For example, an allowance of 3 with 1 reset used shows 2. The label stays as it was
			// when the VIP level has no prototype.
			this._leftCount.text = (prototype._buyExpeditionCount - exploreInfo._resetCount).ToString();
		}
		// Binds only as many cells as both lists allow; any extra cells keep whatever they were
		// bound to before.
		for (int i = 0; i < this._normalStageList.Count && i < exploreInfo._normalStageList.Count; i++)
		{
			this._normalStageList[i].Init(exploreInfo._normalStageList[i], new OnDelegateWithInt(this.Battle), this._player);
			this._normalBoxList[i].Init(exploreInfo._normalStageList[i], new OnDelegateWithInt(this.OpenBox), this._player);
		}
		// Each hidden-stage widget is shown and bound only when exploreInfo reports that stage
		// available; otherwise it is hidden.
		if (exploreInfo.IsHideStageAvaliable(PGExploreHideId.Hide1))
		{
			this._hide1.gameObject.SetActive(true);
			this._hide1.Init(exploreInfo.GetHideStage(PGExploreHideId.Hide1), new OnDelegateWithInt(this.Battle), new OnDelegateWithInt(this.OpenBox));
		}
		else
		{
			this._hide1.gameObject.SetActive(false);
		}
		if (exploreInfo.IsHideStageAvaliable(PGExploreHideId.Hide2))
		{
			this._hide2.gameObject.SetActive(true);
			this._hide2.Init(exploreInfo.GetHideStage(PGExploreHideId.Hide2), new OnDelegateWithInt(this.Battle), new OnDelegateWithInt(this.OpenBox));
		}
		else
		{
			this._hide2.gameObject.SetActive(false);
		}
		if (exploreInfo.IsHideStageAvaliable(PGExploreHideId.Hide3))
		{
			this._hide3.gameObject.SetActive(true);
			this._hide3.Init(exploreInfo.GetHideStage(PGExploreHideId.Hide3), new OnDelegateWithInt(this.Battle), new OnDelegateWithInt(this.OpenBox));
		}
		else
		{
			this._hide3.gameObject.SetActive(false);
		}
		if (exploreInfo._curProgress > 0)
		{
			PGExploreStage lastWinStage = exploreInfo.GetLastWinStage();
			if (lastWinStage == null)
			{
				return;
			}
			// After a passed stage whose box is still closed, the marker sits on the enemy cell;
			// otherwise it sits on the box cell. This assumes a cell is bound to that stage id.
			if (lastWinStage._curState == ExploreEnemyState.PassButNoBox)
			{
				this._player.transform.position = this.FindEnemy(lastWinStage._id).gameObject.transform.position;
			}
			else
			{
				this._player.transform.position = this.FindBox(lastWinStage._id).gameObject.transform.position;
			}
			// The marker's x plus the scroll view's x gives the marker's offset in the panel. For
			// example, 1200 + (-100) - 900 = 200 moves the view 200 left; results of zero or less
			// leave the view where it is.
			float num = this._player.transform.localPosition.x + this._scrollView.transform.localPosition.x;
			num -= 900f;
			if (num > 0f)
			{
				this._scrollView.MoveRelative(new Vector3(-num, 0f, 0f));
			}
		}
		else
		{
			// With zero progress and no won stage, the marker and the scroll view both go back to
			// their start positions.
			PGExploreStage lastWinStage2 = exploreInfo.GetLastWinStage();
			if (lastWinStage2 == null)
			{
				this._player.transform.localPosition = this._playerStartPos;
				this._scrollView.ResetPosition(false);
			}
			else
			{
				this._player.transform.position = this.FindEnemy(lastWinStage2._id).gameObject.transform.position;
			}
		}
	}

	/// <summary>
	/// Linear search that skips unbound cells and returns the first cell whose stage id matches, or
	/// null if none does. FindBox works the same way over the box list.
	/// </summary>
	private UIExploreEnemyCell FindEnemy(int id)
	{
		foreach (UIExploreEnemyCell current in this._normalStageList)
		{
			if (current._stageInfo != null)
			{
				if (current._stageInfo._id == id)
				{
					return current;
				}
			}
		}
		return null;
	}

	private UIExploreBoxCell FindBox(int id)
	{
		foreach (UIExploreBoxCell current in this._normalBoxList)
		{
			if (current._stageInfo != null)
			{
				if (current._stageInfo._id == id)
				{
					return current;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Does nothing without an RPGManage. If every general is dead it prompts for a reset instead;
	/// otherwise it stores a fresh BattleInfo for this stage on Game and then opens the explore
	/// formation page.
	/// </summary>
	private void Battle(int id)
	{
		if (this._rpgManage != null)
		{
			PlayerInfo playerInfo = Game.getGame()._playerInfo;
			PGExploreInfo exploreInfo = playerInfo._exploreInfo;
			if (exploreInfo._isAllDie)
			{
				WSMessageBox.DoModal(new WSMessageBoxDelegate(this.AllDieConfirm), 1, Language.Get("提示", new object[0]), Language.Get("你的武将已经全部阵亡，是否立即重置", new object[0]), Language.Get("立即重置", new object[0]), Language.Get("取消", new object[0]), false);
				return;
			}
			BattleInfo battleInfo = new BattleInfo();
			battleInfo._stageId = id;
			battleInfo._type = BattleType.PVP_EXPLORE;
			battleInfo._isLeft = true;
			battleInfo._battleSceneId = Game.getGame().GetRandomBattleSceneId();
			Game.getGame()._battleInfo = battleInfo;
			this._rpgManage.OpenFormation(UIFormationType.Explore, null, null, null);
		}
	}

	private void AllDieConfirm(int state, int btnIndex)
	{
		// Button index 1 is the confirm button; it resets straight away, with no second
		// confirmation.
		if (btnIndex == 1)
		{
			this.ResetAll(true);
		}
	}

	private void OpenBox(int id)
	{
		// Only sends the request; the EXPLORE_OPEN_BOX reply updates the stage and redraws the
		// map.
		Game.getGame().SendExploreOpenBox(id);
	}

	public override void Close()
	{
		base.Close();
		// Also removes the panel's GameObject from the UI root after the base close.
		UIRootManage.DelChild(base.gameObject);
	}

	private void OpenArmy()
	{
		if (this._rpgManage != null)
		{
			this._rpgManage.OpenPage(UIPageName.Army, 2, null);
		}
	}

	/// <summary>
	/// Does nothing when the VIP level has no prototype. Once the resets used reach the current
	/// allowance, the last prototype's allowance decides what follows: if that is also reached, a
	/// no-more-resets notice is shown; otherwise an upgrade prompt leads to the VIP page. Below the
	/// allowance, the reset is sent at once when isRightNow is true, or after a confirm prompt.
	/// </summary>
	private void ResetAll(bool isRightNow = false)
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		PGExploreInfo exploreInfo = playerInfo._exploreInfo;
		WSVIPInfoContainer wsVipInfoContainer = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo prototype = wsVipInfoContainer.GetPrototype(playerInfo._VIP);
		if (prototype != null)
		{
			if (exploreInfo._resetCount >= prototype._buyExpeditionCount)
			{
				// The last entry in the prototype list serves as the top allowance any VIP level
				// can reach.
				WSVIPInfo wSVIPInfo = wsVipInfoContainer._prototypeList[wsVipInfoContainer._prototypeList.Count - 1];
				if (exploreInfo._resetCount >= wSVIPInfo._buyExpeditionCount)
				{
					WSMessageBox.DoModal(null, 0, Language.Get("提示", new object[0]), Language.Get("今天的次数已用完，明天再来吧", new object[0]), Language.Get("关闭", new object[0]), null, false);
				}
				else
				{
					string body = Language.Get("升级到VIP{0}可以再次获得一个购买机会", new object[]
					{
						wsVipInfoContainer.GetAnotherChanceLevelForExplore(playerInfo._VIP)
					});
					WSMessageBox.DoModal(new WSMessageBoxDelegate(this.ResetAllBuy), 1, Language.Get("提示", new object[0]), body, Language.Get("升级VIP", new object[0]), Language.Get("取消", new object[0]), false);
				}
			}
			else if (isRightNow)
			{
				Game.getGame().SendExploreReset();
			}
			else
			{
				WSMessageBox.DoModal(new WSMessageBoxDelegate(this.ResetAllConfirm), 1, Language.Get("提示", new object[0]), Language.Get("重置将放弃当前进度，从新开始", new object[0]), Language.Get("重置", new object[0]), Language.Get("取消", new object[0]), false);
			}
		}
	}

	public void ResetAllClick()
	{
		this.ResetAll(false);
	}

	private void ResetAllBuy(int state, int btnIndex)
	{
		if (btnIndex == 1)
		{
			this._rpgManage.OpenPage(UIPageName.VIPIntro, 0, null);
		}
	}

	private void ResetAllConfirm(int state, int btnIndex)
	{
		if (btnIndex == 1)
		{
			Game.getGame().SendExploreReset();
		}
	}

	public void OpenShop()
	{
		if (this._rpgManage != null)
		{
			this._rpgManage.OpenPage(UIPageName.Store, 5, null);
		}
	}

	public void OnEnable()
	{
		// Registered only while the panel is enabled, so replies that arrive while it is disabled
		// are not handled here.
		Game.getGame().AddReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
	}

	/// <summary>
	/// In each reply, a state of 0 means success; any other state shows the server's message in a
	/// dialog.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch ((CMD)cmd)
		{
		case CMD.EXPLORE_CHANGE_GUIDE:
		{
			ExploreChangeGuideResponse exploreChangeGuideResponse = Serializer.Deserialize<ExploreChangeGuideResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.EXPLORE_CHANGE_GUIDE, exploreChangeGuideResponse, 1);
			if (exploreChangeGuideResponse.messageResponse.state == 0)
			{
				PGExploreInfo exploreInfo = Game.getGame()._playerInfo._exploreInfo;
				// Stores the new change cost and guide list, refreshes the guide popup if there is
				// one, then asks for updated money.
				exploreInfo._changeGuideCost = exploreChangeGuideResponse.changeCost;
				exploreInfo._guideList = exploreChangeGuideResponse.guideInfos;
				if (this._guideUI != null)
				{
					this._guideUI.Init(new OnDelegateWithNoArgs(this.OpenArmy), new OnDelegateWithNoArgs(base.Close));
				}
				Game.getGame().SendRequestPlayerMoney(true);
			}
			else
			{
				WSMessageDlg.DoModal(exploreChangeGuideResponse.messageResponse.msg, true);
			}
			break;
		}
		case CMD.EXPLORE_INIT:
		{
			ExploreInitResponse exploreInitResponse = Serializer.Deserialize<ExploreInitResponse>(Game.BytesToStream(data));
			if (exploreInitResponse.messageResponse.state == 0)
			{
				// A successful init closes any guide popup and rebuilds the view through InitUI.
				if (this._guideUI != null)
				{
					this._guideUI.Close();
				}
				this.InitUI();
			}
			break;
		}
		case CMD.EXPLORE_OPEN_BOX:
		{
			ExploreAwardResponse exploreAwardResponse = Serializer.Deserialize<ExploreAwardResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.EXPLORE_OPEN_BOX, exploreAwardResponse, 1);
			if (exploreAwardResponse.messageResponse.state == 0)
			{
				PGExploreInfo exploreInfo2 = Game.getGame()._playerInfo._exploreInfo;
				exploreInfo2.UpdateState(exploreAwardResponse.stageId);
				GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Explore/UI_Explore_Award", ".prefab", typeof(GameObject), false);
				GameObject gameObject = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
				UIExploreAward component = gameObject.GetComponent<UIExploreAward>();
				// hpAdd is turned into a whole percentage by truncation; for example 0.257 becomes
				// 25.
				component.Init(exploreAwardResponse.dropResult, (int)(exploreAwardResponse.hpAdd * 100f), null);
				this.InitMap();
			}
			else
			{
				WSMessageDlg.DoModal(exploreAwardResponse.messageResponse.msg, true);
			}
			break;
		}
		case CMD.EXPLORE_RESET:
		{
			ExploreResetResponse exploreResetResponse = Serializer.Deserialize<ExploreResetResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.EXPLORE_RESET, exploreResetResponse, 1);
			if (exploreResetResponse.messageResponse.state == 0)
			{
				// After a successful reset, init and money are requested again; the map is redrawn
				// when the EXPLORE_INIT reply arrives.
				Game.getGame().SendExploreInit(true);
				Game.getGame().SendRequestPlayerMoney(true);
			}
			else
			{
				WSMessageDlg.DoModal(exploreResetResponse.messageResponse.msg, true);
			}
			break;
		}
		case CMD.CMD_PLAYER_MONEY_CHECK:
		{
			// Refreshes the provisions label from player info each time this command arrives.
			this._money.text = Game.getGame()._playerInfo._armyProvisions.ToString();
			break;
		}
		}
	}
}
