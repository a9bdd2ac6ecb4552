/*
 * Builds and runs a battle scene on top of subclass hooks, driving it from loading through unit AI
 * to the end-of-battle camera. The Init coroutine creates a GeneralManage per unit under "self"
 * and "enemy" root objects, preloads their resources, loads the scene additively, builds the UI
 * and places the two formations. It then schedules UpdateGame on a fixed interval. Each tick
 * removes dead units, picks targets, avoids overlaps and advances unit states. Skills and combo
 * skills pause the battle, replay server-supplied buff results held in _unitSkillBuffList through
 * animation events, and resume once no skill is playing. Battle flow is gated on _status, but
 * SetStatus is an empty virtual here, so subclasses must maintain it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using ixteTro;

public class BattleManageBase : MonoBehaviour {

	/// <summary>
	/// Battle phases in order, numbered from 1. Several methods only act in RUN, PAUSE_SKILL or
	/// PAUSE_COMBO_SKILL.
	/// </summary>
	protected enum BattleStatus {
		BATTLE_STATUS_READY = 1,
		BATTLE_STATUS_BEGIN_ANI,
		BATTLE_STATUS_BEGIN_TALK,
		BATTLE_STATUS_RUN,
		BATTLE_STATUS_PAUSE_SKILL,
		BATTLE_STATUS_PAUSE_COMBO_SKILL,
		BATTLE_STATUS_PAUSE_PK,
		BATTLE_STATUS_END_ANI,	//播放死亡动画
		BATTLE_STATUS_END_WAIT,	//等待结果回应
		BATTLE_STATUS_END_TALK,	//末尾对话
		BATTLE_STATUS_END_RESULT,	//播放结果动画
		BATTLE_STATUS_END,		//播放完动画
		BATTLE_STATUS_ERROR,	//有错误，停止战斗
	};

	/// <summary>
	/// RUN means the result is still undecided. ResumeBattle, TryResumeBattle, EndPauseAfterCombo
	/// and OnSkillAnimEnd check for it before showing UI or ending the battle.
	/// </summary>
	protected enum BattleResultType {
		BATTLE_RESULT_RUN = 1,
		BATTLE_RESULT_VICTORY,
		BATTLE_RESULT_DEFEAT
	}

	/// <summary>
	/// Read by UpdateGame, PlaySkill, GetValidGeneralManage and TryResumeBattle to gate behaviour.
	/// Nothing in this class assigns it, because SetStatus is empty here.
	/// </summary>
	protected BattleManageBase.BattleStatus _status;

	/// <summary>
	/// Pending buff results of one skill cast (_gManage set) or one combo skill (_isComboSkill set,
	/// no manager). The record stays in _unitSkillBuffList until its animation plays the buffs out
	/// or the combo is shown.
	/// </summary>
	public class UnitSkillBuffInfo {
		public bool _isComboSkill = false;
		public WSComboSkillInfo _comboSkillInfo;
		public long _generalId;
		public GeneralManage _gManage;
		public List<ixteTro.ReleaseBuffInfo> _buffList;
		public List<long> _targetOfficerIds;

		/// <summary>
		/// Returns how many buffs remain, so DelSkillBuffInfo can drop the record when it reaches
		/// 0. A buff not in the list leaves the count unchanged.
		/// </summary>
		public int Remove(ixteTro.ReleaseBuffInfo buff) {
			_buffList.Remove(buff);
			return _buffList.Count;
		}

		/// <summary>
		/// Builds a new list holding only the buffs aimed at officer id, so damage numbers can be
		/// played per target during PlayAni.
		/// </summary>
		public  List<ixteTro.ReleaseBuffInfo> TargetBuffInfoList (long id) {
			List<ixteTro.ReleaseBuffInfo> list = new List<ixteTro.ReleaseBuffInfo> ();
			foreach (ixteTro.ReleaseBuffInfo buff in _buffList) {
				if (buff.officerId == id) {
					list.Add (buff);
				}
			}
			return list;
		}
	}

	protected Camera _mainCamera;
	protected Camera _skillCamera;
	/// <summary>
	/// Live own-side units. UpdateUnitDie removes dead ones each tick, so later lookups by id no
	/// longer find them.
	/// </summary>
	protected List<GeneralManage> _selfManageList = new List<GeneralManage> ();	//本方武将列表

	protected List<GeneralManage> _enemyManageList = new List<GeneralManage> ();	//敌方武将列表


	protected CameraFinger _cameraFinger;
	protected float _battleBeginTime;
	protected BattleInfo _battleInfo;
	protected UIBattleManage _uiBattleManage;
	/// <summary>
	/// Set to VICTORY or DEFEAT once the battle is decided. Skill-end paths then move to END_ANI
	/// instead of continuing.
	/// </summary>
	protected BattleManageBase.BattleResultType _resultType = BattleResultType.BATTLE_RESULT_RUN;

	protected GameObject selfGO;
	protected GameObject enemyGO;
	protected UIBattleAnimation _uiBattleAnim;
	protected SceneConfig _sceneConfig;
	/// <summary>
	/// Snapshots of living units from SaveCurUnitListState, searched by FindTempManage.
	/// </summary>
	protected List<GeneralLastState> _selfManageListTemp = new List<GeneralLastState> ();
	protected List<GeneralLastState> _enemyManageListTemp = new List<GeneralLastState> ();

	/// <summary>
	/// Buff results waiting for their skill animation. They are added by AddSkillBuffInfo and
	/// AddComboSkillBuffInfo, and removed as buffs are played or combos shown.
	/// </summary>
	protected List<BattleManageBase.UnitSkillBuffInfo> _unitSkillBuffList = new List<BattleManageBase.UnitSkillBuffInfo> ();

	public delegate void OnDelegateWithGeneralManage (GeneralManage g);

	/// <summary>
	/// Centre of the units killed in the finishing blow, created by HandleEndSlow for the camera to
	/// follow.
	/// </summary>
	protected GameObject _endSlowCenterObj;
	/// <summary>
	/// When the skill record stored here is played, its animation also starts the end camera and
	/// slow motion (see HandleEndSlow).
	/// </summary>
	protected BattleManageBase.UnitSkillBuffInfo _endSlowSkillinfo;
	protected CameraFadeGray _cameraFadeGray;
	protected bool _endCameraFadeGray = true;
	/// <summary>
	/// Loading-bar value captured in Start. UpdateLoadProgress adds the battle step on top of it.
	/// </summary>
	float	_curProgress;
	protected GameObject _generalsCenterObject;
	/// <summary>
	/// Log file path chosen in BeginBattleLog. WriteBattleLogLine appends to it.
	/// </summary>
	private string _strLogPath;
	/// <summary>
	/// Hook called by InitUI right after _uiBattleManage has been found.
	/// </summary>
	protected virtual void InitUIBattleManage ()
	{
	}
	protected virtual void SetStatus (BattleStatus status)
	{
		
	}
	/// <summary>
	/// Display info for every unit, filled by InitScenePosition and used by ShowKillPop to show
	/// kill tips.
	/// </summary>
	private List<GeneralUnitInfo> _generalUnitInfoList = new List<GeneralUnitInfo>();


	/// <summary>
	/// Static, so it is shared by every battle manager; Init resets it to 1 at the start of each
	/// battle.
	/// </summary>
	protected static int BLOOD_PROGRESS_COUNT = 1;
	/// <summary>
	/// Each call advances the counter by 10 and returns it. After a reset the calls return 11, 21,
	/// 31, and so on.
	/// </summary>
	public static int GetBloodProgressCount ()
	{
		BLOOD_PROGRESS_COUNT += 10;
		return BLOOD_PROGRESS_COUNT;
	}

	void Start () {
		// The progress value is captured before the battle adds its own share of the loading bar.
		_curProgress = Loading.Instance.CurProgress;
		SetStatus (BattleStatus.BATTLE_STATUS_READY);
	}

	void UpdateLoadProgress (float v)
	{
		// Maps battle-local progress v (0 to 1) onto the overall bar. For example, if the battle
		// step weighs 0.4 and loading stood at 0.5, then v = 0.91 gives 0.4 × 0.91 + 0.5 = 0.864.
		Loading.Instance.UpdateLoadProgress (GameProgress.GetStep (GameProgress.GameProgressStep.Step_battel) * v + _curProgress);
	}


	/// <summary>
	/// Loading coroutine. Progress runs 0 to 0.75 for prefab preloading, 0.75 to 0.82 for the scene
	/// package and 0.82 to 1.0 for the additive scene load. Units must exist before PreInitResource
	/// can list their resources. The scene must be loaded before Camera.main and SceneConfig can be
	/// found. UpdateGame only starts repeating at the very end.
	/// </summary>
	protected IEnumerator Init () {

		UpdateLoadProgress(0.0f);

		BeginBattleLog ();
		InitLog ();

		// The first guided battle pauses the scene and plays a prelude instead of the normal
		// opening animation.
		bool isFirstGuideBattle = false;
		PGGuideManage guideManage = Game.getGame ()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.FIRST_BATTLE)) {
			isFirstGuideBattle = true;
		}

		// Army units, and army units against skill effects, do not collide physically. Unit
		// spacing is handled by IsCoincideWithOthers instead.
		Physics.IgnoreLayerCollision( LayerMask.NameToLayer("army"),LayerMask.NameToLayer("army") );
		Physics.IgnoreLayerCollision( LayerMask.NameToLayer("army"),LayerMask.NameToLayer("BattleSkill") );

		Game.getGame()._respRoleUpgrade = null;
		// Reset per battle because the field is static.
		BLOOD_PROGRESS_COUNT = 1;
		_resultType = BattleResultType.BATTLE_RESULT_RUN;

		WSSceneInfo si = Game.getGame()._wsSceneInfoContainer.GetPrototype(_battleInfo._battleSceneId);

		//初始化武将和阵地
		InitBattleUnit();

		UpdateLoadProgress(0.0f);

		PreInitResource ();
		// Spends 75% of the battle's loading bar on the shared prefab preload.
		while (!PreLoadResources.Instance._loadResFinish) {
			UpdateLoadProgress(0.0f + PreLoadResources.Instance._progress * 0.75f);
			yield return null;
		}
		UpdateLoadProgress(0.75f);

		string scenePath = si._sceneName;
		// The scene name is normalised to carry the .unity extension before package lookup.
		if (!scenePath.EndsWith (".unity")) {
			scenePath += ".unity";
		}

		if (Global.IsDynamicLoad ()) {
			yield return StartCoroutine (PackageLoader.Instance.LoadSceneAsyn (scenePath, null));
		}
		UpdateLoadProgress(0.82f);

		AsyncOperation asy = Application.LoadLevelAdditiveAsync (PackageLoader.Instance.GetSceneNameShare(scenePath));
		if (asy != null ) {
			// The additive load fills the last 18% of the bar. One extra frame after isDone lets
			// the scene's objects start.
			while (asy.isDone == false) {
				UpdateLoadProgress(0.82f + 0.18f * asy.progress);
				yield return null;
			}
			if (asy.isDone == true) {
				yield return null;
			}
		}
			
		// Camera.main only appears once the loaded scene's camera is active, so this polls once
		// per frame.
		while (_mainCamera == null) {
			_mainCamera = Camera.main;
			yield return null;
		}

		_cameraFinger = _mainCamera.GetComponent<CameraFinger> ();

		_cameraFadeGray = _mainCamera.GetComponent<CameraFadeGray>();
		// The gray fade stays off until PlayEndSlow switches it on after a defeat.
		_cameraFadeGray.enabled = false;

		_sceneConfig = _mainCamera.GetComponent<SceneConfig> ();
		if (isFirstGuideBattle) {
			if (_sceneConfig != null) {
				_sceneConfig.PauseScene ();
			}
		}

		InitUI ();

		if (isFirstGuideBattle) {
			//加载序幕
			PGResultObject refObj = new PGResultObject();
			yield return StartCoroutine (PGResouceManage.Instance.InstantiateRes (refObj, "/package_Effect_xumu/Prefabs/xumu", ".prefab", typeof(GameObject), true));

			GameObject prelude = (GameObject)refObj.Obj;
			UIPrelude sc = prelude.GetComponent<UIPrelude> ();
			// The prelude calls FirstBattlePreludeBack when it finishes. The begin animation
			// status is not set in this branch.
			sc.Init (FirstBattlePreludeBack);

		} else {
			// Real-time PvP always skips the opening animation after 5 seconds. Other battles skip
			// after 1 second only when the player's skip setting is on.
			if (_battleInfo._type == BattleType.PVP_REAL_TIME) {
				_sceneConfig.StartMusic ();
				SetStatus (BattleStatus.BATTLE_STATUS_BEGIN_ANI);
				StartCoroutine (AutoSkipBeginAnim (5.0f));
			} else {
				_sceneConfig.StartMusic ();
				SetStatus (BattleStatus.BATTLE_STATUS_BEGIN_ANI);
				if (PGPlayerData.GetBool (PGPlayerData.KEY_BATTLE_ANIM_SKIP)) {
					StartCoroutine (AutoSkipBeginAnim (1.0f));
				}
			}
		}

		// The loading screen closes before unit models load. Units then load one at a time and are
		// forced to idle as each finishes.
		Loading.Instance.LoadingFinished ();

		foreach (GeneralManage g in _selfManageList) {
			g.InitResource ();
			while (g._loadResFinish == false) {
				yield return null;
			}
			g.ForceStatus(GeneralStatus.GENERAL_STATUS_IDLE);
		}
		foreach (GeneralManage g in _enemyManageList) {
			g.InitResource ();
			while (g._loadResFinish == false) {
				yield return null;
			}
			g.ForceStatus(GeneralStatus.GENERAL_STATUS_IDLE);
		}

		// Runs after every unit has loaded, so the formations and the kill-tip info cover all
		// units.
		InitScenePosition ();

		// Snapshot taken once the starting positions are final.
		SaveCurUnitListState ();


		// The repeating tick uses the configured interval both as the first delay and as the
		// period.
		InvokeRepeating ("UpdateGame", Game.getGame()._config.GameUpdateTime, Game.getGame()._config.GameUpdateTime);
	}

	/// <summary>
	/// Writes the battle parameters and both sides' units to the log. It only runs when logging is
	/// enabled and battle info exists.
	/// </summary>
	void InitLog ()
	{
		if (Global.LOG) {
			if (_battleInfo != null) {
				WriteBattleLogLine ("关卡id ：" + _battleInfo._stageId + " 关卡类型：" + _battleInfo._stageType + " 封地id" + _battleInfo._fiefId + " 战斗类型" + _battleInfo._type + "selfRoleId:" + _battleInfo._selfRoleId + "  enemyRoleId:" + _battleInfo._enemyRoleId);
				
				WriteBattleLogLine ("我方武将集合 ：");
				// Own units are looked up in the general prototype container. Enemy units below go
				// through GetGeneralProtype. Units without a prototype are left out of the log.
				foreach (BattleUnitInfo bu in _battleInfo._selfUnitList) {
					WSGeneralInfo g = Game.getGame ()._wsGeneralInfoContainer.GetPrototype (bu._dataId);
					if (g != null) {
						WriteBattleLogLine (g._name + " 武力：" + bu._force + " 智力:" + bu._intellect + " 血量：" + bu._hpCurrent + "/" + bu._hpTotal+ " 模型：" + g._model);
					}
				}
				
				WriteBattleLogLine ("敌方武将集合 ：");
				foreach (BattleUnitInfo bu in _battleInfo._enemyUnitList) {
					WSGeneralBaseInfo g = Game.getGame ().GetGeneralProtype (bu._dataId);
					if (g != null) {
						WriteBattleLogLine (g._name + " 武力：" + bu._force + " 智力:" + bu._intellect + " 血量：" + bu._hpCurrent + "/" + bu._hpTotal + " 模型：" + g._model);
					}
				}
			}
		}
	}

	/// <summary>
	/// Creates one shared UI panel object for all units' overhead UI. Each unit gets a GameObject
	/// on the army layer, placed at its formation offset under its side's root. Positions are
	/// local, so moving a root later moves the whole formation.
	/// </summary>
	void InitBattleUnit () {
		GameObject uiGameObject = new GameObject();
		uiGameObject.AddComponent<UIPanel>();
		uiGameObject.layer = LayerMask.NameToLayer("army");
		uiGameObject.transform.position = Vector3.zero;

		selfGO = new GameObject();
		selfGO.name = "self";
		enemyGO = new GameObject();
		enemyGO.name = "enemy";
		foreach (BattleUnitInfo bUnit in _battleInfo._selfUnitList) {
			WSGeneralBaseInfo g = Game.getGame ().GetGeneralProtype (bUnit._dataId);
			
			GameObject go = new GameObject ();
			go.name = g._name;
			go.layer = LayerMask.NameToLayer ("army");
			go.transform.parent = selfGO.transform;
			go.transform.Rotate (Vector3.zero);
			Vector3 pos = Global.GetFormationOffset (bUnit._formation);
			go.transform.localPosition = pos;
			
			GeneralManage gManage = go.AddComponent<GeneralManage> ();
			gManage.InitData (g, bUnit, uiGameObject);
			_selfManageList.Add (gManage);

		}
		foreach (BattleUnitInfo bUnit in _battleInfo._enemyUnitList) {
			WSGeneralBaseInfo g = Game.getGame ().GetGeneralProtype (bUnit._dataId);
			
			GameObject go = new GameObject ();
			go.name = g._name;
			go.layer = LayerMask.NameToLayer ("army");
			go.transform.parent = enemyGO.transform;
			go.transform.Rotate (Vector3.zero);
			Vector3 pos = Global.GetFormationOffset (bUnit._formation);
			go.transform.localPosition = pos;

			// NPC enemies take their tech level from the stage unit prototype. This must happen
			// before InitData, which receives bUnit.
			if (g._isNpc) {
				WSStageUnitInfo sInfo = Game.getGame()._wsStageUnitContainer.GetPrototypeByGeneralId(g._id);
				if (sInfo != null) {
					bUnit._techLevel = sInfo._techLevel;
				}
			}
			
			GeneralManage gManage = go.AddComponent<GeneralManage> ();

			gManage.InitData(g, bUnit, uiGameObject);
			_enemyManageList.Add (gManage);
		}
	}

	/// <summary>
	/// Both prefabs are loaded synchronously and attached under the centre anchor. The skip button
	/// starts hidden until PlayBattleBegin decides whether to show it.
	/// </summary>
	void InitUI ()
	{
		GameObject uiObject = (GameObject)PGResouceManage.Instance.InstantiateRes ("/package_UI/Battle/UIBattleMain", ".prefab", typeof(GameObject), false);
		GameObject ui = UIRootManage.AddChild (UIRootManage.Instance._anchorCenter.gameObject, uiObject, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		_uiBattleManage = ui.GetComponent<UIBattleManage>();
		InitUIBattleManage ();
		
		GameObject aniUiObj = (GameObject)PGResouceManage.Instance.InstantiateRes ("/package_UI/Battle/UIBattleAniPanel", ".prefab", typeof(GameObject), false);
		GameObject aniObj = UIRootManage.AddChild (UIRootManage.Instance._anchorCenter.gameObject, aniUiObj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		_uiBattleAnim = aniObj.GetComponent<UIBattleAnimation> ();
		_uiBattleAnim.ShowSkip (false);
	}

	/// <summary>
	/// 初始化士兵对战位置
	/// </summary>
	void InitScenePosition ()
	{
		// In scene 2 each side's root rides its ship until OnBattleBegin detaches them.
		if(_battleInfo._battleSceneId == 2) {//海军背景
			OceanScene oScene = _mainCamera.GetComponent<OceanScene>();
			selfGO.transform.parent = oScene._ship1.transform;
			enemyGO.transform.parent = oScene._ship2.transform;
		} 
		// Local transforms are reset so the formation centres below are exact offsets from the
		// parent.
		selfGO.transform.localPosition = Vector3.zero;
		selfGO.transform.localEulerAngles = Vector3.zero;
		selfGO.transform.localScale = Vector3.one;
		
		enemyGO.transform.localPosition = Vector3.zero;
		enemyGO.transform.localEulerAngles = Vector3.zero;
		enemyGO.transform.localScale = Vector3.one;

		//设置玩家阵位阵地位置
		if (_battleInfo._isLeft) {
			selfGO.transform.localPosition = _sceneConfig._formationCenter1;
			enemyGO.transform.localPosition = _sceneConfig._formationCenter2;
			enemyGO.transform.Rotate (new Vector3 (0, 180, 0));
		} else {
			selfGO.transform.localPosition = _sceneConfig._formationCenter2;
			selfGO.transform.Rotate (new Vector3 (0, 180, 0));
			enemyGO.transform.localPosition = _sceneConfig._formationCenter1;
		}
		
		// Both roots are dropped to world height 0 whatever the parent's height.
		Vector3 p = selfGO.transform.position;
		selfGO.transform.position = new Vector3 (p.x, 0, p.z);
		Vector3 p2 = enemyGO.transform.position;
		enemyGO.transform.position = new Vector3 (p2.x, 0, p2.z);

		// Rebuilt from scratch so ShowKillPop can resolve any unit id, including units that are
		// later removed from the live lists.
		_generalUnitInfoList.Clear ();
		foreach (GeneralManage g in _selfManageList) {
			_generalUnitInfoList.Add (GetGeneralUnitInfo (g));
		}
		foreach (GeneralManage g in _enemyManageList) {
			_generalUnitInfoList.Add (GetGeneralUnitInfo (g));
		}
	}

	/// <summary>
	/// Skips the begin animation after the given seconds, whether or not it has already ended.
	/// </summary>
	IEnumerator AutoSkipBeginAnim (float time) {
		yield return new WaitForSeconds (time);
		SkipBeginAnim ();
	}

	protected virtual void FirstBattlePreludeBack () {}

	/// <summary>
	/// Only the two enemy types count as the enemy side. Every other battle general type is treated
	/// as own side.
	/// </summary>
	GeneralUnitInfo GetGeneralUnitInfo (GeneralManage g) {
		GeneralUnitInfo gui = new GeneralUnitInfo ();

		gui._id = g.BattleUnitId;
		gui._name = g._name;
		gui._icon = g.GeneralInfoBase._icon;
		gui._qLevel = g._rankLevel;

		if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_AI ||
			g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL) {
			gui._isSelf = false;
		} else {
			gui._isSelf = true;
		}
		return gui;
	}

	/// <summary>
	/// Linear search. Returns null for ids not registered by InitScenePosition, for example before
	/// it has run.
	/// </summary>
	protected GeneralUnitInfo FindGeneralUnitInfo (long id) {
		foreach (GeneralUnitInfo g in _generalUnitInfoList) {
			if (g._id == id) {
				return g;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Adds a child camera with the same projection as the main camera. It clears only depth, draws
	/// only the BattleSkill layer and is ordered 0.5 above the main camera. Units moved onto that
	/// layer during skills are therefore drawn over the dimmed scene.
	/// </summary>
	void InitSkillCamera ()
	{
		GameObject skillCameraGO = new GameObject();
		skillCameraGO.name = "camera2";
		skillCameraGO.transform.parent = _mainCamera.transform;
		skillCameraGO.transform.localPosition = Vector3.zero;
		skillCameraGO.transform.localScale = Vector3.one;
		skillCameraGO.transform.localEulerAngles = Vector3.zero;
		
		_skillCamera = skillCameraGO.AddComponent<Camera>();
		_skillCamera.clearFlags = CameraClearFlags.Depth;
		_skillCamera.cullingMask = 1 << LayerMask.NameToLayer("BattleSkill");
		_skillCamera.fieldOfView = _mainCamera.fieldOfView;
		_skillCamera.nearClipPlane = _mainCamera.nearClipPlane;
		_skillCamera.farClipPlane = _mainCamera.farClipPlane;
		_skillCamera.depth = _mainCamera.depth + 0.5f;
	}

	/// <summary>
	/// Collects every prefab path the battle may need and hands the list to PreLoadResources. The
	/// same path can appear more than once when units share models or effects.
	/// </summary>
	protected void PreInitResource ()
	{
		//pre load resouce
		List<string> listTotal = new List<string>();
		List<string> list = new List<string>();
		foreach (GeneralManage g in _selfManageList) {
			PreLoadRes(list, g);
		}

		foreach (GeneralManage g in _enemyManageList) {
			PreLoadRes(list, g);
		}

		list.Add ("/package_Effect_tongyongjineng/Prefabs/tongyongjineng");

		// Combo skill animations are scanned for the effect paths their events use.
		foreach (WSComboSkillInfo combo in _battleInfo._myComboSkillList) {
			PreLoadAniEffect(list, combo._modelPath);
		}

		foreach (WSComboSkillInfo combo in _battleInfo._enemyComboSkillList) {
			PreLoadAniEffect(list, combo._modelPath);
		}

		list.Add("/package_Effect_youjuntishi/Prefab/youjuntishi");
		list.Add("/package_Effect_youjuntishi/Prefab/dijuntishi");

		PreLoadResources.Instance.PreLoadPrefab(list);
	}

	/// <summary>
	/// Adds one unit's resource paths to list: model, army model and archer bullet, skill buff
	/// effects, talent effects, animation event effects and charge effects.
	/// </summary>
	private void PreLoadRes (List<string> list, GeneralManage g)
	{
		WSSkillInfo skill = g.ActiveSkill;
		
		list.Add(g.GeneralInfoBase.ModelPath());
		
		//加载普攻 弓箭飞行 终结刀光 终结地面特效  
		PlayerInfo pInfo = Game.getGame()._playerInfo;

		// The army model is skipped only in PVP_EXPLORE when quality is not 2 and the unit has a
		// boss effect without an army.
		if (Global.CurGameQuality == 2 || _battleInfo._type != BattleType.PVP_EXPLORE 
			|| g._bossEffectInfo == null || g._bossEffectInfo._withArmy) {//没有boss光效或加载了兵种光效
			WSArmyInfo armyInfo = Game.getGame()._wsArmyInfoContainer.GetPrototype(g.ArmyType);
			if (armyInfo != null) {
				// Own and friendly units use the regular army model. Others use the enemy variant,
				// chosen by tech level.
				if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF 
					|| g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND) {
					list.Add (armyInfo.GetModelPath (armyInfo._armyModel, g._techLevel));
				} else {
					list.Add (armyInfo.GetModelPath (armyInfo._armyModleEnemy, g._techLevel));
				}
				if (g.ArmyType == ArmyType.ARMY_TYPE_GONG) {
					list.Add(armyInfo._bulletModel);
				}
			}
		}

		// Buffs and talents with no prototype, or whose effect has none, add nothing.
		foreach (int buffId in skill._buffList) {
			WSBuffInfo buff = Game.getGame()._wsBuffInfoContainer.GetPrototype(buffId);
			if (buff == null)
				continue;
			
			WSBuffEffectInfo effectInfo = buff.BuffEffectInfo;
			if (effectInfo != null && effectInfo.HasEffect) {
				list.Add(effectInfo._effectPath);
			}
		}
		
		//天赋特效
		foreach (int talentId in g._talentList) {
			WSTalentInfo talent = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId);
			if (talent == null)
				continue;

			
			WSBuffEffectInfo effectInfo = talent.BuffEffectInfo;
			if (effectInfo != null && effectInfo.HasEffect) {
				list.Add(effectInfo._effectPath);
			}
		}
		
		PreLoadAniEffect(list, g.GeneralInfoBase.ModelPath());
		//突击预加载--------
		if (g.NavigationType == TeamType.frontAttack
		    || g.NavigationType == TeamType.leftAttack
		    || g.NavigationType == TeamType.rightAttack
		    || g.NavigationType == TeamType.advancedPike) {
			// Cavalry get the cavalry charge pair. Every other army type gets the spear charge
			// pair.
			if (g.ArmyType == ArmyType.ARMY_TYPE_QI) {
				list.Add ("package_Effects_tuji/Prefab/tuji");
				list.Add ("package_Effects_tuji/Prefab/zhuangji");
			} else {
				list.Add ("package_Effects_tuji/Prefab/qiangbingtuji");
				list.Add ("package_Effects_tuji/Prefab/qiangbingzhuangji");
			}
		}

	}
	/// <summary>
	/// Adds the effect path of every event with one, across all clips of the animation at pathStr.
	/// An unknown animation adds nothing.
	/// </summary>
	private void PreLoadAniEffect (List<string> list, string pathStr)
	{
		PGAni pgAni = PGAniTool.Instance.GetPGAni (pathStr);
		if (pgAni == null) {
			return;
		}
		foreach (PGAni.PGAniClip clip in pgAni._list) {
			foreach (PGAni.PGAniEvent evt in clip._list) {
				if (!string.IsNullOrEmpty(evt._effectPath)) {
					string path = string.Empty;
					path = evt._effectPath;
					list.Add (path);
				}
			}
		}
	}

	/// <summary>
	/// Loads a clip synchronously, plays it and schedules the loaded object for destruction after
	/// the clip's length.
	/// </summary>
	protected void PlayAudio (string path) {
		UnityEngine.Object o =  PGResouceManage.Instance.InstantiateRes (path, ".mp3", typeof(AudioClip), true);

		if (o != null) {
			AudioClip audioClip = (AudioClip)o;
			SoundManage.PlaySound(audioClip);
			PGResouceManage.Instance.DestroyRes(o, audioClip.length);
		}
	}

	/// <summary>
	/// Locks the camera for the opening animation and routes the scene's end-of-animation callback
	/// to OnBattleBeginEnd. The skip button is shown only outside the first guided battle and
	/// real-time PvP.
	/// </summary>
	protected void PlayBattleBegin ()
	{
		if (_cameraFinger != null) {
			_cameraFinger.LockMove();
		}
		if (_sceneConfig != null) {
			_sceneConfig._delegate = OnBattleBeginEnd;
		}
		
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.FIRST_BATTLE)) {//新手引导不显示跳过按钮
		} else if (_battleInfo._type == BattleType.PVP_REAL_TIME) {
			
		} else if (_battleInfo._type != BattleType.PVP_REAL_TIME) {//实时pk不要跳过按钮
			_uiBattleAnim.InitSkipDel (SkipBeginAnim);
			_uiBattleAnim.ShowSkip (true);
		} 
	}
	
	protected virtual void OnBattleBeginEnd ()
	{
		if (_uiBattleAnim != null) {
			_uiBattleAnim.ShowSkip(false);
		}
		//实时PK,后边的人先被召唤
		if (_battleInfo._type == BattleType.PVP_REAL_TIME && !_battleInfo._isLeft) {
			if (_mainCamera != null) {
				Vector3 pos = _mainCamera.gameObject.transform.position;
				Vector3 r = _mainCamera.gameObject.transform.localEulerAngles;
				_mainCamera.gameObject.transform.position = new Vector3(-pos.x, pos.y, -pos.z);
				_mainCamera.gameObject.transform.localEulerAngles = new Vector3(r.x, 180 + r.y, r.z);
			}
		}
	}
	
	private void SkipBeginAnim ()
	{
		if (_sceneConfig != null) {
			_sceneConfig.SkipAnim();
		}
	}
	
	
	/// <summary>
	/// Start of actual combat. Formations leave the ships, the camera and skill camera are set up,
	/// units are told the battle began, and the camera follows the centre of all units. The status
	/// then depends on battle type.
	/// </summary>
	protected virtual void OnBattleBegin ()
	{
		if(_battleInfo._battleSceneId == 2) {//海军背景
			selfGO.transform.parent = null;
			enemyGO.transform.parent = null;
		}

		if (_cameraFinger != null) {
			_cameraFinger.ON ();
		}
		
		InitSkillCamera ();

		foreach (GeneralManage g in _selfManageList) {
			g.OnBattleBegin();
		}
		foreach (GeneralManage g in _enemyManageList) {
			g.OnBattleBegin();
		}
		
		UpdateGeneralsCenterPosition ();
		if (_cameraFinger != null) {
			_cameraFinger.FollowTarget(_generalsCenterObject.transform, 4);
		}
		_uiBattleManage.Appear (true);

		// Real-time PvP does not enter RUN here. It either stops with an error when the opponent
		// is offline, or reports loading complete to the server.
		if (_battleInfo._type == BattleType.PVP_REAL_TIME) {
			PlayerInfo pInfo =  Game.getGame()._playerInfo;
			if (pInfo._skyLadderInfo._isEnemyOffline) {
				SetStatus(BattleStatus.BATTLE_STATUS_ERROR);
				WSMessageBox.DoModal (new WSMessageBoxDelegate(PvpOfflineExistConfirm), 0, Language.Get("提示"), Language.Get ("对方已经掉线"),
				                      Language.Get ("确定"), null, false);
			} else {
				Game.getGame().SendPvpLoadFinish();
			}
			//发送加载完成
			Debuger.Log("Send load finish");
		} else {
			PGWorldMine worldMine = Game.getGame()._playerInfo._societyInfo._worldMineInfo;
			// A world-mine robbery that the server has already ended early goes straight to the
			// defeat result.
			if (_battleInfo._type == BattleType.PVP_WORLD_MINE_ROB && worldMine._robFightEndEarlyResp != null) {
				_resultType = BattleResultType.BATTLE_RESULT_DEFEAT;
				SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
			} else {
				// Timestamps in WriteBattleLogLine are measured from this moment.
				_battleBeginTime = Time.realtimeSinceStartup;
				SetStatus(BattleStatus.BATTLE_STATUS_RUN);
			}
		}
	}

	/// <summary>
	/// Dialog callback. Without a drop response from the server, the battle stays in the error
	/// status.
	/// </summary>
	protected void PvpOfflineExistConfirm (int userData, int btnIndex) {
		PGSkyLadderInfo skyLadderInfo = Game.getGame()._playerInfo._skyLadderInfo;
		if (skyLadderInfo._dropResp != null) {
			if (skyLadderInfo._dropResp.isVictory) {
				_resultType = BattleResultType.BATTLE_RESULT_VICTORY;
			} else {
				_resultType = BattleResultType.BATTLE_RESULT_DEFEAT;
			}
			SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
		}
	}

	/// <summary>
	/// Records a combo skill's server results for ShowComboSkill to play. Returns null when the
	/// combo id has no prototype. The record is owned by _unitSkillBuffList until
	/// DelComboSkillBuffInfo removes it.
	/// </summary>
	protected BattleManageBase.UnitSkillBuffInfo AddComboSkillBuffInfo (long roleId, int comboSkillId, List<ixteTro.ReleaseBuffInfo> buffList, List<long> targetOfficerIds)
	{
		//为攻击方武将和结果集添加
		WSComboSkillInfo comboSkill = Game.getGame()._wsComboSkillInfoContainer.GetPrototype(comboSkillId);
		if (comboSkill == null)
			return null;
		
		BattleManageBase.UnitSkillBuffInfo info = new BattleManageBase.UnitSkillBuffInfo();
		info._gManage = null;
		info._generalId = roleId;
		info._isComboSkill = true;
		info._comboSkillInfo = comboSkill;
		info._buffList = buffList;
		info._targetOfficerIds = targetOfficerIds;
		string strTemp = string.Empty;
		// Builds a debug string of "id,name:" per target. Unknown ids get an empty name.
		foreach (long id in targetOfficerIds) {
			strTemp += id;
			strTemp += ",";
			GeneralManage target = FindGeneralManage (id);
			strTemp += target != null ? target._name : string.Empty;
			strTemp += ":";
		} 
		Debug.Log ("合击技击中了  : " + strTemp);
		_unitSkillBuffList.Add(info);

		if (Global.LOG) {
			string strLog = "组合技 ：" + comboSkill._skillInfo._name + " 击中了：";
			foreach (ixteTro.ReleaseBuffInfo buff in buffList) {
				WSBuffInfo bInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(buff.buffId);
				string buffName = buff.buffType.ToString();
				if (bInfo != null) {
					buffName = bInfo._name;
				}
				
				GeneralManage g = FindGeneralManage(buff.officerId);
				strLog += "\"";
				strLog += g._name;
				strLog += "\"";
				strLog += "buff : ";
				strLog += buffName;
				strLog += " 值：";
				strLog += buff.value;
				strLog += " ";
			}
			WriteBattleLogLine (strLog);
		}
		return info;
	}

	/// <summary>
	/// First combo record with this id. Records of ordinary skills are never matched.
	/// </summary>
	protected BattleManageBase.UnitSkillBuffInfo FindComboSkillBuffInfo (int comboSkillId)
	{
		foreach (BattleManageBase.UnitSkillBuffInfo info in _unitSkillBuffList) {
			if (info._isComboSkill && info._comboSkillInfo._id == comboSkillId) {
				return info;
			}
		}
		return null;
	}
	/// <summary>
	/// Removes only the first matching combo record.
	/// </summary>
	protected void DelComboSkillBuffInfo (int comboSkillId)
	{
		BattleManageBase.UnitSkillBuffInfo info = null;
		foreach (BattleManageBase.UnitSkillBuffInfo i in _unitSkillBuffList) {
			if (i._isComboSkill && i._comboSkillInfo._id == comboSkillId) {
				info = i;
				break;
			}
		}
		if (info != null) {
			_unitSkillBuffList.Remove(info);
		}
	}

	/// <summary>
	/// Records one general's skill results for OnSkillAnimStart to play. Returns null when the
	/// general is not in either live list. The stored list is the caller's list object, so removals
	/// through DelSkillBuffInfo change it.
	/// </summary>
	protected BattleManageBase.UnitSkillBuffInfo AddSkillBuffInfo (long generalId, List<ixteTro.ReleaseBuffInfo> buffList, List<long> targetOfficerIds)
	{
		//为攻击方武将和结果集添加
		GeneralManage g = FindGeneralManage (generalId);
		if (g == null) {
			return null;
		}
		
		BattleManageBase.UnitSkillBuffInfo info = new BattleManageBase.UnitSkillBuffInfo();
		info._gManage = g;
		info._generalId = generalId;
		info._buffList = buffList;
		info._isComboSkill = false;
		info._comboSkillInfo = null;
		info._targetOfficerIds = targetOfficerIds;
		string strTemp = string.Empty;
		foreach (long id in targetOfficerIds) {
			strTemp += id;
			strTemp += ",";
			GeneralManage target = FindGeneralManage (id);
			strTemp += target != null ? target._name : string.Empty;
			strTemp += ":";
		} 
		Debug.Log ("技击中了  : " + strTemp);
		_unitSkillBuffList.Add(info);

		if (Global.LOG) {
			string strLog = GetTeamNameLog (g) + g._name + " 释放技能 ：" + g.ActiveSkill._name + " 击中了：";
			foreach (ixteTro.ReleaseBuffInfo buff in buffList) {
				WSBuffInfo bInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(buff.buffId);
				string buffName = buff.buffType.ToString();
				if (bInfo != null) {
					buffName = bInfo._name;
				}
				
				GeneralManage g2 = FindGeneralManage(buff.officerId);
				strLog += "\"";
				strLog += g2._name;
				strLog += "\"";
				strLog += "buff : ";
				strLog += buffName;
				strLog += " 值：";
				strLog += buff.value;
				strLog += " ";
			}
			WriteBattleLogLine (strLog);
		}
		
		return info;
	}
	
	/// <summary>
	/// Returns the oldest ordinary-skill record for the general, since records are appended in
	/// order.
	/// </summary>
	protected BattleManageBase.UnitSkillBuffInfo FindSkillBuffInfo (long generalId)
	{
		foreach (BattleManageBase.UnitSkillBuffInfo info in _unitSkillBuffList) {
			if (!info._isComboSkill && info._generalId == generalId) {
				return info;
			}
		}
		return null;
	}
	/// <summary>
	/// Removes one played buff and drops the record once it is empty. For a record holding 2 buffs,
	/// the first call leaves 1 and keeps it, and the second leaves 0 and removes it.
	/// </summary>
	protected void DelSkillBuffInfo (long generalId, ixteTro.ReleaseBuffInfo buff)
	{
		BattleManageBase.UnitSkillBuffInfo info = null;
		foreach (BattleManageBase.UnitSkillBuffInfo i in _unitSkillBuffList) {
			if (!i._isComboSkill && i._generalId == generalId) {
				info = i;
				break;
			}
		}
		if (info != null) {
			int count = info.Remove (buff);
			if (count <= 0) {
				_unitSkillBuffList.Remove (info);
			}
		}
	}
	/// <summary>
	/// Drops the general's first ordinary-skill record whatever buffs remain in it.
	/// </summary>
	protected void DelSkillBuffInfo (long generalId)
	{
		BattleManageBase.UnitSkillBuffInfo info = null;
		foreach (BattleManageBase.UnitSkillBuffInfo i in _unitSkillBuffList) {
			if (!i._isComboSkill && i._generalId == generalId) {
				info = i;
				break;
			}
		}
		if (info != null) {
			_unitSkillBuffList.Remove (info);
		}
	}

	/// <summary>
	/// Picks the unit in the front row closest to that row's average x. The front row is all units
	/// sharing the smallest absolute z, compared with exact float equality. list must not be empty,
	/// because list[0] is read. Example: z values 3, 3, 5 with x values -2, 4, 1 give a row of x -2
	/// and 4, an average of 1 and a tied distance of 3. The later unit, x = 4, wins because ties
	/// overwrite retGM.
	/// </summary>
	protected GeneralManage MostFrontPoint(List<GeneralManage> list)
	{
		List<GeneralManage> tempList = new List<GeneralManage> ();

		//找到最前排
		float minz = Mathf.Abs (list[0].MyTransform.position.z);
		float sum = 0;
		foreach (GeneralManage g in list) {
			float tempZ = Mathf.Abs (g.MyTransform.position.z);
			if (tempZ < minz) {
				tempList.Clear ();
				sum = 0;
				minz = tempZ;
			}
			if (tempZ == minz) {
				sum += g.MyTransform.position.x;
				tempList.Add(g);
			}
		}

		//求最前排点x坐标平均数 
		float averageX  = sum / tempList.Count;
		//找与X轴距离最近的点
		float value = Mathf.Abs (tempList [0].MyTransform.position.x - averageX);
		float minDistance = value;
		GeneralManage retGM = null;
		foreach (GeneralManage g in tempList) {
			value = Mathf.Abs (g.MyTransform.position.x - averageX);
			if (value < minDistance) {
				minDistance = value;
			}
			if (value == minDistance) {
				retGM = g;
			}
		}

		return retGM;
	}

	/// <summary>
	/// Dead units are collected first and removed afterwards, so the list is not changed while it
	/// is being enumerated. Each one is marked dead in the UI.
	/// </summary>
	protected void UpdateUnitDie (List<GeneralManage> unitList) {
		List<GeneralManage> dieList = new List<GeneralManage> ();
		foreach (GeneralManage g in unitList) {
			if (g.IsDie ()) {
				dieList.Add (g);
			}
		}

		foreach (GeneralManage g in dieList) {
			_uiBattleManage.UpdateGeneralStatus(g.BattleUnitId.ToString(), E_BattleGeneralsStatus.Death);
			unitList.Remove(g);
		}
		dieList.Clear ();
	}

	/// <summary>
	/// Every unit commits its NextStatus before any unit updates, so changes decided this tick take
	/// effect together.
	/// </summary>
	protected void UpdateUnitStatus(List<GeneralManage> unitList) {
		//设置下一个状态
		foreach(GeneralManage g in unitList) {
			g.SetNextStatus(g.NextStatus);
		}
		
		//更新状态
		foreach (GeneralManage g in unitList) {
			g.UpdateGame(Game.getGame()._config.GameUpdateTime);
		}
	}

	/// <summary>
	/// Target AI in three passes over unitList. The first drops targets that have died. The second
	/// chooses targets and defaults to navigation. The third switches to attack when the target is
	/// within attack radius. Real-player enemy units are skipped, and so are units in forced MOVE.
	/// </summary>
	protected void UpdateUnitAttack (List<GeneralManage> unitList, List<GeneralManage> targetList) {
		foreach(GeneralManage g in unitList) {
			if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL) {
				continue;
			}
			if (g.IsDie() || g.TargetGeneral == null || g.Status == GeneralStatus.GENERAL_STATUS_MOVE) {
				continue;
			}
			if (g.TargetGeneral.IsDie()) {
				g.TargetGeneral = null;
				g.NextStatus = GeneralStatus.GENERAL_STATUS_IDLE;
			}
		}
		
		foreach(GeneralManage g in unitList) {
			if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL ||
				g.IsDie () || g.GetFreeze ()) {
				continue;
			}
			if (g.GetFreeze ()) {
				g.CleanFreezeBuff();
				if(g.ContainBuff(BuffType.giddiness)) {
					continue;
				}
				g.EndFreeze();
				_uiBattleManage.StopGeneralStatus(g.BattleUnitId.ToString(), E_BattleGeneralsStatus.Vertigo);
			} 
			if (g.TargetGeneral == null && g.Status != GeneralStatus.GENERAL_STATUS_MOVE) {
				g.TargetGeneral = ChooseTargetInList (g, targetList);
			}
			if (g.TargetGeneral != null) {
				if (g.Status != GeneralStatus.GENERAL_STATUS_MOVE) {
					g.NextStatus = GeneralStatus.GENERAL_STATUS_NAVIGATION;
				}
			} else {
				// With no target, a unit idles only when the opposing list is empty, and otherwise
				// keeps navigating.
				if (targetList.Count <= 0) {
					g.NextStatus = GeneralStatus.GENERAL_STATUS_IDLE;
				} else {
					g.NextStatus = GeneralStatus.GENERAL_STATUS_NAVIGATION;
				}
			}
		}
		
		foreach(GeneralManage g in unitList) {
			if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL || g.GetFreeze ()) {
				continue;
			}
			if (g.IsDie () ||  g.TargetGeneral == null || g.Status == GeneralStatus.GENERAL_STATUS_MOVE) {
				continue;
			}
			
			// Squared distances are compared. With attack radius 3, a target at squared distance 9
			// or less is attacked.
			if (g.AttackRadius() * g.AttackRadius() >= g.SqrDistance(g.TargetGeneral.MyTransform.position)) {
				g.NextStatus = GeneralStatus.GENERAL_STATUS_ATTACK;
			} else {
				g.NextStatus = GeneralStatus.GENERAL_STATUS_NAVIGATION;
			}
		}
	}

	/// <summary>
	/// Returns false as soon as any unit in list lies inside self's born-forward rectangle.
	/// </summary>
	protected bool IsEnemyTeamEnd (GeneralManage self, List<GeneralManage> list)
	{
		GeneralManage ga = null;
		foreach (GeneralManage g in list) {
			if (self.IsInBornForwardRect(g.MyTransform.position)) {
				return false;
			}
		}
		return true;
	}
	//列队找人
	protected GeneralManage ChooseTargetInList (GeneralManage self, List<GeneralManage> list)
	{
		//通过半径找
		GeneralManage target = null;
		float searchR = self.CurNavMeshRadius;
		if (self.CurNavMeshRadius < self.AttackRadius()) {
			searchR = self.AttackRadius();
		}
		target = ChooseTarget (self, searchR, list);
		if (target == null) {
			if(!self.IsInAutoRouting){
				searchR = 1000;
				target = ChooseTarget (self, searchR, list);
			}else if(!self.IsInBornRect()){
				//近战武将或 士气武将 士气武将攻击选择的阵列不同
				if (self.ArmyType == ArmyType.ARMY_TYPE_GONG || self.ArmyType == ArmyType.ARMY_TYPE_QIANG) {
					searchR = 1000;
					target = ChooseTarget (self, searchR, list);
				}else if (self.NavigationType == TeamType.pincer) {//导航方式为两翼包夹
					searchR = 1000;
					target = ChooseTarget (self, searchR, list);
				} else {//按大中小半径组织寻找对象
					Config c = Game.getGame()._config;
					//寻找小圆
					target = ChooseTarget (self, c._qiSearchSmallR, list);
					if (target == null) {
						//寻找大圆
						List<GeneralManage> gongList = new List<GeneralManage>();
						foreach (GeneralManage g in list) {
							if (g.ArmyType == ArmyType.ARMY_TYPE_GONG) {
								gongList.Add(g);
							}
						}
						target = ChooseTarget (self, c._qiSearchBigR, gongList);
						if (target == null) {
							//全图寻找
							searchR = 1000;
							target = ChooseTarget (self, searchR, list);
						}
					}
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Returns the closest unit whose squared x/z distance is strictly below radius squared. Null
	/// and invisible entries are skipped; null entries are logged with the list's contents. Returns
	/// null if none qualify.
	/// </summary>
	private GeneralManage ChooseTarget (GeneralManage self, float radius, List<GeneralManage> list)
	{
		//通过半径找
		GeneralManage target = null;
		float minDistance = float.MaxValue;
		foreach (GeneralManage g in list) {
			if (g == null) {
				Debug.LogError ("enemy null:" + self.name);
				foreach (GeneralManage t in list) {
					Debuger.Log (string.Empty + list.IndexOf (t));
					if (t != null)
						Debuger.Log (t.name);
				}
				continue;
			}
			if (g.getInvisible ()) {
				continue;
			}
			Vector2 pSelf = new Vector2 (self.MyTransform.position.x, self.MyTransform.position.z);
			Vector2 pOther = new Vector2 (g.MyTransform.position.x, g.MyTransform.position.z);
			float distance = (pSelf - pOther).sqrMagnitude;
			if (distance < radius * radius) {
				if (distance < minDistance) {
					target = g;
					minDistance = distance;
				}
			}
		}

		return target;
	}

	/// <summary>
	/// Searches own units, then enemies. Dead units removed by UpdateUnitDie are not found.
	/// </summary>
	public GeneralManage FindGeneralManage (long gId)
	{
		foreach (GeneralManage g in _selfManageList) {
			if (g.BattleUnitId == gId) {
				return g;
			}
		}
		foreach (GeneralManage g in _enemyManageList) {
			if (g.BattleUnitId == gId) {
				return g;
			}
		}
		return null;
	}

	/// <summary>
	/// Searches the snapshots from SaveCurUnitListState, so only units alive at that moment are
	/// found.
	/// </summary>
	public GeneralLastState FindTempManage (long gId)
	{
		foreach (GeneralLastState g in _selfManageListTemp) {
			if (g._id == gId) {
				return g;
			}
		}
		foreach (GeneralLastState g in _enemyManageListTemp) {
			if (g._id == gId) {
				return g;
			}
		}
		return null;
	}


	protected bool IsCoincideWithOthers (GeneralManage self, Vector3 pos)
	{
		bool ret = false;
		ret = IsCoincideInList (self, pos, _selfManageList);
		if (ret) {
			return true;
		}
		ret = IsCoincideInList (self, pos, _enemyManageList);
		return ret;
	}

	/// <summary>
	/// Overlap test against units standing still, which means attacking or idle. Self and self's
	/// own target are ignored. Two units overlap when the squared distance is below the square of
	/// their summed radii: radii 1 and 1.5 overlap under 6.25.
	/// </summary>
	protected bool IsCoincideInList (GeneralManage self, Vector3 pos, List<GeneralManage> targetList)
	{
		foreach (GeneralManage g in targetList) {
			if (g == self || g == self.TargetGeneral) {
				continue;
			}
			if (g.Status == GeneralStatus.GENERAL_STATUS_ATTACK || g.Status == GeneralStatus.GENERAL_STATUS_IDLE) {
				float sumR = self.Radius + g.Radius;
				if (g.SqrDistance(pos) < sumR * sumR) {
					return true;
				}
			}
		}
		return false;
	}




	/// <summary>
	/// Collision avoidance for every unit not frozen and not a real-player enemy, run before states
	/// are updated.
	/// </summary>
	protected void UpdateUnitConicide ()
	{
		foreach(GeneralManage g in _selfManageList) {
			if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL) {
				continue;
			}
			if (g.GetFreeze ()) {
				continue;
			}
			ConicideAfterForceMove (g);
		}
		foreach(GeneralManage g in _enemyManageList) {
			if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL) {
				continue;
			}
			if (g.GetFreeze ()) {
				continue;
			}
			ConicideAfterForceMove (g);
		}
	}

	//避免强制移动时碰撞
	protected void ConicideAfterForceMove (GeneralManage self)
	{
		//避免与敌人碰撞
		if (self.Status != GeneralStatus.GENERAL_STATUS_ATTACK
		    && self.NextStatus == GeneralStatus.GENERAL_STATUS_ATTACK
		    && self.TargetGeneral != null
		    && self.TargetGeneral.Status != GeneralStatus.GENERAL_STATUS_NAVIGATION
		    && self.TargetGeneral.Status != GeneralStatus.GENERAL_STATUS_MOVE) {
			
			int count = 3;//设定寻找的次数
			Vector3 willMove = Vector3.zero;
			if (self.GeneralInfoBase._armyType != ArmyType.ARMY_TYPE_GONG) {
				while(count > 0) {
					count--;
					willMove = self.TargetGeneral.GetAttackDirection(self.MyTransform) * self._attackCircleRadius + self.TargetGeneral.MyTransform.position;
					if (IsCoincideWithOthers (self, willMove)) {
						// Marking the direction dirty makes the target hand out a different
						// direction on the next try.
						self.TargetGeneral.MarkAttackDirectionAsDirty (self.MyTransform);
					} else {
						break;
					}
				}
			} else {//远尺武将冲上去距离为直接两倍半径
				float addR = self.Radius * 2;
				for (int i = 0; i < count; ++i) {
					willMove = self.MyTransform.position + addR * i * (self.TargetGeneral.MyTransform.position - self.MyTransform.position).normalized;
					if (IsCoincideWithOthers(self,  willMove)) {
						continue;
					} else {
						break;
					}
				}
			}
			
			// The force move only happens when the spot is more than 2r away. For radius 1, a spot
			// 3 away (squared 9 > 4) triggers it.
			float distance = self.SqrDistance(willMove);
			
			float moveDistance = self.Radius * 2;
			
			if (distance > moveDistance * moveDistance) {//只移动2r的距离
				List<Vector3> list = new List<Vector3>();
				list.Add(  willMove);
				self.ForceMove(list);
			}
		} 
	}

	/// <summary>
	/// Truncates each component toward zero to 3 decimals, then normalises. For example, (1.23456,
	/// 0, -0.0019) becomes (1.234, 0, -0.001) before normalising.
	/// </summary>
	protected Vector3 VectorFormat (Vector3 v)
	{
		Vector3 result = new Vector3 ();
		int down;
		float x = v.x;
		down = (int)(x * 1000);
		result.x = down / 1000.0f;
		
		float y = v.y;
		down = (int)(y * 1000);
		result.y = down / 1000.0f;
		
		float z = v.z;
		down = (int)(z * 1000);
		result.z = down / 1000.0f;
		
		return result.normalized;
	}
	
	
	/// <summary>
	/// Moves the camera-follow object to the average x/z of all live units at height 0. It is
	/// created once. If either side is empty it keeps its last position.
	/// </summary>
	protected void UpdateGeneralsCenterPosition ()
	{
		if (_generalsCenterObject == null) {
			_generalsCenterObject = new GameObject ("_generalsCenterObject");
		}
		
		if (_selfManageList.Count == 0 || _enemyManageList.Count == 0)
			return;
		
		Vector2 sum = Vector2.zero;
		foreach(GeneralManage g in _selfManageList){//取x和z
			sum.x += g.MyTransform.position.x;
			sum.y += g.MyTransform.position.z;
		}
		
		foreach(GeneralManage g in _enemyManageList){
			sum.x += g.MyTransform.position.x;
			sum.y += g.MyTransform.position.z;
		}
		
		int totalManageCount = _selfManageList.Count;
		totalManageCount += _enemyManageList.Count;
		
		_generalsCenterObject.transform.position = new Vector3 (sum.x / totalManageCount, 0, sum.y / totalManageCount);
	}

	/// <summary>
	/// Average x/z of the list at height 0, divided by the full count including null entries. An
	/// empty list gives Vector3.zero.
	/// </summary>
	protected Vector3 GetGeneralCenter (List<GeneralManage> generals)
	{
		if (generals.Count <= 0)
			return Vector3.zero;
		
		float sumX = 0;
		float sumZ = 0;
		foreach(GeneralManage g in generals){
			if (g != null) {
				sumX += g.MyTransform.position.x;
				sumZ += g.MyTransform.position.z;
			}
		}
		
		return new Vector3 (sumX / generals.Count, 0, sumZ / generals.Count);
	}

	/// <summary>
	/// Resolves a UI-supplied unit id string during combat only. It accepts only own, living
	/// generals and shows a message otherwise. long.Parse throws on a non-numeric string.
	/// </summary>
	protected GeneralManage GetValidGeneralManage (string str)
	{
		if (_status != BattleStatus.BATTLE_STATUS_RUN &&
		    _status != BattleStatus.BATTLE_STATUS_PAUSE_SKILL &&
		    _status != BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL) {
			return null;
		}
		long _generalId = long.Parse (str);
		
		GeneralManage g = FindGeneralManage (_generalId);
		
		if (g == null || g.Status == GeneralStatus.GENERAL_STATUS_DIE) {
			WSMessageDlg.DoModal(Language.Get("没有找到武将或无将死亡"), true);
			return null;
		}
		
		if (g._battleGeneralType != BattleGeneralType.BATTLE_GENERAL_SELF) {
			WSMessageDlg.DoModal (Language.Get ("武将出错"), true);
			return null;
		}
		return g;
	}

	protected void ShowGeneralsSkillRegion (string str)
	{
	}

	protected void HideGeneralsSkillRegion (string str)
	{
	}

	/// <summary>
	/// Always returns false, with tarGeneral set to null and radius to 0.
	/// </summary>
	public bool GetSkillRadius (GeneralManage curGeneral, out GeneralManage tarGeneral, out int radius)
	{
		tarGeneral = null;
		radius = 0;
		if (curGeneral == null) {
			return false;
		}
		return false;
	}

	/// <summary>
	/// Records id, status, target and facing of each living unit on both sides, replacing the
	/// previous snapshot.
	/// </summary>
	protected void SaveCurUnitListState ()
	{
		_selfManageListTemp.Clear ();
		GeneralLastState tempState;
		foreach (GeneralManage unit in _selfManageList) {
			if (unit.IsDie ())
				continue;
			tempState = new GeneralLastState ();
			tempState._id = unit.BattleUnitId;
			tempState._status = ConvertUnitStatus (unit.Status);
			tempState._target = unit.TargetGeneral;
			tempState._forward = unit.MyTransform.forward;
			_selfManageListTemp.Add (tempState);
		}
		
		_enemyManageListTemp.Clear ();
		foreach (GeneralManage unit in _enemyManageList) {
			if (unit.IsDie ())
				continue;
			tempState = new GeneralLastState ();
			tempState._id = unit.BattleUnitId;
			tempState._status = ConvertUnitStatus (unit.Status);
			tempState._target = unit.TargetGeneral;
			tempState._forward = unit.MyTransform.forward;
			_enemyManageListTemp.Add (tempState);
		}
	}
	
	/// <summary>
	/// Both MOVE and NAVIGATION map to move. Any status not listed maps to wait.
	/// </summary>
	protected ixteTro.UnitStatus ConvertUnitStatus (GeneralStatus status)
	{
		ixteTro.UnitStatus uStatus;
		switch (status) {
		case GeneralStatus.GENERAL_STATUS_IDLE:
			uStatus = ixteTro.UnitStatus.wait;
			break;
		case GeneralStatus.GENERAL_STATUS_MOVE:
			uStatus = ixteTro.UnitStatus.move;
			break;
		case GeneralStatus.GENERAL_STATUS_NAVIGATION:
			uStatus = ixteTro.UnitStatus.move;
			break;
		case GeneralStatus.GENERAL_STATUS_ATTACK:
			uStatus = ixteTro.UnitStatus.attack;
			break;
		case GeneralStatus.GENERAL_STATUS_DIE:
			uStatus = ixteTro.UnitStatus.dead;
			break;
		default:
			uStatus = ixteTro.UnitStatus.wait;
			break;
		}
		return uStatus;
	}
	
	void OnGUI ()
	{
	}
	
	/// <summary>
	/// Only real-time PvP counts as not PvE. UpdateGame then leaves enemy AI to the other player.
	/// </summary>
	protected bool isPve (BattleType type)
	{
		if (type == BattleType.PVP_REAL_TIME) {
			return false; 
		}
		return true;
	}
	
	/// <summary>
	/// After the hit delay and one more frame, finishes a death caused by this hit: it shows the
	/// kill tip, completes the death and gives the attacker kill morale. The extra frame lets buff
	/// damage scheduled at the same delay apply first. Self-kills and already completed deaths are
	/// ignored.
	/// </summary>
	private IEnumerator PlayHitListDie (float time, long attackerId, GeneralManage victim)
	{
		yield return new WaitForSeconds(time);
		yield return null;
		if (victim != null && victim.IsDie() && !victim._completeDie && attackerId != victim.BattleUnitId) {
			ShowKillPop(attackerId, victim.BattleUnitId);
			
			victim.DieComplete();
			GeneralManage attacker = FindGeneralManage(attackerId);
			// Units whose morale is synced are not given local kill morale.
			if (attacker != null && !attacker._isMoraleSync) {
				attacker.SetMorale(attacker._morale + Game.getGame()._config._battleKillMorale);
				_uiBattleManage.UpdateGeneralMorale(attacker.BattleUnitId.ToString(), attacker._moraleValue);
			}
		}
	}
	
	/// <summary>
	/// Plays each buff of a copy of the given list after the delay.
	/// </summary>
	private IEnumerator PlayBuffEffectDelay (float time, GeneralManage general, List<ixteTro.ReleaseBuffInfo> buffList)
	{
		yield return new WaitForSeconds(time);
		List<ReleaseBuffInfo> tempList = new List<ReleaseBuffInfo>();
		foreach (ixteTro.ReleaseBuffInfo buff in buffList) {
			tempList.Add(buff);
		}
		
		foreach (ixteTro.ReleaseBuffInfo buff in tempList) {
			PlayBuffEffect(general, buff);
		}
	}
	
	/// <summary>
	/// Applies one server buff to its target, shows its effect, then removes it from general's
	/// pending record. A defensive buff first shows the defence talent effect. If it has value 0 it
	/// was fully blocked and stops there.
	/// </summary>
	protected virtual void PlayBuffEffect (GeneralManage general, ixteTro.ReleaseBuffInfo buff)
	{	
		//计算士气
		GeneralManage bGeneral = FindGeneralManage(buff.officerId);
		if (bGeneral != null) {
			if (buff.isDefense) {
				bGeneral.PlaySpecialEffect (buff.defenseTalentId);
				if (buff.value == 0) {
					if (general != null) {
						DelSkillBuffInfo(general.BattleUnitId, buff);
					}
					return;
				}
			}
			
			float hp = 0;
			float morale = 0;
			float speed = 0;
			// Execute damage shows a number while the target survives. When it would drop HP to 0
			// or below, the attacker shows a text pop instead.
			if (buff.buffType == ixteTro.BuffType.zhanSha) {
				hp = buff.value;
				if (bGeneral.CurHP + buff.value > 0) {
					bGeneral.PlayNumberEffect(buff.buffType, (int)buff.value,string.Empty);
				} else {
					if (general != null) {
						general.PlayStrEffect(Language.Get("斩杀"));
					}
				}
			} else {
				bGeneral.PlayBuff(buff.buffType, (int)buff.value, buff.buffId);
			}
			{
				if (buff.buffType == 0 || buff.buffType == ixteTro.BuffType.hp || buff.buffType == ixteTro.BuffType.moreHp) {
					hp = buff.value;
				} else if (buff.buffType == ixteTro.BuffType.morale) {
					morale = buff.value;
				} else if (buff.buffType == ixteTro.BuffType.silence) {
					_uiBattleManage.UpdateGeneralStatus(bGeneral.BattleUnitId.ToString(), E_BattleGeneralsStatus.Silence);
				} else if (buff.buffType == ixteTro.BuffType.giddiness) {
					_uiBattleManage.UpdateGeneralStatus(bGeneral.BattleUnitId.ToString(), E_BattleGeneralsStatus.Vertigo);
				} else if (buff.buffType == ixteTro.BuffType.speed) {
					speed = buff.value;
				}
				
				if (morale != 0) {
					bGeneral.SetMorale(bGeneral._morale + (int)morale);
					bGeneral.SetMoraleServer(bGeneral._moralServer + (int)morale);
					_uiBattleManage.UpdateGeneralMorale(bGeneral.BattleUnitId.ToString(), bGeneral._moraleValue);
				}
				
				// Example: CurHP 500 and a buff value of -120 set HP to 380, and with MaxHP 1000
				// the bar shows 0.38.
				if (hp != 0) {
					float nextHp = bGeneral.CurHP + hp;
					bGeneral.SetHp(nextHp);
					_uiBattleManage.UpdateGeneralHP(bGeneral.BattleUnitId.ToString(), bGeneral.CurHP / bGeneral.MaxHP);
				}
				
				if (speed != 0) {
					bGeneral.CurSpeed += speed;
				} 
			}
		}
		
		if (general != null) {
			DelSkillBuffInfo(general.BattleUnitId, buff);
		}
	}
	
	/// <summary>
	/// Units still frozen stay paused. The battle UI reappears only while the result is undecided.
	/// </summary>
	public void ResumeBattle ()
	{
		if (_resultType == BattleResultType.BATTLE_RESULT_RUN) {
			_uiBattleManage.Appear (true);
		}
		
		foreach (GeneralManage g in _selfManageList) {
			if (!g.GetFreeze ()) {
				g.CancelPauseAll();
			}
		}
		foreach (GeneralManage g in _enemyManageList) {
			if (!g.GetFreeze ()) 
				g.CancelPauseAll();
		}
	}
	
	/// <summary>
	/// Pauses every unit except ignoreGeneral and units already playing a skill. ignoreGeneral is
	/// unpaused if it was paused.
	/// </summary>
	public void PauseBattle (GeneralManage ignoreGeneral = null)
	{
		foreach (GeneralManage g in _selfManageList) {
			if (g != ignoreGeneral &&
				!g.IsPlayingSkill) {
				g.PauseAll ();
			}
		}
		
		foreach (GeneralManage g in _enemyManageList) {
			if (g != ignoreGeneral &&
				!g.IsPlayingSkill) {
				g.PauseAll ();
			}
		}
		
		if (ignoreGeneral != null) {//可能是pauseself和 restorebattle
			if (ignoreGeneral.IsPause) {
				ignoreGeneral.CancelPauseAll ();
			}
		}
	}
	
	protected bool IsPlayingSkill ()
	{
		bool playSkill = false;
		foreach (GeneralManage g in _selfManageList) {
			if (g.IsPlayingSkill) {
				playSkill = true;
				break;
			}
		}
		
		foreach (GeneralManage g in _enemyManageList) {
			if (g.IsPlayingSkill) {
				playSkill = true;
				break;
			}
		}
		return playSkill;
	}
	
	/// <summary>
	/// Starts a unit's active skill during combat. It pauses everyone else, spends all the unit's
	/// morale, dims the screen and moves the unit to the BattleSkill layer so the skill camera
	/// draws it above the dimming.
	/// </summary>
	protected bool PlaySkill (GeneralManage g)
	{
		if (_status != BattleStatus.BATTLE_STATUS_RUN &&
		    _status != BattleStatus.BATTLE_STATUS_PAUSE_SKILL &&
		    _status != BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL) {
			WSMessageDlg.DoModal (Language.Get ("当前武将不在战斗状态"), true);
			return false;
		}
		
		SetStatus (BattleStatus.BATTLE_STATUS_PAUSE_SKILL);
		PauseBattle(g);
		
		g.PauseAudioSource ();
		g.SetMorale (0);
		g.SetIsPlayingSkill (true);
		_uiBattleManage.UpdateGeneralMorale (g.BattleUnitId.ToString(), g._moraleValue);
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (0.3f, 0);
		NGUITools.SetLayer (g.gameObject, LayerMask.NameToLayer ("BattleSkill"));
		WriteBattleLogLine(GetTeamNameLog(g) + g._name + " 释放技能：" + g.ActiveSkill._name + "时间：" + System.DateTime.Now.ToString("mmss"));
		return true;
	}
	
	/// <summary>
	/// Plays the stored results of this unit's skill over its "skill" clip. It does nothing without
	/// an animation, clip or pending record. Duration comes from the first S_SCALE_TIME event and
	/// defaults to 1 second. The end callback resumes the battle.
	/// </summary>
	protected void OnSkillAnimStart (long officerId)
	{
		GeneralManage g = FindGeneralManage (officerId);
		if (g == null || g._pgAni == null)
			return;
		
		PGAni.PGAniClip pgClip = g._pgAni.GetClip ("skill");
		if (pgClip == null) {
			return;
		}
		
		BattleManageBase.UnitSkillBuffInfo sInfo =  FindSkillBuffInfo(g.BattleUnitId);
		if (sInfo == null) {
			return;
		}
		
		float time = 1;
		foreach (PGAni.PGAniEvent evt in pgClip._list) {
			if (evt._type == WiEffectType.S_SCALE_TIME) {
				time = evt._time;
				break;
			}
		}
		
		g.PlaySkill (time, OnSkillAnimEnd);
		g._isMoraleSync = false;
		if (sInfo == _endSlowSkillinfo) {
			StartCoroutine(PlayEndFollowCamera(time));
		}
		PlayAni (pgClip, sInfo, g);
	}
	
	/// <summary>
	/// Replays a skill's results on its targets by event type. Unknown target ids are dropped. For
	/// multistep clips targets are hit nearest first, each 0.3 s after the previous one: an event
	/// at 0.5 s lands at 0.5, 0.8 and 1.1 s on three targets.
	/// </summary>
	private void PlayAni (PGAni.PGAniClip pgClip, BattleManageBase.UnitSkillBuffInfo sInfo, GeneralManage attacker = null, bool endPauseAuto = false, bool isSelfPlay = true)
	{
		
		List<GeneralManage> targetGs = new List<GeneralManage> ();
		foreach (long id in sInfo._targetOfficerIds) {
			GeneralManage g = FindGeneralManage(id);
			if (g != null) {
				targetGs.Add (g);
			}
		}
		
		if (targetGs.Count == 1) {
			GeneralManage targetG = targetGs[0];
			if (attacker != null && attacker != targetG) {
				attacker.MyTransform.LookAt(targetG.MyTransform);
			}
		}
		// SortDistance reads attacker's position, so multistep clips need an attacker.
		if (pgClip._type == WiAniEventProxy.T_ANI_EVT_TYPE.GENERAL_MULTISTEP) {
			SortDistance (attacker, targetGs);
		}
		
		foreach (PGAni.PGAniEvent evt in pgClip._list) {
			// The full-screen effect is centred on the targets and turned 180 degrees when the
			// enemy side plays it.
			if (evt._type == WiEffectType.T_ALL_EFFECT)//全屏特效
			{
				GameObject centerObj = new GameObject();
				centerObj.transform.position = GetGeneralCenter(targetGs);
				if (isSelfPlay){
					centerObj.transform.localRotation = Quaternion.Euler( new Vector3(0,0,0));
				}else{
					centerObj.transform.localRotation = Quaternion.Euler( new Vector3(0,180,0));
				}
				NGUITools.SetLayer(centerObj, LayerMask.NameToLayer("BattleSkill"));
				StartCoroutine(PlayEffect(evt._effectPath, centerObj, evt._time));
			} else if (evt._type == WiEffectType.CAMERA && pgClip._type != WiAniEventProxy.T_ANI_EVT_TYPE.GENERAL_MULTISTEP) {
				StartCoroutine(PlayEffect(evt._effectPath, _mainCamera.gameObject, evt._time));
			}
		}
		int i = 0;
		//碰到对象
		foreach (GeneralManage target in targetGs) {
			foreach (PGAni.PGAniEvent evt in pgClip._list) {
				float time = evt._time + i * 0.3f;
				switch (evt._type) {
				case WiEffectType.T_EFFECT:
					if (target != attacker) {
						target.PlayAniEffectDelay(evt._effectPath, evt._enumType, time, false);
					}
					if(sInfo == _endSlowSkillinfo){
						StartCoroutine (PlayEndSlow (evt._time));
					}
					break;
				case WiEffectType.T_COLOR:
					target.PlayColorDelay(time, evt._enumType);
					break;
				// Damage numbers, the automatic resume for combos (endPauseAuto) and the kill
				// check all run from this event. The kill check runs a frame after the damage.
				case WiEffectType.T_WORD:
					//赋值伤害 暴击
					//伤害飘字
					StartCoroutine (PlayBuffEffectDelay(time, attacker, sInfo.TargetBuffInfoList(target.BattleUnitId)));
					if (attacker == null && endPauseAuto) {
						StartCoroutine(EndPauseAfterCombo(sInfo._generalId, sInfo._comboSkillInfo._skillId, time));
					}
					//飘字要在致命突击结束以后 所以一定要放在T_WORLD下
					long attackId = 0;
					if (attacker != null) {
						attackId = attacker.BattleUnitId;
					}
					StartCoroutine (PlayHitListDie (time, attackId, target));
					break;
				case WiEffectType.T_BACK:
					if (attacker == null) {
						target.PlayHitBackDelay(time, target.MyTransform.rotation, false);
					} else {
						target.PlayHitBackDelay(time, attacker.MyTransform.rotation, true);
					}
					break;
				case WiEffectType.T_FLY:
					if (attacker == null) {
						target.PlayHitFlyDelay(time, target.MyTransform.rotation, false);
					} else {
						target.PlayHitFlyDelay(time, attacker.MyTransform.rotation, true);
					}
					break;
				case WiEffectType.T_UP:
					target.PlayHitUpDelay(time);
					break;
				case WiEffectType.SHAKE:
					target.PlayShakeDelay(time);
					break;
				case WiEffectType.S_BULLET_P:
				case WiEffectType.S_BULLET_L:
				case WiEffectType.S_BULLET_P2:
					
					// Bullets start from the caster record's unit node and fly to node 2 of the
					// target.
					RoleNode srcNode = sInfo._gManage.GetRoleNode(evt._enumType);
					RoleNode dst = target.GetRoleNode(2);
					
					sInfo._gManage.PlayBulletDelay(evt._effectPath, srcNode._tranform, time, 0.35f, dst._tranform, evt._type, false);
					break;
				case WiEffectType.CAMERA:
					if (pgClip._type == WiAniEventProxy.T_ANI_EVT_TYPE.GENERAL_MULTISTEP) {
						StartCoroutine(PlayEffect(evt._effectPath, _mainCamera.gameObject, time));
					}
					break;
				default:
					break;
				}
			}
			if (pgClip._type == WiAniEventProxy.T_ANI_EVT_TYPE.GENERAL_MULTISTEP) {
				i++;
			}
		}
	}
	
	
	/// <summary>
	/// Skill animation end. Resumes if possible, then calls AfterPlaySkillFinish for units not
	/// controlled by a real opponent while the battle is undecided.
	/// </summary>
	protected void OnSkillAnimEnd (GeneralManage g)
	{
		TryResumeBattle (g);
		if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL) {
			return;
		}
		if (_resultType == BattleResultType.BATTLE_RESULT_RUN) {
			AfterPlaySkillFinish(g.BattleUnitId);
		}
	}
	
	/// <summary>
	/// Returns the unit to the army layer. Resumes only when no unit is still playing a skill and
	/// no combo is showing, and moves to END_ANI if the battle has been decided meanwhile.
	/// </summary>
	protected void TryResumeBattle (GeneralManage g)
	{
		if (g != null) {
			NGUITools.SetLayer(g.gameObject, LayerMask.NameToLayer ("army"));
		}
		
		if (!IsPlayingSkill () && _status != BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL) {
			iTween.CameraFadeAdd ();
			iTween.CameraFadeTo (0, 0);
			ResumeBattle ();
			//战斗结束停止播放
			if (_resultType != BattleResultType.BATTLE_RESULT_RUN) {
				SetStatus (BattleStatus.BATTLE_STATUS_END_ANI);
			}
		}
	}

	//因为战斗暂停（合击技），戏剧性动画播放的延迟
	protected virtual void AfterPlaySkillFinish (long gId)
	{
		
	}

	/// <summary>
	/// Pauses everything and plays a combo skill using the first clip of its animation. The pending
	/// record is removed before playing. COMB_GENERAL combos show the combo generals in 3D and
	/// resume via EndPauseAfterCombo. Other combos play a 2D frame animation in the UI and resume
	/// from PlayAni's word event.
	/// </summary>
	protected void ShowComboSkill (WSComboSkillInfo comboSkill, bool myCombo)
	{
		PauseBattle();
		SetStatus (BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL);
		PGAni pgAni = PGAniTool.Instance.GetPGAni (comboSkill._modelPath);

		if (pgAni == null) {
			Debug.LogError(comboSkill._modelPath + "is error");
			OnComboAnimEnd();
			return;
		}
		if (pgAni._list.Count <= 0) {
			return;
		}
		PGAni.PGAniClip clip = pgAni._list [0];
		_uiBattleManage.UpdateComboMorale (0);
		
		BattleManageBase.UnitSkillBuffInfo info =  FindComboSkillBuffInfo(comboSkill._id);
		if (info != null) {
			DelComboSkillBuffInfo (comboSkill._id);
			//镜头跟随
			if(info == _endSlowSkillinfo){
				StartCoroutine(PlayEndFollowCamera(1));
			}
			if (pgAni._type == WiAniEventProxy.T_ANI_EVT_TYPE.COMB_GENERAL) {
				PlayAni (clip, info, null, false, myCombo);
			} else {
				PlayAni (clip, info, null, true, myCombo);
			}
		}
		//武将的3D召唤效果
		if (pgAni._type == WiAniEventProxy.T_ANI_EVT_TYPE.COMB_GENERAL) {
			//场景变暗
			iTween.CameraFadeAdd ();
			iTween.CameraFadeTo (0.3f, 0);
			List<GeneralManage> generals = new List<GeneralManage> ();
			if (myCombo) {
				generals = FindComboGenerals (comboSkill, _selfManageList);
			} else {
				generals = FindComboGenerals (comboSkill, _enemyManageList);
			}

			foreach(PGAni.PGAniEvent evt in clip._list) {
				if (evt._type == WiEffectType.T_EFFECT) {
					foreach(GeneralManage g in generals) {
						g.PlayAniEffectDelay(evt._effectPath, evt._enumType, evt._time, false);
					}
				} else if (evt._type == WiEffectType.S_SCALE_TIME) {//播放速度调慢

					foreach(GeneralManage g in generals) {
						NGUITools.SetLayer(g.gameObject, LayerMask.NameToLayer("BattleSkill"));
						g.PlayComboPreAnimContinue(evt._time);
					}
					StartCoroutine(EndComboPreAnim(evt._time, generals));

					// Without a record, the resume call uses the casting side's role id.
					StartCoroutine(EndPauseAfterCombo(info != null ? info._generalId : (myCombo ? _battleInfo._selfRoleId : _battleInfo._enemyRoleId), comboSkill._skillId, evt._time));

				}
			}
			
		} else {
			//场景变暗
			iTween.CameraFadeAdd();
			// 2D combos dim more strongly, to 0.5 over 0.8 s, and hide the battle UI.
			iTween.CameraFadeTo(0.5f, 0.8f);
			_uiBattleManage.Disappear (true);
			foreach(PGAni.PGAniEvent evt in clip._list) {
				if (evt._type == WiEffectType.T_EFFECT) {
					StartCoroutine(_uiBattleAnim.PlayFrameAnim(0.8f, comboSkill._skillInfo._name, 
					                                           evt._effectPath,
																new OnDelegateWithNoArgs(OnComboAnimEnd)
					                                           ));
				}
			}
			
		}
		StartCoroutine(PlaySoundCortinue(comboSkill._sound));
	}
	
	/// <summary>
	/// Loads the combo's sound asynchronously and plays it. An empty path plays nothing.
	/// </summary>
	private IEnumerator PlaySoundCortinue (string path)
	{
		if (string.IsNullOrEmpty (path)) {
			yield break;
		}
		PGResultObject refRes = new PGResultObject();
		yield return StartCoroutine (PGResouceManage.Instance.InstantiateRes (refRes, path, ".mp3", typeof(AudioClip), true));
		if (refRes.Obj == null) {
			Debug.LogError ("load resouce fail :" + path);
		}
		SoundManage.PlaySound((AudioClip)refRes.Obj);
	}
	
	/// <summary>
	/// After the slowed intro ends, undims the screen and returns the combo generals to the army
	/// layer.
	/// </summary>
	private IEnumerator EndComboPreAnim (float delay, List<GeneralManage> list)
	{
		yield return new WaitForSeconds (delay);
		
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (0, 0);
		foreach(GeneralManage g in list) {
			NGUITools.SetLayer(g.gameObject, LayerMask.NameToLayer ("army"));
		}

	}
	
	/// <summary>
	/// Matches units by prototype id. A unit is added once for each matching id in the combo's
	/// list.
	/// </summary>
	private List<GeneralManage> FindComboGenerals (WSComboSkillInfo comboSkillInfo, List<GeneralManage> allList)
	{
		List<GeneralManage> list = new List<GeneralManage> ();
		
		foreach(GeneralManage g in allList) {
			foreach(int gId in comboSkillInfo._generalIds) {
				if (gId == g.GeneralInfoBase._id) {
					list.Add(g);
				}
			}
		}
		return list;
	}
	
	private IEnumerator PlayEffect (string effectPath, GameObject target, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		PlayEffect(effectPath, target);
	}
	
	/// <summary>
	/// Takes a preloaded instance of the effect, attaches it at target's origin with no rotation
	/// and unit scale, and plays it. The instance goes back to PreLoadResources by handle when
	/// EffectManage reports the end. An empty path does nothing and returns null.
	/// </summary>
	private EffectManage PlayEffect (string effectPath, GameObject target)
	{
		if (!string.IsNullOrEmpty(effectPath)) {
			PreLoadResources.ResObjectItem item = PreLoadResources.Instance.GetObject(effectPath);
			item._object.transform.parent = target.transform;
			item._object.transform.localPosition = new Vector3(0,0,0);
			
			item._object.transform.localRotation =  Quaternion.Euler( new Vector3(0,0,0));
			
			item._object.transform.localScale = Vector3.one;
			EffectManage effectManage = item._object.GetComponent<EffectManage>();
			if (effectManage != null) {
				effectManage.Play(PlayEffectFinish, item._handle); 
			}
			
			return effectManage;
		}
		return null;
	}
	
	private void PlayEffectFinish (int handle)
	{
		PreLoadResources.Instance.RemoveObject(handle);
	}
	
	private void OnComboAnimStart ()
	{
	}
	
	
	/// <summary>
	/// Undims the screen over 0.5 s after a 2D combo animation.
	/// </summary>
	private void OnComboAnimEnd ()
	{
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo (0, 0.5f);
	}
	
	//合击技延迟结束后开始战斗
	//delay是动画播放的时间
	private IEnumerator EndPauseAfterCombo (long roleId, int skillId, float delay)
	{
		yield return new WaitForSeconds (delay);
		
		if (!IsPlayingSkill()) {
			ResumeBattle();
			
			//战斗结束停止播放
			if (_resultType != BattleResultType.BATTLE_RESULT_RUN) {
				SetStatus (BattleStatus.BATTLE_STATUS_END_ANI);
			}
		}
		
		//实时pk只通知自己的兵法
		if (_battleInfo._type == BattleType.PVP_REAL_TIME && roleId == _battleInfo._enemyRoleId) {
			yield break;
		}

		//战斗结束停止播放
		if (_resultType == BattleResultType.BATTLE_RESULT_RUN) {
			AfterPlaySkillFinish(skillId);
		}
	}
	
	/// <summary>
	/// Marks a unit dead and makes the opposing side release it as an attack target. Unknown or
	/// already dead victims are ignored. Only immediate deaths show the kill tip here; delayed ones
	/// get it from PlayHitListDie, which checks _completeDie.
	/// </summary>
	protected void GeneralDie (long killerId, long victimId, bool dieImmediate)
	{
		GeneralManage victim = FindGeneralManage (victimId);
		if (victim == null || victim.IsDie()) {
			return;
		}
		
		if (dieImmediate) {
			ShowKillPop(killerId, victimId);
		}
		
		if (victim._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_AI || victim._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL) {
			foreach(GeneralManage g in _selfManageList) {
				g.ReleaseAttackDropHp (victim.BattleUnitId, 0);
			}
		} else {
			foreach(GeneralManage g in _enemyManageList) {
				g.ReleaseAttackDropHp (victim.BattleUnitId, 0);
			}
		}
		
		victim.SetDie(dieImmediate);
	}
	
	protected void ShowKillPop (long killerId, long victimId)
	{
		GeneralUnitInfo killer = FindGeneralUnitInfo (killerId);
		GeneralUnitInfo victim = FindGeneralUnitInfo (victimId);
		
		_uiBattleManage.ShowKillTips (killer, victim);
		
	}
	
	/// <summary>
	/// Called when the player continues from the result screen.
	/// </summary>
	protected void OnContinueCallback ()
	{
		SetStatus (BattleStatus.BATTLE_STATUS_END);
	}
	
	/// <summary>
	/// Battle tick, run only in RUN. Order matters: dead units are removed, then AI runs, then
	/// overlaps are resolved, then states advance, then HP bars and the camera centre refresh.
	/// </summary>
	protected virtual void UpdateGame ()  {
		if (_status != BattleStatus.BATTLE_STATUS_RUN) {
			return;
		}
		UpdateUnitDie (_selfManageList);
		UpdateUnitDie (_enemyManageList);
		
		UpdateUnitAttack (_selfManageList, _enemyManageList);
		// In real-time PvP the enemy side runs no local AI.
		if (isPve (_battleInfo._type)) {
			UpdateUnitAttack (_enemyManageList, _selfManageList);
		}
		
		UpdateUnitConicide ();
		
		UpdateUnitStatus (_selfManageList);
		UpdateUnitStatus (_enemyManageList);
		
		foreach (GeneralManage g in _selfManageList) {
			float fillAmount = g.CurHP / g.MaxHP; 
			if (_uiBattleManage != null) {
				_uiBattleManage.UpdateGeneralHP (g.BattleUnitId.ToString(), fillAmount);
			}
		}
		
		foreach (GeneralManage g in _enemyManageList) {
			float fillAmount = g.CurHP / g.MaxHP; 
			if (_uiBattleManage != null) {
				_uiBattleManage.UpdateGeneralHP (g.BattleUnitId.ToString(), fillAmount);
			}
		}
		
		UpdateGeneralsCenterPosition();
	}
	
	protected void PauseAllGeneralSound ()
	{
		// 暂停武将的声音
		foreach (GeneralManage g in _selfManageList) {
			g.PauseAudioSource();
		}
		foreach (GeneralManage g in _enemyManageList) {
			g.PauseAudioSource();
		}
	}
	
	/// <summary>
	/// Starts a new log file named from the nickname and current time, creating the folder if
	/// needed, with a header line. It only runs when logging is enabled.
	/// </summary>
	protected void BeginBattleLog ()
	{
		if (Global.LOG) {
			string fileName = Game.getGame ()._playerInfo._nickName + System.DateTime.Now.ToString ("MMddhhmm") + ".txt";
			string folderName = "/sdcard/log/";
			if (!Directory.Exists (folderName)) {
				Directory.CreateDirectory (folderName);
			}
			_strLogPath = folderName + fileName;
			
			using (StreamWriter sw = File.CreateText (_strLogPath)) {
				sw.WriteLine ("nickName:" + Game.getGame ()._playerInfo._nickName + " ID:" + Game.getGame ()._playerInfo._roleId + System.DateTime.Now.ToString () + "\n");
			}
		}
	}

	protected string GetTeamNameLog (GeneralManage g)
	{
		if (g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF ||
			g._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND) {
			return "我方:";
		} else {
			return "敌方:";
		}
	}
	
	/// <summary>
	/// Appends a line stamped with seconds since combat began. Before OnBattleBegin this is seconds
	/// since startup. If the file is missing it is created and the first line gets no timestamp.
	/// </summary>
	protected void WriteBattleLogLine (string line)
	{
		if (Global.LOG) {
			string path = _strLogPath;
			
			if (!File.Exists (path)) {
				using (StreamWriter sw = File.CreateText (path)) {
					sw.WriteLine (line + "\n");
				}
			} else {
				using (StreamWriter sw = File.AppendText (path)) {
					//用实际时间
					sw.WriteLine (line + " 时间戳：" + (Time.realtimeSinceStartup - _battleBeginTime) + "\n");
				}
			}
		}
	}
	
	/// <summary>
	/// True when no non-null enemy is alive, including when the list is empty.
	/// </summary>
	protected bool isEnemyAllDie ()
	{
		bool ret = true;
		foreach (GeneralManage gManage in _enemyManageList) {
			if (gManage != null && !gManage.IsDie ()) {
				ret = false;
			}
		}
		return ret;
	}
	
	protected bool isSelfAllDie ()
	{
		bool ret = true;
		foreach (GeneralManage gManage in _selfManageList) {
			if (gManage != null && !gManage.IsDie ()) {
				ret = false;
			}
		}
		return ret;
	}
	
	/// <summary>
	/// 处理死要追击
	/// </summary>
	protected void HandleEndSlow (bool playNow, List<killInfo> killInfoList, BattleManageBase.UnitSkillBuffInfo sInfo = null)
	{
		List<GeneralManage> gs = new List<GeneralManage>();
		foreach(killInfo kill in killInfoList) {
			GeneralManage attacker = FindGeneralManage(kill.officerId);
			GeneralManage victim = FindGeneralManage(kill.targetOfficerId);
			if (victim == null) {
				continue;
			}
			if (gs.Contains(victim)) {
				continue;
			}
			gs.Add(victim);
		}
		
		Vector2 centerPos = Vector2.zero;
		foreach (GeneralManage g in gs) {
			centerPos.x += g.MyTransform.position.x;
			centerPos.y += g.MyTransform.position.z;
		}
		
		if (gs.Count > 0 && _mainCamera != null) {
			_endSlowCenterObj = new GameObject();
			_endSlowCenterObj.name = "DieCenter";
			_endSlowCenterObj.transform.position = new Vector3(centerPos.x/gs.Count, 0, centerPos.y / gs.Count);
		}
		if (playNow) {
			StartCoroutine(PlayEndFollowCamera(0));
			StartCoroutine(PlayEndSlow(.1f));
		} else {
			_endSlowSkillinfo = sInfo;
		}
	}
	
	/// <summary>
	/// Hides the battle UI, then after delay makes the camera follow the victims' centre.
	/// </summary>
	protected IEnumerator PlayEndFollowCamera (float delay)
	{
		_uiBattleManage.Disappear(true);
		yield return new WaitForSeconds(delay);
		if (_cameraFinger != null && _endSlowCenterObj != null) {
			_cameraFinger.FollowTarget(_endSlowCenterObj.transform, 20);
		}
	}
	
	/// <summary>
	/// Slow motion after the delay. After 0.5 s, if the own side is wiped out, enemies return to
	/// the army layer and the screen fades gray with a 1 s wait. Otherwise the wait is 2 s. Then
	/// PlayEndSlowFinish runs.
	/// </summary>
	protected IEnumerator PlayEndSlow (float delay)
	{
		yield return new WaitForSeconds (delay);
		StartCoroutine(Game.getGame().SlowMotion(1.2f, 0.07f, 0));
		yield return new WaitForSeconds(0.5f);
		
		if (isSelfAllDie()) {
			int armyLayer = LayerMask.NameToLayer ("army");
			foreach (GeneralManage gManage in _enemyManageList) {
				if (gManage.gameObject.layer != armyLayer) {
					NGUITools.SetLayer(gManage.gameObject, armyLayer);
				}
			}
			
			if (_cameraFadeGray != null && _endCameraFadeGray) {
				_cameraFadeGray.enabled = true;
				_cameraFadeGray.StartFadeGray(0, 0.03f);
			}
			
			yield return new WaitForSeconds(1.0f);
		} else {
			yield return new WaitForSeconds(2.0f);
		}
		
		PlayEndSlowFinish ();
	}
	
	/// <summary>
	/// Silences units and locks the camera once the ending slow motion is over.
	/// </summary>
	protected virtual void PlayEndSlowFinish ()
	{
		PauseAllGeneralSound();
		if (_cameraFinger != null) {
			_cameraFinger.LockMove ();
		}
	}
	
	/// <summary>
	/// Bubble sort of tList by ascending squared distance to sGeneral, in place.
	/// </summary>
	protected void SortDistance (GeneralManage sGeneral, List<GeneralManage> tList)
	{
		//排序
		for (int i = 0; i < tList.Count; ++i) {
			for (int j = 0; j < tList.Count - 1 - i; ++j) {
				if (tList [j].SqrDistance (sGeneral.MyTransform.position) > tList [j + 1].SqrDistance (sGeneral.MyTransform.position)) {
					GeneralManage g = tList [j + 1];
					tList [j + 1] = tList [j];
					tList [j] = g;
				}
			}
		}
	}
}
