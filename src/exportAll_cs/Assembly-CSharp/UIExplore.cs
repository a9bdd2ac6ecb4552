/*
 * Drives the explore scene: its camera, stage platforms, player model, treasure box effect, and
 * operate and guide panels. Init adds an overlay camera and hides everything. Show enables the
 * camera and calls InitUI, which asks the server for data, opens the guide panel, or lays out
 * stages through InitMap. Player actions send requests through Game, and OnReceiveEvent applies
 * each reply and redraws. _isOpenBox is set during the box sequence and cleared in
 * ShowAwardConfirm, and it blocks Close, OpenShop and repeat openings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UIExplore : FingerEvent
{
	public enum StageShowType { None = 1, Model, All_Effect }

	public Camera _camera;

	private RPGManage _rpgManage;
	private OnDelegateWithNoArgs _closeDel;

	public List<UIExploreStage> _platformList = new List<UIExploreStage>();
	public GameObject _platformSelf;
	public Animator _animtor;
	public GameObject _posBox;

	private UIExploreOperate _uiOperate;
	private UIExploreGuide _guideUI;
	public UnityEngine.Object _bakeTexture;

	private GameObject _selfObj;
	public List<PGExploreStage> _curStageList = new List<PGExploreStage>();

	private Camera _maskCamera;
	private GameObject _objBox;
	public bool _isOpenBox = false;

	/// <summary>
	/// Must run before Show. InitMaskCamera has to precede HideAll, which disables _maskCamera.
	/// </summary>
	public void Init(OnDelegateWithNoArgs closeDelegate, RPGManage rpg)
	{
		_closeDel = closeDelegate;
		_rpgManage = rpg;

		InitMaskCamera();

		gameObject.transform.position = new Vector3(-1000, 0, 1000);
		HideAll();
		// The texture loads asynchronously, so a Show that runs before loading finishes skips the
		// lightmap and fog setup.
		StartCoroutine(LoadBakeTexture());
	}

	private System.Collections.IEnumerator LoadBakeTexture()
	{
		string strPath = "/package_explore/abc_new/LightmapFar-0";

		var refRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, strPath, ".exr", typeof(Texture2D), true));
		_bakeTexture = refRes.Obj;
	}

	/// <summary>
	/// Adds a child camera that copies the main camera's projection and draws only the BattleSkill
	/// layer without clearing the frame. With a depth 0.5 higher, it renders after the main camera,
	/// so objects on that layer appear over the scene.
	/// </summary>
	private void InitMaskCamera()
	{
		GameObject obj = new GameObject();
		obj.name = "camera2";
		obj.transform.parent = _camera.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.transform.localEulerAngles = Vector3.zero;

		_maskCamera = obj.AddComponent<Camera>();
		_maskCamera.clearFlags = CameraClearFlags.Nothing;
		_maskCamera.cullingMask = 1 << LayerMask.NameToLayer("BattleSkill");

		_maskCamera.fieldOfView = _camera.fieldOfView;
		_maskCamera.nearClipPlane = _camera.nearClipPlane;
		_maskCamera.farClipPlane = _camera.farClipPlane;

		_maskCamera.depth = _camera.depth + 0.5f;
	}

	public void Show(StageShowType showType = StageShowType.All_Effect)
	{
		_camera.enabled = true;

		// Colours are written on a 0–255 scale and divided by 255 to fit Color's 0–1 range.
		if (_bakeTexture != null)
		{
			LightmapData data = new LightmapData();
			data.lightmapFar = _bakeTexture as Texture2D;
			LightmapSettings.lightmaps = new LightmapData[] { data };
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color(255f / 255, 213f / 255, 159f / 255);
			RenderSettings.fogDensity = 1;
			RenderSettings.fogStartDistance = 75;
			RenderSettings.fogEndDistance = 150.9F;
			RenderSettings.ambientLight = new Color(55f / 255, 82f / 255, 39f / 255); ;
		}

		// The panel is created once and reused. HideAll destroys it, and Unity treats a destroyed
		// object as null once Destroy takes effect, so a later Show builds a new one.
		if (_uiOperate == null)
		{
			GameObject prefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Explore/UI_Explore_Operate", ".prefab", typeof(GameObject), false) as GameObject;
			GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
			_uiOperate = go.GetComponent<UIExploreOperate>();
			_uiOperate.Init(this);
		}
		InitUI(showType);
	}

	/// <summary>
	/// Leaves the platforms, player model and scene object in place; ReleaseAll frees those.
	/// </summary>
	public void HideAll()
	{
		_camera.enabled = false;
		_maskCamera.enabled = false;

		if (_uiOperate != null)
		{
			UnityEngine.Object.Destroy(_uiOperate.gameObject);
		}

		if (_guideUI != null)
		{
			UnityEngine.Object.Destroy(_guideUI.gameObject);
		}
	}

	/// <summary>
	/// Releases each platform model, the player model and the baked texture, and finally this scene
	/// object.
	/// </summary>
	public void ReleaseAll()
	{
		foreach (UIExploreStage stage in _platformList)
		{
			stage.ReleaseModel();
		}

		ReleaseSelfModel();

		PGResouceManage.Instance.DestroyRes(_bakeTexture, 0f);
		PGResouceManage.Instance.DestroyRes(gameObject);
	}

	private void ReleaseSelfModel()
	{
		if (_selfObj != null)
		{
			PGResouceManage.Instance.DestroyRes(_selfObj, 0f);
		}
	}

	/// <summary>
	/// With no guides and no normal stages, it requests init from the server, and the EXPLORE_INIT
	/// reply calls InitUI again. Otherwise, an explore in progress lays out the map, and one not
	/// started reopens the guide panel after closing any old one.
	/// </summary>
	private void InitUI(StageShowType showType = StageShowType.All_Effect)
	{
		PGExploreInfo exploreInfo = Game.getGame()._playerInfo._exploreInfo;
		if (exploreInfo._guideList.Count > 0 || exploreInfo._normalStageList.Count > 0)
		{
			if (exploreInfo._isInProgress)
			{
				InitMap(showType);
			}
			else
			{
				if (_guideUI != null)
				{
					_guideUI.Close();
				}
				GameObject prefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Explore/UI_Explore_Guide", ".prefab", typeof(GameObject), false) as GameObject;
				GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
				_guideUI = go.GetComponent<UIExploreGuide>();
				_guideUI.Init(OpenArmy, Close);
			}
		}
		else
		{
			Game.getGame().SendExploreInit(true);
		}

		// Runs on every path, including while waiting for server data; LoadSelfModel releases the
		// previous model first.
		StartCoroutine(LoadSelfModel());
	}

	/// <summary>
	/// Picks one of three outcomes. A finished explore clears the platforms and offers a reset. A
	/// floor whose stages are all PassAndBox plays the next-floor animation. Otherwise, stages are
	/// paired with platforms by index.
	/// </summary>
	private void InitMap(StageShowType showType = StageShowType.All_Effect)
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		PGExploreInfo exploreInfo = player._exploreInfo;

		RefreshUI();

		if (exploreInfo.IsFinish())
		{
			foreach (UIExploreStage stage in _platformList)
			{
				stage.ClearAll();
			}

			WSMessageBox.DoModal(AllDieConfirm, 1, Language.Get("提示"), Language.Get("您已经通关了，是否立即重置?"), Language.Get("立即重置"), Language.Get("取消"), false);
		}
		else if (CheckNext())
		{
			StartCoroutine(ShowNextAnim());
		}
		else
		{
			_curStageList = exploreInfo.GetCurStageList();
			// Stops at the shorter list, so with 3 stages and 4 platforms the fourth platform is
			// not initialized.
			for (int i = 0; i < _curStageList.Count && i < _platformList.Count; i++)
			{
				_platformList[i].Init(this, _curStageList[i], showType, ShakeCamera);
			}
		}
	}

	private void ShakeCamera()
	{
		iTween.ShakePosition(_camera.gameObject, iTween.Hash("amount", Vector3.one * 2,
			"time", 0.15f, "delay", 0.01f, "name", "cf_shake"));
	}

	public void RefreshUI()
	{
		if (_uiOperate != null)
		{
			_uiOperate.UpdateUI();
		}
	}

	/// <summary>
	/// Ignored while a box sequence runs; the flag stays set until ShowAwardConfirm.
	/// </summary>
	public void OpenBoxBack(int stageId)
	{
		if (!_isOpenBox)
		{
			_isOpenBox = true;
			StartCoroutine(OpenBox(stageId));
		}
	}

	/// <summary>
	/// Fades the view, enables the overlay camera and hides the player model. It then spawns the
	/// box under _posBox on the BattleSkill layer, so only the overlay camera draws it. The open
	/// request goes out two seconds later, and its reply leads to ShowAwardConfirm, which undoes
	/// these steps.
	/// </summary>
	private System.Collections.IEnumerator OpenBox(int stageId)
	{
		if (_objBox != null)
		{
			UnityEngine.Object.Destroy(_objBox);
		}
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0.3f, 0f);
		_maskCamera.enabled = true;

		yield return new WaitForSeconds(0.1f);

		if (_selfObj != null)
		{
			_selfObj.SetActive(false);
		}

		var refRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, "/package_Effect_baoxiang/Prefab/xinbaoxiang", ".prefab", typeof(GameObject), true));
		GameObject theBox = refRes.Obj as GameObject;

		theBox.transform.parent = _posBox.transform;
		theBox.transform.localPosition = Vector3.zero;
		theBox.transform.localScale = Vector3.one;
		theBox.transform.localEulerAngles = Vector3.zero;

		_objBox = theBox;

		NGUITools.SetLayer(_objBox, LayerMask.NameToLayer("BattleSkill"));

		yield return new WaitForSeconds(2.0f);
		Game.getGame().SendExploreOpenBox(stageId);
	}

	private System.Collections.IEnumerator LoadSelfModel()
	{
		ReleaseSelfModel();

		string strPath = Game.getGame()._playerInfo._modelPath;
		var refRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, strPath, ".prefab", typeof(GameObject), true));
		GameObject realPlayer = refRes.Obj as GameObject;

		realPlayer.transform.parent = _platformSelf.transform;
		realPlayer.transform.localPosition = Vector3.zero;
		realPlayer.transform.localScale = Vector3.one;
		realPlayer.transform.localEulerAngles = Vector3.zero;

		_selfObj = realPlayer;
	}

	/// <summary>
	/// Used as the guide panel's callback. It closes this scene before opening the army page and
	/// does nothing without an RPGManage.
	/// </summary>
	private void OpenArmy()
	{
		if (_rpgManage != null)
		{
			Close();
			_rpgManage.OpenPage(UIPageName.Army, 2, null);
		}
	}

	/// <summary>
	/// Blocked during the box sequence. The store's close callback refreshes the operate panel.
	/// </summary>
	public void OpenShop()
	{
		if (_isOpenBox)
		{
			return;
		}

		if (_rpgManage != null)
		{
			GameObject prefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIStorePanel", ".prefab", typeof(GameObject), false) as GameObject;
			GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
			UIStorePanel panel = go.GetComponent<UIStorePanel>();
			panel.init(27, CloseShopBack, _rpgManage, StoreType.armyProvisions);
		}
	}

	private void CloseShopBack(int temp)
	{
		RefreshUI();
	}

	public void ClickNext()
	{
		if (CheckNext())
		{
			StartCoroutine(ShowNextAnim());
		}
		else
		{
			WSMessageDlg.DoModal(Language.Get("需要先战胜他们才能进入下一层哦"), true);
		}
	}

	/// <summary>
	/// True only when at least one current stage exists and every one is PassAndBox; an empty list
	/// gives false.
	/// </summary>
	private bool CheckNext()
	{
		if (_curStageList.Count <= 0)
		{
			return false;
		}

		bool nextGoto = true;
		foreach (PGExploreStage info in _curStageList)
		{
			if (info._curState != ExploreEnemyState.PassAndBox)
			{
				nextGoto = false;
				break;
			}
		}
		return nextGoto;
	}

	/// <summary>
	/// Empties _curStageList before InitMap, so CheckNext returns false there and the new floor is
	/// laid out instead of looping into this animation. The two clips play one second apart, and
	/// ice refreshes 1.5 seconds after the new stages are set.
	/// </summary>
	private System.Collections.IEnumerator ShowNextAnim()
	{
		_curStageList.Clear();
		foreach (UIExploreStage stage in _platformList)
		{
			stage.ClearAll();
		}

		_animtor.Play("taizi_2");
		yield return new WaitForSeconds(1.0f);
		_animtor.Play("taizi_3");

		InitMap(StageShowType.None);

		yield return new WaitForSeconds(1.5f);
		foreach (UIExploreStage stage in _platformList)
		{
			stage.RefreshIce(StageShowType.None);
		}
	}

	/// <summary>
	/// When every general is dead, it offers a reset instead. Otherwise it stores a PVP_EXPLORE
	/// BattleInfo on Game, marks the game as in explore and opens the explore formation.
	/// </summary>
	public void Battle(int id)
	{
		if (_rpgManage != null)
		{
			PlayerInfo player = Game.getGame()._playerInfo;
			PGExploreInfo exploreInfo = player._exploreInfo;

			if (exploreInfo._isAllDie)
			{
				WSMessageBox.DoModal(AllDieConfirm, 1, Language.Get("提示"), Language.Get("你的武将已经全部阵亡，是否立即重置?"), Language.Get("立即重置"), Language.Get("取消"), false);
				return;
			}

			BattleInfo info = new BattleInfo();

			info._stageId = id;
			info._type = BattleType.PVP_EXPLORE;
			info._isLeft = true;
			info._battleSceneId = Game.getGame().GetRandomBattleSceneId();

			Game.getGame()._battleInfo = info;

			HideAll();
			Game.getGame()._inExplore = true;

			_rpgManage.OpenFormation(UIFormationType.Explore);
		}
	}

	/// <summary>
	/// Shared callback for the reset prompts. Button index 1 calls ResetAll with isRightNow true,
	/// which sends the reset when charges remain.
	/// </summary>
	private void AllDieConfirm(int state, int btnIndex)
	{
		if (btnIndex == 1)
		{
			ResetAll(true);
		}
	}

	/// <summary>
	/// With charges left, it either sends the reset or first asks for confirmation, and the confirm
	/// button calls back with isRightNow true. With none left, it compares _buyCount with the VIP
	/// level's _buyExpeditionCount. Under that limit it offers a purchase. At the limit it either
	/// points to a higher VIP level or, once the last VIP entry's count is reached too, reports no
	/// uses left.
	/// </summary>
	private void ResetAll(bool isRightNow = false)
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		PGExploreInfo exploreInfo = player._exploreInfo;

		if (exploreInfo._leftCount > 0) //有重置机会
		{
			if (isRightNow)
			{
				Game.getGame().SendExploreReset();
			}
			else
			{
				WSMessageBox.DoModal(AllDieConfirm, 1, Language.Get("提示"), Language.Get("重置将放弃当前进度，从新开始"), Language.Get("立即重置"), Language.Get("取消"), false);
			}
		}
		else
		{
			WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
			WSVIPInfo info = vipContainer.GetPrototype(player._VIP);
			// A VIP level with no prototype shows nothing.
			if (info != null) //次数用完
			{
				if (exploreInfo._buyCount >= info._buyExpeditionCount) //VIP buy count is not enough
				{
					WSVIPInfo lastLevelInfo = vipContainer._prototypeList[vipContainer._prototypeList.Count - 1];
					if (exploreInfo._buyCount >= lastLevelInfo._buyExpeditionCount) //is max now
					{
						WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), Language.Get("关闭"), null, false);
					}
					else
					{
						string helpText = Language.Get("升级到VIP{0}可以再次获得一个购买机会", vipContainer.GetAnotherChanceLevelForExplore(player._VIP));
						WSMessageBox.DoModal(ResetAllBuy, 1, Language.Get("提示"), helpText, Language.Get("升级VIP"), Language.Get("取消"), false);
					}
				}
				else
				{
					// Prices the next purchase: with _buyCount 1 and a limit of 3, it asks the
					// cost of purchase 2 and shows 2 purchases still available.
					int cost = vipContainer.GetCostByCountWithFunc(exploreInfo._buyCount + 1, WSVIPInfo.Func.Expedition);
					string helpText = Language.Get("是否花费{0}钻石购买一次重置机会?今日已重置{1}次还可以购买{2}次",
						cost.ToString(), exploreInfo._buyCount.ToString(), (info._buyExpeditionCount - exploreInfo._buyCount).ToString());
					WSMessageBox.DoModal(BuyCountConfirm, cost, Language.Get("提示"), helpText, Language.Get("确定"), Language.Get("取消"), false);
				}
			}
		}
	}

	public void ResetAllClick()
	{
		ResetAll();
	}

	private void ResetAllBuy(int state, int btnIndex)
	{
		if (btnIndex == 1)
		{
			_rpgManage.OpenPage(UIPageName.VIPIntro, 0, null);
		}
	}

	private void ResetAllConfirm(int state, int btnIndex)
	{
		if (btnIndex == 1)
		{
			Game.getGame().SendExploreReset();
		}
	}

	/// <summary>
	/// Checks the first argument as a diamond amount before sending the purchase; ResetAll passes
	/// the cost as the dialog's second DoModal argument.
	/// </summary>
	private void BuyCountConfirm(int m, int btnIndex)
	{
		if (btnIndex == 1)
		{
			if (!_rpgManage.CheckPlayerDiamond(m))
			{
				return;
			}
			Game.getGame().SendExploreBuyCount();
		}
	}

	/// <summary>
	/// Refused during the box sequence. Otherwise it hides the scene, notifies the owner through
	/// the close delegate, then releases the models and this object.
	/// </summary>
	public void Close()
	{
		if (_isOpenBox)
		{
			return;
		}

		HideAll();

		if (_closeDel != null)
		{
			_closeDel();
		}

		ReleaseAll();
	}

	/// <summary>
	/// Casts a ray from the explore camera through the touch point and forwards a platform hit to
	/// HandleClick. It returns true whenever that camera is enabled, hit or not.
	/// </summary>
	public override bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		if (_camera != null && _camera.enabled == true)
		{
			Ray ray = _camera.ScreenPointToRay(fingerPos);

			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				GameObject go = hit.collider.gameObject;
				Debuger.Log("collider name: " + go.name);
				UIExploreStage stage = go.GetComponent<UIExploreStage>();
				if (stage != null)
				{
					stage.HandleClick();
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Registers for server replies and touch input. OnDisable undoes both, but skips the touch
	/// manager while that manager reports it is being destroyed.
	/// </summary>
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
		FingerEventManage.Instance.AddFingerEvent(this);
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
		if (!FingerEventManage.IsDestroying)
		{
			FingerEventManage.Instance.RemoveFingerEvent(this);
		}
	}

	/// <summary>
	/// Each reply is applied only when messageResponse.state is 0; any other state shows the
	/// server's message.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		switch ((CMD)cmd)
		{
			case CMD.EXPLORE_CHANGE_GUIDE:
				var resp = ProtoBuf.Serializer.Deserialize<ExploreChangeGuideResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.EXPLORE_CHANGE_GUIDE, resp, (int)LogTYPE.INFO);
				if (resp.messageResponse.state == 0)
				{
					PGExploreInfo exploreInfo = Game.getGame()._playerInfo._exploreInfo;
					// Stores the new guide list and change cost, re-initializes an open guide
					// panel and requests a fresh money total.
					exploreInfo._changeGuideCost = resp.changeCost;
					exploreInfo._guideList = resp.guideInfos;

					if (_guideUI != null)
					{
						_guideUI.Init(OpenArmy, Close);
					}

					Game.getGame().SendRequestPlayerMoney(true);
				}
				else
				{
					WSMessageDlg.DoModal(resp.messageResponse.msg, true);
				}
				break;
			case CMD.EXPLORE_INIT:
				var resp2 = ProtoBuf.Serializer.Deserialize<ExploreInitResponse>(Game.BytesToStream(data));
				if (resp2.messageResponse.state == 0)
				{
					if (_guideUI != null)
					{
						_guideUI.Close();
					}
					// Closes the guide panel and reruns InitUI on the newly received data.
					InitUI(StageShowType.All_Effect);
				}
				break;
			case CMD.EXPLORE_OPEN_BOX:
				var resp3 = ProtoBuf.Serializer.Deserialize<ExploreAwardResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.EXPLORE_OPEN_BOX, resp3, (int)LogTYPE.INFO);
				if (resp3.messageResponse.state == 0)
				{
					PGExploreInfo boxExploreInfo = Game.getGame()._playerInfo._exploreInfo;
					// Updates the opened stage's state before showing the award panel. hpAdd is
					// scaled by 100 and truncated, so 0.255 becomes 25.
					boxExploreInfo.UpdateState(resp3.stageId);

					GameObject prefab = PGResouceManage.Instance.InstantiateRes("/package_UI/Explore/UI_Explore_Award", ".prefab", typeof(GameObject), false) as GameObject;
					GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
					UIExploreAward panel = go.GetComponent<UIExploreAward>();
					panel.Init(resp3.dropResult, (int)(resp3.hpAdd * 100), ShowAwardConfirm);
				}
				else
				{
					WSMessageDlg.DoModal(resp3.messageResponse.msg, true);

					// Even on failure, the box sequence is undone so that _isOpenBox is cleared.
					ShowAwardConfirm();
				}
				break;
			case CMD.EXPLORE_RESET:
				var resp4 = ProtoBuf.Serializer.Deserialize<ExploreResetResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.EXPLORE_RESET, resp4, (int)LogTYPE.INFO);
				if (resp4.messageResponse.state == 0)
				{
					// Clears the platforms and requests fresh explore data, whose EXPLORE_INIT
					// reply rebuilds the map.
					foreach (UIExploreStage stage in _platformList)
					{
						stage.ClearAll();
					}
					Game.getGame().SendExploreInit(true);
					Game.getGame().SendRequestPlayerMoney(true);
				}
				else
				{
					WSMessageDlg.DoModal(resp4.messageResponse.msg, true);
				}
				break;
			case CMD.EXPLORE_BUY_COUNT:
				var resp5 = ProtoBuf.Serializer.Deserialize<ExploreBuyCountResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.EXPLORE_BUY_COUNT, resp5, (int)LogTYPE.INFO);
				if (resp5.messageResponse.state == 0)
				{
					PlayerInfo player = Game.getGame()._playerInfo;
					PGExploreInfo buyExploreInfo = player._exploreInfo;
					// Mirrors the purchase locally: diamonds drop by the charged amount, and reset
					// charges and purchase count each rise by one.
					player._diamond -= resp5.costDiamond;

					buyExploreInfo._leftCount++;
					buyExploreInfo._buyCount++;

					RefreshUI();
				}
				else
				{
					WSMessageDlg.DoModal(resp5.messageResponse.msg, true);
				}
                break;
		}
	}

	/// <summary>
	/// Ends the box sequence: it clears the flag, removes the fade and overlay camera, destroys the
	/// box and shows the player model again. Its InitMap call moves to the next floor once every
	/// stage is PassAndBox.
	/// </summary>
	private void ShowAwardConfirm()
	{
		_isOpenBox = false;

		iTween.CameraFadeTo(0f, 0f);
		_maskCamera.enabled = false;

		if (_objBox != null)
		{
			UnityEngine.Object.Destroy(_objBox);
		}

		if (_selfObj != null)
		{
			_selfObj.SetActive(true);
		}

		InitMap(StageShowType.All_Effect);
	}
}
