/*
 * Runs the formation screen: the player arranges their own generals on a grid while the enemy side
 * is shown, then saves and starts a fight. Init must run once before Show, because it builds the
 * two formation views and the cameras. After that, each Show resets state and asks the server for
 * the player's formation. onReceiveEvent rebuilds _ownList from the reply and calls ShowSelf,
 * which leads to CheckGuide and then the operate panel. Start and close clicks save through the
 * server; a successful save with _startBattle set sends a fight request, and the fight reply fills
 * the shared battle info before StartBattle hands control to RPGManage.
 */
#define OUTPUT_LOG
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Derives from FingerEvent so the finger manager can route touches here, and it registers for
/// server replies only while the component is enabled.
/// </summary>
public class UIBattleFormation : FingerEvent  {
    //回调
    private OnDelegateWithNoArgs _closeDelegate;
    //战斗模型挂点
    public GameObject _ownParent;
    public GameObject _enemyParent;

    /// <summary>
    /// Main formation camera. Its enabled flag also gates all finger input; Show turns it on and
    /// Close turns it off.
    /// </summary>
    public Camera _camera;
    /// <summary>
    /// Replaced at runtime by InitGuideCamera. It draws only the BattleSkill layer on top of
    /// _camera, so models highlighted by the guides stay visible over the fade.
    /// </summary>
    public Camera _guideCamera;
    //模型显示
    UIFormationItem _ownItem;
    /// <summary>
    /// The enemy-side view is display only, because Init gives it no callback and no owner.
    /// </summary>
    UIFormationItem _enemyItem;
    //敌方武将列表
    List<WSStageUnitInfo> _enemyList = new List<WSStageUnitInfo>();
    //玩家武将列表
    public List<MyFormationUnit> _ownList = new List<MyFormationUnit>();
    //战斗类型
    public BattleType _battleType = BattleType.PVE_NORMAL;
    //RPGManage的Delegate
    private RPGManage _RPGManageDelegate = null;
    // 上一次保存的临时阵型
    List<MyFormationUnit> _tempFormationList = new List<MyFormationUnit>();
    /// <summary>
    /// Hidden template object loaded in the background. It can still be null right after Init, so
    /// every user checks it first.
    /// </summary>
    GameObject _activeMark = null;
    // ray
    private Plane _plane = new Plane(Vector3.up, Vector3.zero);
    // 阵型类型
    UIFormationType _formationType = UIFormationType.Battle;
    // 操作UI
    UIFormationOperateScript _uiOperate;
    // 点击开始 开始标志
    bool _startBattle = false;  //等待从服务端得到数据，然后开始战斗

    /// <summary>
    /// Keeps the mission talk to at most one showing per Show; ResetAll clears it.
    /// </summary>
    bool _talkShown = false;

    /// <summary>
    /// Close calls this once and then drops it, while _closeDelegate stays set for later closes.
    /// </summary>
    OnDelegateWithNoArgs _specialBackDel;

    #region 新手引导

    /// <summary>
    /// Called after saving in JUST_SET and Arena modes, from both CloseClick and StartClick.
    /// </summary>
    OnDelegateWithNoArgs _saveDelegate;
    /// <summary>
    /// Built by CheckGuideDrag, which first sets it to null. It holds the drag rule and the free
    /// target cells, and StartDragGuide adds the chosen unit and target cell.
    /// </summary>
    public PGGuideDragInfo _guideDragInfo = null;

    /// <summary>
    /// Limits the story formation guide to one run per Show; the fallback drag-guide branch of
    /// CheckGuide also sets it. ResetAll clears it.
    /// </summary>
    bool _guideFormationShowed = false;
    UIGuideFormationFirst _guideDragUI;
    /// <summary>
    /// Lightmap texture loaded by LoadActiveMark. InitUiOprate applies it and StartBattle releases
    /// it.
    /// </summary>
    public UnityEngine.Object _bakeTexture;
    /// <summary>
    /// Story guide steps for the current stage. The step indices passed to UpdateGuideFormation are
    /// 1-based positions in this list.
    /// </summary>
    List<WSGuideFormationInfo> _guideFormationList = new List<WSGuideFormationInfo>();
    UIGuideFormation _guideFormationUI;
    #endregion

    #region Init

    /// <summary>
    /// Sets up both formation views, builds the guide camera, turns the cameras off until Show and
    /// starts the two background loads. Show relies on all of this being done first.
    /// </summary>
    public void Init(OnDelegateWithNoArgs closeDelegate, RPGManage rpg) {
        _closeDelegate = closeDelegate;
        _RPGManageDelegate = rpg;
        _tempFormationList.Clear();
		// Puts the formation scene at a fixed world offset. The guide tips read box positions from
		// world transforms, so they follow this offset.
		gameObject.transform.position = new Vector3(1000, 0, 1000);

        _ownItem = new UIFormationItem();
        _enemyItem = new UIFormationItem();
		
        // Only the own side gets ClickGeneral and this screen; the enemy side gets null for both
        // and so reacts to nothing.
        _ownItem.Init(_ownParent, _camera, ClickGeneral, this);
        _enemyItem.Init(_enemyParent, _camera, null, null);
		
        InitGuideCamera();
        // Both cameras start disabled, so the finger handlers return false until Show enables
        // _camera.
        DisableCamera();
		
        StartCoroutine(LoadActiveMark());
    }
	
    /// <summary>
    /// Adds a child camera with the same lens and clip planes as _camera and a depth half a step
    /// higher. Because it clears nothing, it draws BattleSkill-layer objects over _camera's image.
    /// The guide flows move highlighted models and boxes onto that layer and fade the rest.
    /// </summary>
    void InitGuideCamera() {
        GameObject cameraObj = new GameObject();
        cameraObj.name = "camera2";
        cameraObj.transform.parent = _camera.transform;
        cameraObj.transform.localPosition = Vector3.zero;
        cameraObj.transform.localScale = Vector3.one;
        cameraObj.transform.localEulerAngles = Vector3.zero;
		
        _guideCamera = cameraObj.AddComponent<Camera>();
        _guideCamera.clearFlags = CameraClearFlags.Nothing;
		
        // The mask has only the BattleSkill bit set. For example, if that layer had index 9, the
        // mask would be 1 << 9 = 512.
        _guideCamera.cullingMask = 1 << LayerMask.NameToLayer("BattleSkill");
        _guideCamera.fieldOfView = _camera.fieldOfView;
        _guideCamera.nearClipPlane = _camera.nearClipPlane;
        _guideCamera.farClipPlane = _camera.farClipPlane;
        // Higher depth renders after _camera; with clear flags set to Nothing, the result is an
        // overlay instead of a replacement.
        _guideCamera.depth = _camera.depth + 0.5f;
    }

    /// <summary>
    /// Turns both cameras off. EnabledCamera only turns _camera back on, and the guide flows enable
    /// the guide camera separately.
    /// </summary>
    void DisableCamera() {
        _camera.enabled = false;
        _guideCamera.enabled = false;
    }
	
    void EnabledCamera() {
        _camera.enabled = true;
    }
	
    /// <summary>
    /// Two loads in sequence: the lightmap starts only after the mark has been instantiated. If
    /// Show runs before these finish, _activeMark and _bakeTexture are still null and their users
    /// skip them.
    /// </summary>
    IEnumerator LoadActiveMark() {
        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, "/package_formation/Prefab/xuanzhong", ".prefab", typeof(GameObject), true));
        GameObject obj = refRes.Obj as GameObject;
        // The mark stays hidden as a template. UpdateActiveMarkState moves this instance, and
        // StartDragGuide clones it under the target box.
        obj.SetActive(false);
        obj.transform.localScale = Vector3.one * 3f;
        _activeMark = obj;
		
        string strPath = "/package_map_share19/LightmapFar-0";
        refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, strPath, ".exr", typeof(Texture2D), true));
        _bakeTexture = refRes.Obj;
    }
    #endregion

    #region UpdateActiveState

    /// <summary>
    /// Does nothing until the mark has loaded. The position is set in local space, relative to the
    /// mark's current parent.
    /// </summary>
    public void UpdateActiveMarkState(bool active, Vector3 pos) {
        if (_activeMark == null) {
            return;
        }
        _activeMark.SetActive(active);
        _activeMark.transform.localPosition = pos;
    }

    #endregion

    #region Show

    /// <summary>
    /// Runs each time the screen opens. It resets state, enables the camera, records the mode and
    /// callbacks, prepares the operate panel hidden, then requests the own formation for the mode.
    /// Nothing of the own side is drawn until the matching reply reaches onReceiveEvent.
    /// </summary>
    public void Show(UIFormationType type, List<WSStageUnitInfo> enemyList = null, OnDelegateWithNoArgs saveDel = null, OnDelegateWithNoArgs specialBackDel = null) {
        ResetAll();

        EnabledCamera();
        _formationType = type;
        _saveDelegate = saveDel;
        _specialBackDel = specialBackDel;
		
        // JUST_SET and Arena clear the global battle info. Every other mode reads its type here,
        // so the battle info must already be set for them.
        if (_formationType == UIFormationType.JUST_SET || _formationType == UIFormationType.Arena) {
            Game.getGame()._battleInfo = null;
        } else {
            _battleType = Game.getGame()._battleInfo._type;
        }
		
        InitUiOprate();
		
        _uiOperate.Init(this, _formationType);
        // The panel stays hidden until CheckGuide decides which guide, if any, runs first.
        _uiOperate.gameObject.SetActive(false);
        UpdateActiveMarkState(false, Vector3.zero);
        SetSuggestActive(false);
		
        // Battle mode with an enemy list goes through ShowEnemy, which copies the list and then
        // sends the same formation request as the null case.
        if (_formationType == UIFormationType.Battle) {
            if (enemyList != null) {
                ShowEnemy(enemyList);
            } else {
                SendGetFormation();
            }
        } else if (_formationType == UIFormationType.Arena) {
            // The arena reply is handled under ARENA_FORMATION_GET.
            Game.getGame().SendArenaGetFormation(true);
        } else if (_formationType == UIFormationType.Explore) {
            SendExploreGetFormation();
        } else if (_formationType == UIFormationType.JUST_SET) {
            SendGetFormation();
        }
    }

    /// <summary>
    /// Clears per-session state. _ownList is not cleared here; it is replaced when the formation
    /// reply arrives.
    /// </summary>
    void ResetAll() {
        _ownItem.CleanAll();
        _enemyList.Clear();

        _tempFormationList.Clear();

        _talkShown = false;
        _guideFormationShowed = false;
        _startBattle = false;
    }

    /// <summary>
    /// Creates the operate panel only when there is none. Unity objects compare equal to null after
    /// Destroy, so a panel destroyed in Close or StartBattle is created again on the next Show.
    /// </summary>
    void InitUiOprate() {
        if (_uiOperate == null) {
            GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Formation/UIFormationOperatePanel", ".prefab", typeof(GameObject), false);
            GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
            _uiOperate = obj.GetComponent<UIFormationOperateScript>();
        }
		
        // Replaces the scene lightmaps with the single loaded texture and sets fog and ambient
        // values, but only once the texture has loaded; otherwise lighting is left as it is.
        if (_bakeTexture != null) {
            LightmapData[] dataArr = new LightmapData[1];
            dataArr[0] = new LightmapData();
            dataArr[0].lightmapFar = _bakeTexture as Texture2D;
			
            LightmapSettings.lightmaps = dataArr;
			
            RenderSettings.fog = true;
            RenderSettings.fogColor = new Color(0.7921569f, 0.9529412f, 0.68235296f);
            RenderSettings.fogDensity = 0.02f;
            RenderSettings.fogStartDistance = 49.9f;
            RenderSettings.fogEndDistance = 134f;
            RenderSettings.ambientLight = new Color(0.1882353f, 0.09803922f, 0.19607843f);
        }
    }

    /// <summary>
    /// Activates the suggestion object if it is inactive, then plays its alpha tween forward for
    /// true and in reverse for false, so hiding is a fade, not a deactivation.
    /// </summary>
    public void SetSuggestActive(bool b) {
        if (_uiOperate != null) {
            if (_uiOperate._suggest.activeSelf == false) {
                _uiOperate._suggest.SetActive(true);
            }
            TweenAlpha tweenAlpha = _uiOperate._suggest.GetComponent<TweenAlpha>();
            tweenAlpha.Play(b);
        }
    }

    /// <summary>
    /// Fills the name label and the suggested row from the unit's army type. Army types without a
    /// case blank both labels.
    /// </summary>
    public void SetSuggest(FormatUnit f) {
        if (_uiOperate != null) {
            switch (f._gInfo._baseGeneralInfo._armyType) {
            case ArmyType.ARMY_TYPE_GONG:
                _uiOperate._labelName.text = Language.Get("{0}:弓兵", f._gInfo.Name);
                _uiOperate._labelSuggest.text = Language.Get("建议位置:后排");
                break;
            case ArmyType.ARMY_TYPE_QIANG:
                _uiOperate._labelName.text = Language.Get("{0}:枪兵", f._gInfo.Name);
                _uiOperate._labelSuggest.text = Language.Get("建议位置:前排");
                break;
            case ArmyType.ARMY_TYPE_QI:
                _uiOperate._labelName.text = Language.Get("{0}:骑兵", f._gInfo.Name);
                _uiOperate._labelSuggest.text = Language.Get("建议位置:侧翼");
                break;
            default:
                _uiOperate._labelName.text = string.Empty;
                _uiOperate._labelSuggest.text = string.Empty;
                break;
            }
        }
    }

    /// <summary>
    /// GetRange over the full count builds a new list, so later adds or removes on the caller's
    /// list do not reach _enemyList. The enemy side is drawn later, in ShowSelf, after the own
    /// formation reply.
    /// </summary>
    public void ShowEnemy(List<WSStageUnitInfo> enemyList) {
        _enemyList.Clear();
        _enemyList.AddRange(enemyList.GetRange(0, enemyList.Count));
        SendGetFormation();
    }
	
	#region 协议发送
	
    /// <summary>
    /// Sends an empty request; the reply comes back through onReceiveEvent as CMD_GET_FORMATION.
    /// </summary>
    public void SendGetFormation() {
        ShowFormationRequest request = new ShowFormationRequest();
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ShowFormationRequest>(s, request);
        // Rewinds after writing so Send reads the stream from its first byte; without this the
        // stream position sits at the end.
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_GET_FORMATION, s);
    }

    /// <summary>
    /// Same serialise, rewind and send pattern for explore mode; the reply is handled under
    /// EXPLORE_GET_FORMATION.
    /// </summary>
    public void SendExploreGetFormation() {
        ExploreGetFormationRequest request = new ExploreGetFormationRequest();
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ExploreGetFormationRequest>(s, request);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.EXPLORE_GET_FORMATION, s);
    }
	#endregion

    /// <summary>
    /// Called once _ownList has been rebuilt from a reply. It draws the enemy side, then either
    /// shows the mission opening talk and runs CheckGuide from its finish callback, or runs
    /// CheckGuide directly.
    /// </summary>
    public void ShowSelf() {
        PlayerInfo py = Game.getGame()._playerInfo;
		
        //显示对手阵型
        if (_enemyItem != null) {
            _enemyItem.Show(_enemyList);
        }

        // The talk shows only for a normal PVE battle on the current main mission stage with a
        // positive talk id, and at most once per Show.
        if (!_talkShown && _battleType == BattleType.PVE_NORMAL && Game.getGame()._battleInfo != null && Game.getGame().isStageEqualCurMission(Game.getGame()._battleInfo._stageId) && py._mainMissionInfo._baseData._talk1 > 0) {
            Game.getGame().ShowTalkUI(py._mainMissionInfo._baseData._talk1, ShowTalkFinish, true);
            _talkShown = true;
        } else {
            StartCoroutine(CheckGuide());
        }
    }

    private void ShowTalkFinish() {
        StartCoroutine(CheckGuide());
    }
	
    #endregion

    #region 新手引导
    /// <summary>
    /// Chooses how the own side is first shown. In order, it checks the mission battle guide with
    /// fixed cells; then the arena and stage 2 to 4 guides, which point at the start button; then a
    /// stage guide with a soft pointer; otherwise the story formation guide, the drag guide or the
    /// plain panel. The story guide branch leaves the own side undrawn until GuideFormationFinish.
    /// </summary>
    IEnumerator CheckGuide() {
        PlayerInfo py = Game.getGame()._playerInfo;
        PGGuideManage guideManage = py._guideManage;
		
        if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE)) {
            // Overwrites the saved cells for the scripted battle: archers go to (4,1), cavalry to
            // (2,3) and spearmen to (6,2). Units of any other army type keep their cells.
            foreach(MyFormationUnit unit in _ownList) {
                if (unit._gInfo._baseGeneralInfo._armyType == ArmyType.ARMY_TYPE_GONG) {
                    unit._posX = 4;
                    unit._posY = 1;
                } else if (unit._gInfo._baseGeneralInfo._armyType == ArmyType.ARMY_TYPE_QI) {
                    unit._posX = 2;
                    unit._posY = 3;
                } else if (unit._gInfo._baseGeneralInfo._armyType == ArmyType.ARMY_TYPE_QIANG) {
                    unit._posX = 6;
                    unit._posY = 2;
                }
            }
            if (_ownItem != null) {
                _ownItem.Show(_ownList);
            }
            // Waits for the own models to load, because StartDragGuide reads their transforms and
            // the grid boxes.
            if (!_guideFormationShowed && CheckGuideDrag()) {
                // 显示引导
                while (!_ownItem.IsLoadFinish()) {
                    yield return null;
                }
                // Adds a full-screen fade and sets it to 0.3 at once. With the guide camera on,
                // only BattleSkill-layer objects stay bright above it.
                iTween.CameraFadeAdd();
                iTween.CameraFadeTo(0.3f, 0);
                _guideCamera.enabled = true;
                StartDragGuide();
            } else {
                _uiOperate.gameObject.SetActive(true);
            }
        } else if (guideManage.CheckCurGuide(WSGuideType.ARENA)
			    || guideManage.CheckCurGuide(WSGuideType.STAGE_2)
			    || guideManage.CheckCurGuide(WSGuideType.STAGE_3)
			    || guideManage.CheckCurGuide(WSGuideType.STAGE_4)) {
            if (_ownItem != null) {
                _ownItem.Show(_ownList);
            }
            _uiOperate.gameObject.SetActive(true);
            // Yields one frame between activating the panel and attaching the guide pointer to its
            // start button.
            yield return null;
            UIGuideNewManage.Show(string.Empty, _uiOperate._btnStart, null);	
        } else if (Game.getGame()._battleInfo != null && guideManage.NeedStageGuide(Game.getGame()._battleInfo._stageId)) {
            if (_ownItem != null) {
                _ownItem.Show(_ownList);
            }
            _uiOperate.gameObject.SetActive(true);
            yield return null;
            UIGuideNoForceManage.Show(string.Empty, _uiOperate._btnStart.transform.position, _uiOperate._btnStart);	
        } else {		
            bool normalGuideFormation = false;
            //副本内布阵 先拖动在触发
            BattleInfo bInfo = Game.getGame()._battleInfo;
            // The story guide runs only when the stage calls for it and has at least one step;
            // otherwise control falls to the drag guide check below.
            if (!_guideFormationShowed && py.CheckStageFormationGuide(bInfo)) {
                _guideFormationList = Game.getGame()._wsGuideFormationContainer.GetPrototypeList(bInfo._stageId);
                if (_guideFormationList.Count > 0) {
                    normalGuideFormation = true;
                    _guideFormationShowed = true;
                    // Waits for the enemy side to finish loading before reading box positions and
                    // opening the story guide UI.
                    while (!_enemyItem.IsLoadFinish()) {
                        yield return null;
                    }
                    iTween.CameraFadeAdd();
                    iTween.CameraFadeTo(0.3f, 0);
                    _guideCamera.enabled = true;
                    List<Vector3> posList = new List<Vector3>();
                    List<bool> sideList = new List<bool>();
                    foreach (WSGuideFormationInfo info in _guideFormationList) {
                        // Converts each step's grid cell on its side to the box's world position,
                        // then to a UI point where the tip is placed.
                        BattleFormation targetPos = new BattleFormation(0, 0);
                        targetPos._x = (int)info._selfPos.x;
                        targetPos._y = (int)info._selfPos.y;
                        posList.Add(WSTools.WorldToNGUIPoint(FindModelPos(info._isEnemySide, targetPos)));
                        bool side = true;
                        // Integer centre column decides which side the text goes on. With a max X
                        // of 8, centerX is 4: an enemy cell at x 5 gives false and an own cell at
                        // x 5 gives true, and cells below x 4 give the opposite.
                        int centerX = Game.getGame()._config._battleFormationMaxX / 2;
                        if (info._isEnemySide) {
                            //敌方剧情阵营右置文本
                            if (targetPos._x >= centerX) {
                                side = false;
                            } else {
                                side = true;
                            }
                        } else {
                            //己方剧情阵营左置文本
                            if (targetPos._x >= centerX) {
                                side = true;
                            } else {
                                side = false;
                            }
                        }
                        sideList.Add(side);
                    }
                    GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_Formation", 
                        ".prefab", 
                        typeof(GameObject), 
                        false);
                    GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
                    _guideFormationUI = obj.GetComponent<UIGuideFormation>();
                    // Hands the UI the step callback, the finish callback, the steps and their
                    // per-step positions and text sides, all in the same order.
                    _guideFormationUI.Init(UpdateGuideFormation, GuideFormationFinish, _guideFormationList, posList, sideList);
                }
            }

            // Without a story guide, falls back to the drag guide when its conditions hold, or
            // else shows the own side and the panel.
            if (!normalGuideFormation) {
                if (!_guideFormationShowed && CheckGuideDrag()) {
                    _guideFormationShowed = true;
                    if (_ownItem != null) {
                        _ownItem.Show(_ownList);
                    }
                    while (!_ownItem.IsLoadFinish()) {
                        yield return null;
                    }
                    iTween.CameraFadeAdd();
                    iTween.CameraFadeTo(0.3f, 0);
                    _guideCamera.enabled = true;
                    StartDragGuide();
                } else {
                    if (_ownItem != null) {
                        _ownItem.Show(_ownList);
                    }
                    _uiOperate.gameObject.SetActive(true);
                }
            }
        }	
				
    }

    /// <summary>
    /// Returns true and fills _guideDragInfo only when all of these hold: the stage has a drag
    /// rule, no own unit already meets it, some unit has the required army type, and at least one
    /// of the rule's drag cells is free. Every false path leaves _guideDragInfo null.
    /// </summary>
    bool CheckGuideDrag() {
        PlayerInfo py = Game.getGame()._playerInfo;
        BattleInfo bInfo = Game.getGame()._battleInfo;
        _guideDragInfo = null;
		
        if (py.CheckStageDragGuide(bInfo)) {
            WSGuideFormationDragInfo guideInfo = Game.getGame()._wsGuideFormationDragContainer.GetPrototype(bInfo._stageId);
            if (guideInfo == null) {
                return false;
            }
			
            //是否已存在
            bool exist = false;
            // One unit already meeting the rule's cell, army type and rush type condition ends the
            // check, because the guide has nothing to teach.
            foreach (MyFormationUnit unit in _ownList) {
                if (guideInfo.CheckCondition(new Vector2(unit._posX, unit._posY), unit._gInfo._baseGeneralInfo._armyType, unit._rushType)) {
                    return false;
                }
				
                if (unit._gInfo._baseGeneralInfo._armyType == guideInfo._armyType) {
                    exist = true;
                }
            }
			
            if (!exist) {
                return false;
            }
			
            //空位置
            List<Vector2> ableList = new List<Vector2>();
            // Free cells are the rule's drag cells minus the occupied ones. For example, drag
            // cells (3,1) and (4,1) with a unit at (3,1) leave only (4,1).
            foreach (Vector2 pos in guideInfo._dragPos) {
				
                ableList.Add(pos);
            }
            foreach (MyFormationUnit unit in _ownList) {
                Vector2 curPos = new Vector2(unit._posX, unit._posY);
                if (ableList.Contains(curPos)) {
                    ableList.Remove(curPos);
                }
            }
            // If every drag cell is taken, there is nowhere to drag to, so no guide runs.
            if (ableList.Count == 0) {
                return false;
            }
			
            _guideDragInfo = new PGGuideDragInfo();
            _guideDragInfo._baseInfo = guideInfo;
            _guideDragInfo._emptyPos = ableList;
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Gives the world position of the grid box at a cell on either side, read from the box
    /// transform.
    /// </summary>
    Vector3 FindModelPos(bool isEnemy, BattleFormation pos) {
        if (isEnemy) {
            return _enemyItem.GetBox(pos._x, pos._y).transform.position;
        } else {
            return _ownItem.GetBox(pos._x, pos._y).transform.position;
        }
    }

    /// <summary>
    /// Needs _guideDragInfo from a successful CheckGuideDrag. It picks the unit to drag and the
    /// cell to drag it to, moves both onto the BattleSkill layer so the guide camera shows them
    /// over the fade, clones the mark under the cell, and opens the first tip.
    /// </summary>
    void StartDragGuide() {
        //寻找模型
        bool searchNew = true;
        // A unit of the required type that already stands on one of the drag cells becomes the
        // target; its own cell then becomes the target cell.
        foreach (FormatUnit f in _ownItem._unitList) {
            if (_guideDragInfo._baseInfo._dragPos.Contains(new Vector2(f._formation._x, f._formation._y))
                && f._gInfo._baseGeneralInfo._armyType == _guideDragInfo._baseInfo._armyType) {
                searchNew = false;
                _guideDragInfo._targetUnit = f;
                break;
            }
        }
        // Otherwise the target cell is the first free cell, and the target is the unit of that
        // type farthest from it in X. For example, with target x 5 and candidates at x 1 and x 3,
        // the unit at x 1 (distance 4) is chosen.
        if (searchNew) {
            _guideDragInfo._targetPos = _guideDragInfo._emptyPos[0];
            foreach (FormatUnit f in _ownItem._unitList) {
                if (f._gInfo._baseGeneralInfo._armyType == _guideDragInfo._baseInfo._armyType) {
                    if (_guideDragInfo._targetUnit == null ||
                        Mathf.Abs(f._formation._x - _guideDragInfo._targetPos.x) 
                        > Mathf.Abs(_guideDragInfo._targetUnit._formation._x - _guideDragInfo._targetPos.x)) {
                        _guideDragInfo._targetUnit = f;
                    }
                }
            }
        } else {
            _guideDragInfo._targetPos = new Vector2(_guideDragInfo._targetUnit._formation._x, _guideDragInfo._targetUnit._formation._y);
        }
		
        //高亮模型
        foreach (FormatUnit f in _ownItem._unitList) {
            // Every other own model goes back to Default, so only the target unit stays bright
            // under the fade.
            if (f._unitGid == _guideDragInfo._targetUnit._unitGid) {
                NGUITools.SetLayer(f._model.gameObject, LayerMask.NameToLayer("BattleSkill"));
            } else {
                NGUITools.SetLayer(f._model.gameObject, LayerMask.NameToLayer("Default"));
            }
        }
        //显示模型位置箭头
        GameObject targetBox = _ownItem.GetBox(((int)_guideDragInfo._targetPos.x), ((int)_guideDragInfo._targetPos.y));
        NGUITools.SetLayer(targetBox, LayerMask.NameToLayer("BattleSkill"));
		
        // Clones the mark so the hidden template stays reusable. The clone takes the box's layer,
        // which makes the guide camera draw it.
        if (_activeMark != null) {
            GameObject obj = Instantiate(_activeMark) as GameObject;
            obj.transform.parent = targetBox.transform;
            obj.transform.localPosition = Vector3.zero;
            NGUITools.SetActive(obj, true);
            NGUITools.SetLayer(obj, targetBox.layer);
        }
        //创建第一个引导tips
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_Formation_First", 
            ".prefab", 
            typeof(GameObject), 
            false);
        GameObject obj2 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
        _guideDragUI = obj2.GetComponent<UIGuideFormationFirst>();
        // Both tip points are converted from world to UI space: the start is the target unit's
        // model and the end is the target box.
        _guideDragUI.Init(WSTools.WorldToNGUIPoint(_guideDragInfo._targetUnit._model.gameObject.transform.position), 
            WSTools.WorldToNGUIPoint(targetBox.transform.position), 
            _guideDragInfo._baseInfo._dragText, 
            _guideDragInfo._baseInfo._dragSound);
    }

    /// <summary>
    /// Runs the step after the drag: it closes the drag tip, then either points at the
    /// rush-direction button the rule asks for or moves straight to the start-button guide.
    /// </summary>
    public void StartTeamTypeGuide() {
        StartCoroutine(StartTeamTypeGuideContinue());
    }

    IEnumerator StartTeamTypeGuideContinue() {
        if (_guideDragUI != null) {
            _guideDragUI.Close();
        }
        // Goes straight to the end when there is no target unit, when the rule's team type is
        // fanTeamType, or when the unit already has the required type.
        if (_guideDragInfo._targetUnit == null
            || _guideDragInfo._baseInfo._teamType == TeamType.fanTeamType || _guideDragInfo._baseInfo._teamType == _guideDragInfo._targetUnit._rushType) {
            EndDragGuide();
            yield break;
        }
        // Removes the fade and shows the panel. One frame later, it selects the target unit's
        // navigation before pointing at a button.
        iTween.CameraFadeTo(0, 0);
        _uiOperate.gameObject.SetActive(true);
        yield return null;
        _uiOperate.UpdateNavigation(_guideDragInfo._targetUnit._unitGid, _guideDragInfo._targetUnit._rushType);
        GameObject targetBtn = null;
        // advancedPike and frontAttack share the forward button, and leftAttack and rightAttack
        // map to their own buttons. Any other type ends the guide at the start button.
        if (_guideDragInfo._baseInfo._teamType == TeamType.advancedPike || _guideDragInfo._baseInfo._teamType == TeamType.frontAttack) {
            targetBtn = _uiOperate._btnForward.gameObject;
        } else if (_guideDragInfo._baseInfo._teamType == TeamType.leftAttack) {
            targetBtn = _uiOperate._btnLeft.gameObject;
        } else if (_guideDragInfo._baseInfo._teamType == TeamType.rightAttack) {
            targetBtn = _uiOperate._btnRight.gameObject;
        }
        if (targetBtn != null) {
            UIGuideNewManage.Show(string.Empty, targetBtn, null);
        } else {
            EndDragGuide();
        }
    }

    /// <summary>
    /// Public entry point; the coroutine does the work so it can wait a frame.
    /// </summary>
    public void EndDragGuide() {
        StartCoroutine(EndDragGuideContinue());
    }

    /// <summary>
    /// Clears the fade and shows the panel, then one frame later points the guide at the start
    /// button.
    /// </summary>
    IEnumerator EndDragGuideContinue() {
        iTween.CameraFadeTo(0, 0);
        _uiOperate.gameObject.SetActive(true);
        yield return null;
        UIGuideNewManage.Show(string.Empty, _uiOperate._btnStart, null);
    }

    //更新剧情引导的阵型
    void UpdateGuideFormation(int index) {
        // The index is 1-based into _guideFormationList; the coroutine swaps models and may wait
        // for loading.
        StartCoroutine(UpdateGuideFormationGeneral(index));
    }

    /// <summary>
    /// An index outside 1..Count skips the swap but still unlocks clicks. For example, with 3
    /// steps, index 0 or 4 only unlocks.
    /// </summary>
    IEnumerator UpdateGuideFormationGeneral(int index) {
        if (index > 0 && index <= _guideFormationList.Count) {
            WSGuideFormationInfo info = _guideFormationList[index - 1];

            if (info == null) {
                yield break;
            }

            // Enemy step: shows and highlights only the enemy generals listed for this step, and
            // hides the rest.
            if (info._isEnemySide) {
                foreach (FormatUnit unit in _enemyItem._unitList) {
                    if (info._enemyGenerals.Contains(unit._unitID)) {
                        NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("BattleSkill"));
                        unit._model.gameObject.SetActive(true);
                    } else {
                        NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("Default"));
                        unit._model.gameObject.SetActive(false);
                    }
                }
            } else {
                // Own step: shows every enemy model unhighlighted, replaces the own side with the
                // step's guide unit, and highlights it once it has loaded.
                foreach (FormatUnit unit in _enemyItem._unitList) {
                    NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("Default"));
                    unit._model.gameObject.SetActive(true);
                }
                _ownItem.CleanAll();
                _ownItem.ShowGuide(info._selfArmyType, info._selfPos, info._selfTeamType);
                while (!_ownItem.IsLoadFinish()) {
                    yield return null;
                }
                foreach (FormatUnit unit in _ownItem._unitList) {
                    NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("BattleSkill"));
                }
            }
        }

        // Unlocks clicks in the guide UI once the step is in place, including when the index was
        // out of range.
        if (_guideFormationUI != null) {
            _guideFormationUI._clickLock = false;
        }
    }

    void GuideFormationFinish() {
        StartCoroutine(GuideFormationFinishContinue());
    }

    /// <summary>
    /// Replaces the guide unit with the real own formation and waits for it to load. It then starts
    /// the drag guide if its conditions hold; otherwise it clears the fade, shows the panel and
    /// brings back every enemy model unhighlighted.
    /// </summary>
    IEnumerator GuideFormationFinishContinue() {
        //更新成拖动引导栏位
        if (_ownItem != null) {
            _ownItem.Show(_ownList);
        }
        while (!_ownItem.IsLoadFinish()) {
            yield return null;
        }
        if (CheckGuideDrag()) {
            //趋势拖动引导
            StartDragGuide();
        } else {
            _uiOperate.gameObject.SetActive(true);
            //关闭剧情引导相机
            iTween.CameraFadeTo(0, 0);
            foreach (FormatUnit unit in _enemyItem._unitList) {
                NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("Default"));
                unit._model.gameObject.SetActive(true);
            }
        }
    }

    #endregion

	
    // 一键布阵
    public void OneKeyFormation() {
        // Shifts the whole own formation sideways so that its average X mirrors the enemy average
        // X, clamped so no unit leaves the grid. It does nothing without own units or an enemy
        // list, and the enemy list is only filled through ShowEnemy.
        if (_ownItem == null)
            return;
        if (_ownList.Count == 0)
            return;
        if (_enemyList.Count == 0)
            return;
        //敌方位置
        Config cfg = Game.getGame()._config;
        int total = 0;
        int t = 0;
        int pos = 0;
        foreach (WSStageUnitInfo unit in _enemyList) {
            total += unit._formation._x;
        }
        // Mirrors the enemy average. With max X 9 and enemy X values 2, 3 and 4: pos = round(9/3)
        // = 3 and t = 9-3-1 = 5. RoundToInt sends halves to the even integer, so 2.5 gives 2.
        pos = Mathf.RoundToInt((1.0f * total) / _enemyList.Count);
        t = cfg._battleFormationMaxX - pos - 1;
        //我方位置
        int tt = 0;
        // s starts at the highest column and e at 0, so the loop leaves them at the leftmost and
        // rightmost own X.
        int s = cfg._battleFormationMaxX - 1; //最左范围
        int e = 0;  //最右范围
        total = 0;
        foreach (FormatUnit unit in _ownItem._unitList) {
            total += unit._formation._x;
            if (unit._formation._x < s) {
                s = unit._formation._x;
            }
            if (unit._formation._x > e) {
                e = unit._formation._x;
            }
        }
        // Own average. For example, own X values 1, 2 and 3 give tt = 2, so delta = 5-2 = 3.
        tt = Mathf.RoundToInt((1.0f * total) / _ownItem._unitList.Count);
        int delta = t - tt;
		
        if (delta == 0) {
            return;
        }

        // Clamps the shift so the leftmost unit moves at most s columns left and the rightmost at
        // most maxX-e-1 right. With max X 9, e = 3 and delta 3, the limit is 5, so range stays 3
        // and the units end at 4, 5 and 6.
        int range = 0;
        if (delta < -s) {
            range = -s;
        } else if (delta > cfg._battleFormationMaxX - e - 1) {
            range = cfg._battleFormationMaxX - e - 1;
        } else {
            range = delta;
        }
		
        if (range == 0) {
            return;
        }
		
        // Writes the shifted cells into _ownList by matching general id, keeps Y and rush type
        // from the view, then redraws.
        foreach (FormatUnit f in _ownItem._unitList) {
            foreach (MyFormationUnit mf in _ownList) {
                if (mf._gId == f._unitGid) {
                    mf._posX = f._formation._x + range;
                    mf._posY = f._formation._y;
                    mf._rushType = f._rushType;
                    break;
                }
            }
        }
        _ownItem.Show(_ownList);
    }
	
    #region Command
    // 阵型预设
    public void OpenArmySelect() {
        // Snapshots the current view so its cells survive the reload after army select. It then
        // saves to the server with _startBattle cleared, so the save reply does not start a fight.
        SaveTempFormation();

        _startBattle = false;
        SaveFormation();

        // 开启预设阵型Tips
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Select", ".prefab", typeof(GameObject), false);		
        GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
        UIArmySelect select = obj.GetComponent<UIArmySelect>();
        select.Init(ArmySelectFinish);
    }

    /// <summary>
    /// Once the selection closes, sends the team change and asks for the formation again. The reply
    /// restores snapshot cells for generals that are still in the team.
    /// </summary>
    void ArmySelectFinish() {
        Game.getGame().SendTeamChange();
        SendGetFormation();        
    }
    // 关闭
    public void CloseClick() {
        // Clears the start flag first so the save reply only stores. Explore mode closes without
        // saving.
        _startBattle = false;
        if (_formationType == UIFormationType.Battle) {
            SaveFormation();
        } else if (_formationType == UIFormationType.Explore) {
        } else if (_formationType == UIFormationType.JUST_SET) {
            SaveFormation();
            if (_saveDelegate != null) _saveDelegate();
        } else if (_formationType == UIFormationType.Arena) {
            SaveArenaFormation();
            if (_saveDelegate != null) _saveDelegate();
        }
        Close();
    }
	
    /// <summary>
    /// Destroys the panel and calls the close callback on every close. The special back callback is
    /// called once and dropped. Disabling the cameras last also stops finger input.
    /// </summary>
    void Close() {
        if (_uiOperate != null) {
            Destroy(_uiOperate.gameObject);
        }
        if (_closeDelegate != null) {
            _closeDelegate();
        }
        if (_specialBackDel != null) {
            _specialBackDel();
            _specialBackDel = null;
        }

        DisableCamera();
    }

    // 开始战斗
    public void StartClick() {
        // Battle and Explore stay open and wait for the save reply, which sends the fight request.
        // JUST_SET and Arena save and close at once.
        _startBattle = true;
        if (_formationType == UIFormationType.Battle) {
            SaveFormation();
        } else if (_formationType == UIFormationType.JUST_SET) {
            SaveFormation();
            if (_saveDelegate != null) _saveDelegate();
            Close();
        } else if (_formationType == UIFormationType.Explore) {
            SaveExploreFormation();
        } else if (_formationType == UIFormationType.Arena) {
            SaveArenaFormation();
            if (_saveDelegate != null) _saveDelegate();
            Close();
        }
    }
    #endregion

    #region Save Req
    // 保存下
    void SaveTempFormation() {
        // Reads the current units from the view, not from _ownList.
        _tempFormationList.Clear();
        foreach (FormatUnit u in _ownItem._unitList) {
            MyFormationUnit mfu = new MyFormationUnit();
            mfu._gId = u._unitGid;
            mfu._rushType = u._rushType;
            mfu._posX = u._formation._x;
            mfu._posY = u._formation._y;
            _tempFormationList.Add(mfu);
        }
    }
	
    /// <summary>
    /// Builds the formation message from the view's units, sending integer cells as floats. The
    /// reply arrives as CMD_SAVE_FORMATION.
    /// </summary>
    void SaveFormation() {
        Formation f = new Formation();
        foreach (FormatUnit u in _ownItem._unitList) {
            TeamUnit t = new TeamUnit();
            t.officerId = u._unitGid;
            Tag tag = new Tag();
            tag.x = u._formation._x * 1.0f;
            tag.y = u._formation._y * 1.0f;
            t.position = tag;
            t.teamType = u._rushType;
            f.teamUnits.Add(t);
        }
		
        SendRequestSetUpFormation(f);
    }

    /// <summary>
    /// Uses the same serialise, rewind and send pattern as the get requests.
    /// </summary>
    void SendRequestSetUpFormation(Formation fo) {
        SetUpFormationRequest req = new SetUpFormationRequest();
        req.formation = fo;
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<SetUpFormationRequest>(s, req);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_SAVE_FORMATION, s);
    }

    /// <summary>
    /// Sends the same unit data in the explore message. A successful reply calls SendStartExplore
    /// without checking _startBattle.
    /// </summary>
    void SaveExploreFormation() {
        ExploreSaveFormationRequest req = new ExploreSaveFormationRequest();
        foreach (FormatUnit u in _ownItem._unitList) {
            ExploreGeneralUnit eu = new ExploreGeneralUnit();
            eu.officerId = u._unitGid;
            Tag tag = new Tag();
            tag.x = u._formation._x * 1.0f;
            tag.y = u._formation._y * 1.0f;
            eu.position = tag;
            eu.teamType = u._rushType;
            req.generalUnits.Add(eu);
        }
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ExploreSaveFormationRequest>(s, req);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.EXPLORE_SAVE_FORMATION, s);
    }

    /// <summary>
    /// Arena save. ARENA_FORMATION_SET_UP has no case in onReceiveEvent, so its reply is not
    /// handled here.
    /// </summary>
    void SaveArenaFormation() {
        SetUpArenaFormationRequest req = new SetUpArenaFormationRequest();
        Formation fo = new Formation();
        foreach (FormatUnit item in _ownItem._unitList) {
            TeamUnit t = new TeamUnit();
            t.officerId = item._unitGid;
            Tag tag = new Tag();
            tag.x = item._formation._x * 1.0f;
            tag.y = item._formation._y * 1.0f;
            t.position = tag;
            t.teamType = item._rushType;
            fo.teamUnits.Add(t);
        }
        req.formation = fo;
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<SetUpArenaFormationRequest>(s, req);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.ARENA_FORMATION_SET_UP, s);
    }
    #endregion

    #region FingerEvent
    /// <summary>
    /// Registers for touch with priority one and for server replies while enabled; OnDisable
    /// removes both.
    /// </summary>
    void OnEnable() {
        FingerEventManage.Instance.AddFingerEvent(this);
        Priority = FingerEventProiority.FINGER_EVENT_PROIORITY_ONE;
        Game.getGame().AddReceiveDelegate(onReceiveEvent);
    }

    void OnDisable() {
        // Skips removal while the finger manager is itself being destroyed.
        if (!FingerEventManage.IsDestroying)
            FingerEventManage.Instance.RemoveFingerEvent(this);
        Game.getGame().RemoveReceiveDelegate(onReceiveEvent);
    }

    /// <summary>
    /// Each finger handler returns false while _camera is off; otherwise it forwards to the own
    /// view and returns true.
    /// </summary>
    public override bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) {
        if (!_camera.enabled) {
            return false;
        }
        _ownItem.OnUp(fingerPos);
        return true;
    }
    public override bool OnFingerDown(int fingerIndex, Vector2 fingerPos) {
        if (!_camera.enabled) {
            return false;
        }
        _ownItem.OnHitDown(fingerPos);
        return true;
    }

    public override bool OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta) {
        if (!_camera.enabled) {
            return false;
        }
        // Projects the finger onto the ground plane through _camera and passes the world point to
        // the own view's drag handling.
        Vector3 result = WSTools.ScreenPointToWorldPointOnPlane(fingerPos, _plane, _camera);
        _ownItem.OnDrag(result);
        return true;
    }

    // 点击改变导航
    public void UpdateNav(long id, TeamType type) {
        _ownItem.UpdateArrow(id, type);
    }

    // 点击核对导航
    void ClickGeneral(long id) {
        // Click callback given to _ownItem in Init. It finds the unit by general id and shows its
        // current rush type in the panel; unknown ids do nothing.
        foreach(FormatUnit f in _ownItem._unitList) {
            if (f._unitGid == id) {
                _uiOperate.UpdateNavigation(id, f._rushType);
                break;
            }
        }
    }
    #endregion

    #region 协议获取
    /// <summary>
    /// The start requests read the global battle info, so it must be set. They are sent from the
    /// save reply handler.
    /// </summary>
    void SendStartFight() {        
        FightStartRequest request = new FightStartRequest();
        request.stageId = Game.getGame()._battleInfo._stageId;
        request.stageType = Game.getGame()._battleInfo._stageType;
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<FightStartRequest>(s, request);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_PVE_START, s);
    }

    /// <summary>
    /// Fief NPC fight by city id; the reply is handled under FIEF_NPC_FIGHT.
    /// </summary>
    void SendStartFiefNpc() {
        FightCityStartRequest request = new FightCityStartRequest();
        request.cityId = Game.getGame()._battleInfo._fiefId;
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<FightCityStartRequest>(s, request);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.FIEF_NPC_FIGHT, s);
    }

    /// <summary>
    /// Fief rob fight by city and target role id; the reply is handled under FIEF_ROB_FIGHT.
    /// </summary>
    void SendStartFiefPlayer() {
        FightRobCityStartRequest request = new FightRobCityStartRequest();
        request.cityId = Game.getGame()._battleInfo._fiefId;
        request.roleId = Game.getGame()._battleInfo._fiefTargetID;
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<FightRobCityStartRequest>(s, request);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.FIEF_ROB_FIGHT, s);
    }

    /// <summary>
    /// Explore fight by stage id, sent after a successful explore save.
    /// </summary>
    void SendStartExplore() {
        ExploreStartRequest request = new ExploreStartRequest();
        request.stageId = Game.getGame()._battleInfo._stageId;
        Stream s = new MemoryStream();
        ProtoBuf.Serializer.Serialize<ExploreStartRequest>(s, request);
        s.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.EXPLORE_FIGHT, s);
    }
    #endregion

    #region 协议回调
    /// <summary>
    /// Handles every reply this screen listens for; other commands fall through untouched. Each
    /// case deserialises the payload, checks the state code and shows the server message on
    /// failure. Some failures also close the screen.
    /// </summary>
    public void onReceiveEvent(int cmd, byte[] data) {
        CMD command = (CMD)cmd;
        switch (command) {
        case CMD.CMD_GET_FORMATION:
                {
                    ShowFormationResponse response = ProtoBuf.Serializer.Deserialize<ShowFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_GET_FORMATION, response, 1);
                    // Rebuilds _ownList. A general found in _tempFormationList takes the snapshot
                    // cell and rush type; any other general takes the server's. For example, if
                    // the snapshot has general 7 at (2,1) and the reply has it at (5,1), it is
                    // shown at (2,1).
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {								
                        _ownList.Clear();
                        foreach (TeamUnit unit in response.formation.teamUnits) {
                            MyFormationUnit mfu = new MyFormationUnit();
                            mfu._gId = unit.officerId;
                            bool inTemp = false;
                            foreach (MyFormationUnit f in _tempFormationList) {
                                if (f._gId == unit.officerId) {
                                    inTemp = true;
                                    mfu._posX = f._posX;
                                    mfu._posY = f._posY;
                                    mfu._rushType = f._rushType;
                                    break;
                                }
                            }
                            if (!inTemp) {
                                mfu._posX = (int)unit.position.x;
                                mfu._posY = (int)unit.position.y;
                                mfu._rushType = unit.teamType;
                            }
                            mfu._gInfo = Game.getGame()._playerInfo.GetGeneralWithGID(unit.officerId);
                            _ownList.Add(mfu);
                        }
                        ShowSelf();
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        case CMD.EXPLORE_GET_FORMATION:
                {
                    // Explore units also carry HP and morale for display.
                    ExploreGetFormationResponse response = ProtoBuf.Serializer.Deserialize<ExploreGetFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.EXPLORE_GET_FORMATION, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        _ownList.Clear();
                        foreach (ExploreGeneralUnit unit in response.generalUnits) {
                            MyFormationUnit mfu = new MyFormationUnit();
                            mfu._gId = unit.officerId;
                            mfu._posX = (int)unit.position.x;
                            mfu._posY = (int)unit.position.y;
                            mfu._rushType = unit.teamType;
                            mfu._gInfo = Game.getGame()._playerInfo.GetGeneralWithGID(unit.officerId);
                            mfu._showHpMorale = true;
                            mfu._hpPercent = unit.hpPercent;
                            WSSkillInfo skillInfo = mfu._gInfo.ActiveSikll;
                            if (skillInfo != null) {
                                // Morale percent is morale over the active skill's morale value;
                                // for example, 50 of 200 gives 0.25. Without an active skill it is
                                // 0.
                                mfu._moralePercent = unit.morale / (skillInfo._morale * 1.0f);
                            } else {
                                mfu._moralePercent = 0;
                            }
                            _ownList.Add(mfu);
                        }
                        ShowSelf();
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                        // Explore and arena close the screen when loading fails; the battle
                        // formation case only shows the message.
                        Close();
                    }
                }
                break;
        case CMD.ARENA_FORMATION_GET:
                {
                    ShowArenaFormationResponse response = ProtoBuf.Serializer.Deserialize<ShowArenaFormationResponse>(Game.BytesToStream(data));
                    // Same rebuild as the battle case, but without merging the snapshot.
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        _ownList.Clear();
                        foreach (TeamUnit unit in response.formation.teamUnits) {
                            MyFormationUnit mfu = new MyFormationUnit();
                            mfu._gId = unit.officerId;
                            mfu._posX = (int)unit.position.x;
                            mfu._posY = (int)unit.position.y;
                            mfu._rushType = unit.teamType;
                            mfu._gInfo = Game.getGame()._playerInfo.GetGeneralWithGID(unit.officerId);
                            _ownList.Add(mfu);
                        }
                        ShowSelf();
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                        Close();
                    }
                }
                break;
        case CMD.CMD_SAVE_FORMATION:
                {
                    SetUpFormationResponse response = ProtoBuf.Serializer.Deserialize<SetUpFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_SAVE_FORMATION, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        // Goes on only when StartClick started the save in Battle mode, then picks
                        // the start request by battle type.
                        if (_startBattle) {
                            if (_formationType == UIFormationType.Battle) {
                                if (_battleType == BattleType.PVE_NORMAL) {
                                    SendStartFight();
                                } else if (_battleType == BattleType.PVE_FIEF_NPC) {
                                    SendStartFiefNpc();
                                } else if (_battleType == BattleType.PVE_FIEF_ROB) {
                                    SendStartFiefPlayer();
                                } else if (_battleType == BattleType.PVE_PROVING) {
                                    Game.getGame().SendRequestProvingFight(Game.getGame()._battleInfo._stageId);
                                } else if (_battleType == BattleType.PVP_NORMAL) {
                                    Game.getGame().SendArenaFight(Game.getGame()._battleInfo._attackRank);
                                } else if (_battleType == BattleType.PVP_TEST) {
                                    Game.getGame().SendPvpTestFight(Game.getGame()._battleInfo._enemyRoleId);
                                } else if (_battleType == BattleType.PVE_SOCIETY_STAGE) {
                                }
                            }
                        }
                    }
                }
                break;
        case CMD.EXPLORE_SAVE_FORMATION:
                {
                    ExploreSaveFormationResponse response = ProtoBuf.Serializer.Deserialize<ExploreSaveFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.EXPLORE_SAVE_FORMATION, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        // The explore save reply starts the explore fight directly.
                        SendStartExplore();
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        case CMD.CMD_PVE_START:
                {
                    FightStartResponse response = ProtoBuf.Serializer.Deserialize<FightStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_PVE_START, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        HandlePveResp(response);
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        case CMD.FIEF_NPC_FIGHT:
                {
                    FightCityStartResponse response = ProtoBuf.Serializer.Deserialize<FightCityStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FIEF_NPC_FIGHT, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        HandlePveFiefNpcResp(response);
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        case CMD.FIEF_ROB_FIGHT:
                {
                    FightRobCityStartResponse response = ProtoBuf.Serializer.Deserialize<FightRobCityStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FIEF_ROB_FIGHT, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        HandlePveFiefRobResp(response);
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        case CMD.PROVING_FIGHT:
                {
                    ProvingFightStartResponse response = ProtoBuf.Serializer.Deserialize<ProvingFightStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.PROVING_FIGHT, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        HandlePveProvingFight(response);
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        case CMD.EXPLORE_FIGHT:
                {
                    ExploreStartResponse response = ProtoBuf.Serializer.Deserialize<ExploreStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.EXPLORE_FIGHT, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        HandleExploreFight(response);
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        // Success starts the battle without filling the battle info here. On failure during the
        // arena guide, the guide is detached from the start button and marked finished both
        // locally and on the server.
        case CMD.ARENA_BATTLE:
                {
                    FightArenaStartResponse response = ProtoBuf.Serializer.Deserialize<FightArenaStartResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        StartBattle();
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                        // The arena guide is ended here so a failed arena fight does not leave it
                        // attached.
                        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
                        if (guideManage.CheckCurGuide(WSGuideType.ARENA)) {
                            UIGuideNewManage.ResetParent(_uiOperate._btnStart);
                            guideManage.SendGuideFinish();
                            guideManage.FinishCurGuide();
                            guideManage._justFinishGuide = true;
                        }
                    }
                }
                break;
        case CMD.FIGHT_IMAGE:
                {
                    FightImageStartResponse response = ProtoBuf.Serializer.Deserialize<FightImageStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FIGHT_IMAGE, response, 1);
                    if (response.messageResponse.state == (int)ErrorCode.ERROR_SUCCESS) {
                        HandleFightImage(response);
                    } else {
                        WSMessageDlg.DoModal(response.messageResponse.msg, true);
                    }
                }
                break;
        }
    }
    #endregion

    #region Handle
    /// <summary>
    /// Copies the start reply into the shared battle info: the time limit, the own role id and an
    /// enemy role id of 0. Own units face 0 and enemy units are rotated 180 as AI. Then it sets up
    /// combo skills for both sides and starts the battle.
    /// </summary>
    void HandlePveResp(FightStartResponse resp) {
        BattleInfo bInfo = Game.getGame()._battleInfo;
        bInfo._timeLimit = resp.timeLimit;
        bInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        bInfo._enemyRoleId = 0;
        bInfo._selfUnitList.Clear();
        foreach (FightUnit fUnit in resp.fightUnits) {
            bInfo._selfUnitList.Add(GenerateUnitInfo(fUnit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }
        bInfo._enemyUnitList.Clear();
        foreach (FightUnit fUnit in resp.targetFightUnits) {
            bInfo._enemyUnitList.Add(GenerateUnitInfo(fUnit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }
        bInfo.InitMyComboSkill();
        bInfo.InitEnemyComboSkill();
        StartBattle();
    }

    /// <summary>
    /// Same steps as HandlePveResp, applied to the fief NPC reply.
    /// </summary>
    void HandlePveFiefNpcResp(FightCityStartResponse resp) {
        BattleInfo bInfo = Game.getGame()._battleInfo;
        bInfo._timeLimit = resp.timeLimit;
        bInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        bInfo._enemyRoleId = 0;
        bInfo._selfUnitList.Clear();
        foreach (FightUnit fUnit in resp.fightUnits) {
            bInfo._selfUnitList.Add(GenerateUnitInfo(fUnit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }
        bInfo._enemyUnitList.Clear();
        foreach (FightUnit fUnit in resp.targetFightUnits) {
            bInfo._enemyUnitList.Add(GenerateUnitInfo(fUnit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }
        bInfo.InitMyComboSkill();
        bInfo.InitEnemyComboSkill();
        StartBattle();
    }

    /// <summary>
    /// Same steps as HandlePveResp, applied to the fief rob reply.
    /// </summary>
    void HandlePveFiefRobResp(FightRobCityStartResponse resp) {
        BattleInfo bInfo = Game.getGame()._battleInfo;
        bInfo._timeLimit = resp.timeLimit;
        bInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        bInfo._enemyRoleId = 0;
        bInfo._selfUnitList.Clear();
        foreach (FightUnit fUnit in resp.fightUnits) {
            bInfo._selfUnitList.Add(GenerateUnitInfo(fUnit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }
        bInfo._enemyUnitList.Clear();
        foreach (FightUnit fUnit in resp.targetFightUnits) {
            bInfo._enemyUnitList.Add(GenerateUnitInfo(fUnit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }
        bInfo.InitMyComboSkill();
        bInfo.InitEnemyComboSkill();
        StartBattle();
    }
	
    /// <summary>
    /// Same steps as HandlePveResp, applied to the proving reply.
    /// </summary>
    void HandlePveProvingFight(ProvingFightStartResponse resp) {
        BattleInfo bInfo = Game.getGame()._battleInfo;
        bInfo._timeLimit = resp.timeLimit;
        bInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        bInfo._enemyRoleId = 0;
        bInfo._selfUnitList.Clear();
        foreach (FightUnit fUnit in resp.fightUnits) {
            bInfo._selfUnitList.Add(GenerateUnitInfo(fUnit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }
        bInfo._enemyUnitList.Clear();
        foreach (FightUnit fUnit in resp.targetFightUnits) {
            bInfo._enemyUnitList.Add(GenerateUnitInfo(fUnit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }
        bInfo.InitMyComboSkill();
        bInfo.InitEnemyComboSkill();
        StartBattle();
    }

    /// <summary>
    /// Same steps as HandlePveResp, applied to the explore reply.
    /// </summary>
    void HandleExploreFight(ExploreStartResponse resp) {
        BattleInfo bInfo = Game.getGame()._battleInfo;
        bInfo._timeLimit = resp.timeLimit;
        bInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        bInfo._enemyRoleId = 0;
        bInfo._selfUnitList.Clear();
        foreach (FightUnit fUnit in resp.fightUnits) {
            bInfo._selfUnitList.Add(GenerateUnitInfo(fUnit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }
        bInfo._enemyUnitList.Clear();
        foreach (FightUnit fUnit in resp.targetFightUnits) {
            bInfo._enemyUnitList.Add(GenerateUnitInfo(fUnit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }
        bInfo.InitMyComboSkill();
        bInfo.InitEnemyComboSkill();
        StartBattle();
    }
	
    /// <summary>
    /// Same steps as HandlePveResp except that _enemyRoleId is left as it was.
    /// </summary>
    void HandleFightImage(FightImageStartResponse resp) {
        BattleInfo bInfo = Game.getGame()._battleInfo;
        bInfo._timeLimit = resp.timeLimit;
        bInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        bInfo._selfUnitList.Clear();
        foreach (FightUnit fUnit in resp.fightUnits) {
            bInfo._selfUnitList.Add(GenerateUnitInfo(fUnit, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }
        bInfo._enemyUnitList.Clear();
        foreach (FightUnit fUnit in resp.targetFightUnits) {
            bInfo._enemyUnitList.Add(GenerateUnitInfo(fUnit, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }
        bInfo.InitMyComboSkill();
        bInfo.InitEnemyComboSkill();
        StartBattle();
    }

    /// <summary>
    /// Maps one server fight unit to battle unit data, with the given facing and side.
    /// </summary>
    private BattleUnitInfo GenerateUnitInfo(FightUnit fUnit, int rotate, BattleGeneralType gType) {
        BattleUnitInfo item = new BattleUnitInfo();
        item._gGeneralId = fUnit.officerId;
        item._dataId = fUnit.dataId;
        item._force = fUnit.force;
        item._intellect = fUnit.intellect;

        item._hpCurrent = fUnit.hp;
        // Total HP is found by dividing the current HP by the unit's HP percent.
        item._hpTotal = fUnit.hp/fUnit.hpPercent;
        item._speed = fUnit.speed;
        item._rotate = rotate;
        item._formation = new BattleFormation((int)fUnit.position.x, (int)fUnit.position.y);
        item._rushType = fUnit.teamType;
        item._gType = gType;
        item._morale = fUnit.morale;
        item._invisible = fUnit.isAmbush;
        item._qLevel = fUnit.qLevel;
        item._level = fUnit.level;
        item._techLevel = fUnit.techLevel;
        WSGeneralBaseInfo prototype = Game.getGame().GetGeneralProtype(fUnit.dataId);
        if (prototype != null) {
            // Max morale comes from the general's active skill at the unit's quality level. If the
            // prototype or the skill is missing, the field keeps its default.
            WSSkillInfo skillInf = Game.getGame()._wsSkillInfoContainer.GetPrototype(prototype._activeSkill, fUnit.qLevel);
            if (skillInf != null) {
                item._moraleMax = skillInf._morale;
            }
        }

        return item; 
    }

    /// <summary>
    /// Tears down the formation UI and releases the lightmap texture. It closes out any running
    /// guide and asks RPGManage to start the battle, then sets local flags for proving and hero
    /// stages. Finally it reports the level start with the stage id.
    /// </summary>
    void StartBattle() {
        UIGuideNoForceManage.DestroyInstance();
        if (_uiOperate != null) {
            Destroy(_uiOperate.gameObject);
        }
        // Released with no delay.
        if (_bakeTexture != null) {
            PGResouceManage.Instance.DestroyRes(_bakeTexture, 0);
        }
        // Guide handling and the battle start happen only when Init was given an RPGManage.
        if (_RPGManageDelegate != null) {
            PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
            if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE)) {
                UIGuideNewManage.ResetParent(_uiOperate._btnStart);
            } else if (guideManage.CheckCurGuide(WSGuideType.ARENA)) {
                UIGuideNewManage.ResetParent(_uiOperate._btnStart);
                guideManage.SendGuideFinish();
                guideManage.FinishCurGuide();
            }
            _RPGManageDelegate.DirectStartBattle();
        }
        // Proving battles set the shared proving flag once. When the stage's formation guide
        // applies, they also set a per-stage flag whose key is the proving key with the stage id
        // text appended.
        if (_battleType == BattleType.PVE_PROVING) {
            PlayerInfo py = Game.getGame()._playerInfo;
            if (PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_PROVING) == false) {
                PGPlayerData.SetBool(PGPlayerData.KEY_STAGE_PROVING, true);
            }
            // Marks this proving stage's formation guide as seen, using the stage-specific key.
            if (py.CheckStageFormationGuide(Game.getGame()._battleInfo)) {
                PGPlayerData.SetBool(PGPlayerData.KEY_STAGE_PROVING + Game.getGame()._battleInfo._stageId.ToString(), true);
            }
        } else {
            if (_battleType == BattleType.PVE_NORMAL) {
                if (Game.getGame()._battleInfo._stageType == StageType.heroStage
                    && !PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_EQUIP)) {
                    PGPlayerData.SetBool(PGPlayerData.KEY_STAGE_EQUIP, true);
                }
            }
        }
        // Reports the level start, using the stage id as text as the level name.
        GATransit.StartLevel(Game.getGame()._battleInfo._stageId.ToString());
    }
    #endregion
}
