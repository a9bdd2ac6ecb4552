/*
 * Drives the chapter map for normal or elite stages, built as a table view with one cell per
 * opened chapter. Init and UpdateView choose a target chapter and stage, then InitUI fills the
 * table from _instanceList and centers on the target. Each centering runs OnChildCenter, which
 * updates the title, the arrows and which neighboring cells show their content. Picking a stage
 * leads through an optional prelude to the detail panel, and from there to battle, wipe requests
 * or star-box claims. Server replies arrive through OnReceiveEvent, which is registered only while
 * the component is enabled, and update the map and the open detail panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using System.IO;
using ProtoBuf;

public class UITaskMap : UIBase,OWTableViewDelegate
{
    public OWTableView _table;
    public UIPanel _tablePanel;
    public UICenterOnChild _tableCenterOnChild;
    public UIButton _btnClose;
    public PgUIButtonSelect _btnNormal;
    public PgUIButtonSelect _btnElite;
    public UIButton _btnLeft;
    public UIButton _btnRight;
    public UIButton _btnRank;
    public UILabel _labelTitle;
    public GameObject _fogUI;
    public GameObject _mask;

    /// <summary>
    /// Kept from Init or UpdateView; StartBattle opens the formation screen through it, and it is
    /// handed on to each detail panel.
    /// </summary>
    private RPGManage _rpgDelegate;
    /// <summary>
    /// Chapter of the cell that is centered now, set in OnChildCenter; stage selection and box
    /// claims act on this chapter, not on _targetInstance.
    /// </summary>
    private PGInstanceInfo _curInstance;
    /// <summary>
    /// Chapter to center after a rebuild; AutoSelect matches it against each cell's _instanceID,
    /// and InitUI reads its name for the title.
    /// </summary>
    private PGInstanceInfo _targetInstance;
    /// <summary>
    /// Box type from the last claim, kept so RefreshCell knows which award flag to set when the
    /// reply arrives.
    /// </summary>
    private AwardType _curAwardType;
    /// <summary>
    /// Index of the centered cell. The left and right arrow arithmetic treats it as one more than
    /// that cell's position in _table._cellList.
    /// </summary>
    private int _curIndex;

    /// <summary>
    /// Stage last chosen on the map, or -1 when none; it drives the detail panel, battle setup and
    /// wipe requests.
    /// </summary>
    private int _selectStageID = -1;
    /// <summary>
    /// Open detail panel, or null. Network replies update it only while it is set.
    /// </summary>
    private UITaskDetail _taskDetail;

    private bool _isCommon = true;
    /// <summary>
    /// Cell indices whose content is shown: the centered cell and its direct neighbors.
    /// </summary>
    private List<int> _showList = new List<int>();

    /// <summary>
    /// While true, OnChildCenter ignores centering events; it is set before each table rebuild and
    /// cleared in AutoSelect.
    /// </summary>
    private bool _isResetTable;

    /// <summary>
    /// Set by StartBattle when the chosen stage has no stars yet, so UpdateView retargets the
    /// newest stage instead of reopening the old one.
    /// </summary>
    private bool _isSelectLatestStage;

    /// <summary>
    /// Opened chapters for the current mode; ConfigCellAtTable builds one cell for each entry.
    /// </summary>
    private List<PGInstanceInfo> _instanceList = new List<PGInstanceInfo>();

    /// <summary>
    /// Stage passed to each cell as its target, or -1 when there is none; SetTargetData leaves it
    /// unchanged if the chapter has no zero-star stage.
    /// </summary>
    private int _targetStageId = -1;

    /// <summary>
    /// Last ranking replies, kept so OpenRankPanel can pass them to the rank panel.
    /// </summary>
    private CommonStarResponse _commonStar;
    private EliteStarResponse _eliteStar;

    /// <summary>
    /// Sets up the map for a first open. A positive targetStage is looked up among normal stages
    /// first and then among elite stages, and the mode follows whichever table holds it.
    /// </summary>
    public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage del, int targetStage = -1)
    {
        // The table is bound to this delegate before anything else, because InitUI later calls
        // UpdateTable, which builds its cells through ConfigCellAtTable.
        _table.Init(this);
        InitBase(tag, closeDelegate);
        _rpgDelegate = del;

        // Zero or a negative value means no requested stage, so the map falls back to the player's
        // current chapter and first unstarred stage.
        if (targetStage > 0)
        {
            WSStageInfo commonStage = Game.getGame()._wsCommonStageContainer.GetPrototype(targetStage);
            if (commonStage != null)
            {
                _isCommon = true;
                _targetInstance = Game.getGame()._playerInfo.GetCommonInstance(commonStage._instanceID);
                // A requested stage that the player cannot enter yet is dropped in favor of the
                // latest stage, so the map never opens on a locked target.
                if (_targetInstance != null && _targetInstance.isStageAvaliable(targetStage))
                {
                    _targetStageId = targetStage;
                }
                else
                {
                    SetTargetData();
                }
            }
            else
            {
                WSStageInfo eliteStage = Game.getGame()._wsEliteStageContainer.GetPrototype(targetStage);
                if (eliteStage != null)
                {
                    _isCommon = false;
                    _targetInstance = Game.getGame()._playerInfo.GetEliteInstance(eliteStage._instanceID);
                    if (_targetInstance != null && _targetInstance.isStageAvaliable(targetStage))
                    {
                        _targetStageId = targetStage;
                    }
                    else
                    {
                        // Only the elite branch tells the player the stage is not open; a locked
                        // normal stage falls back silently.
                        WSMessageDlg.DoModal(Language.Get("尚未开放"), true);
                        SetTargetData();
                    }
                }
                else
                {
                    // The id matched neither stage table; the mode stays as it was, which is
                    // normal on a first open.
                    Debug.LogError("target stage id is not right:" + targetStage);
                    SetTargetData();
                }
            }
        }
        else
        {
            SetTargetData();
        }
        StartCoroutine(InitUI());
    }

    /// <summary>
    /// Reopens the map after returning from another screen. It keeps the mode and, unless the last
    /// battle was on a new stage, re-targets the stage that was chosen before.
    /// </summary>
    public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del)
    {
        InitBase(tag, closeDelegate);
        _rpgDelegate = del;
        // When the chosen stage had no stars at battle start, or nothing was chosen, the target
        // moves on to the latest unstarred stage.
        if (_isSelectLatestStage || _selectStageID == -1)
        {
            SetTargetData();
        }
        else
        {
            _targetStageId = _selectStageID;
            WSStageInfo targetStage;
            if (_isCommon)
            {
                // The stage prototype gives the chapter id, so the chapter that holds the chosen
                // stage is centered again.
                targetStage = Game.getGame()._wsCommonStageContainer.GetPrototype(_targetStageId);
                _targetInstance = Game.getGame()._playerInfo.GetCommonInstance(targetStage._instanceID);
            }
            else
            {
                targetStage = Game.getGame()._wsEliteStageContainer.GetPrototype(_targetStageId);
                _targetInstance = Game.getGame()._playerInfo.GetEliteInstance(targetStage._instanceID);
            }
        }
        StartCoroutine(InitUI());
    }

    /// <summary>
    /// Rebuilds the view with the current target and mode. Unlike the other overload it does not
    /// call InitBase and keeps the existing close setup.
    /// </summary>
    public void UpdateView(int tag, RPGManage del)
    {
        _rpgDelegate = del;
        StartCoroutine(InitUI());
    }

    /// <summary>
    /// Rebuilds the table and header for the current mode. It then waits one frame before
    /// AutoSelect and another before SetGuideUI, so guides are placed after the table has been
    /// filled and centered.
    /// </summary>
    private IEnumerator InitUI()
    {
        // Both arrows stay hidden until OnChildCenter decides which ones the centered cell needs.
        _btnLeft.gameObject.SetActive(false);
        _btnRight.gameObject.SetActive(false);

        // Raised before UpdateTable so that centering events fired during the rebuild do not
        // update the header or arrows with stale cells.
        _isResetTable = true;
        if (_isCommon)
        {
            _instanceList = Game.getGame()._playerInfo.OpenCommonInstanceList;
        }
        else
        {
            _instanceList = Game.getGame()._playerInfo.OpenEliteInstanceList;
            // Opening the elite map records the elite flag, the same flag that is stored when the
            // elite hint is dismissed.
            if (!PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_ELITE))
            {
                PGPlayerData.SetBool(PGPlayerData.KEY_STAGE_ELITE, true);
            }
        }
        _table.UpdateTable();
        _labelTitle.text = _targetInstance._name;

        UpdateNormalElite();

        // The elite button is only greyed out, not hidden, while elite stages are closed; a click
        // on it is still checked in OnBtnClick.
        if (Game.getGame().CheckOpen(WSOpenType.STAGE_ELITE, false))
        {
            NGUITools.SetGrey(_btnElite.gameObject, false);
        }
        else
        {
            NGUITools.SetGrey(_btnElite.gameObject, true);
        }

        // Each button routes to OnBtnClick by method name, so renaming that method breaks every
        // button here without a compile error.
        WSUITools.GetOrAddUIButtonMessage(_btnClose.gameObject, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnNormal.gameObject, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnElite.gameObject, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnLeft.gameObject, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnRight.gameObject, this.gameObject, "OnBtnClick");

        yield return null;
        AutoSelect();
        yield return null;
        SetGuideUI();
    }

    /************************************************buttons**************************************************/

    private void UpdateNormalElite()
    {
        if (_isCommon)
        {
            _btnNormal.Select = true;
        }
        else
        {
            _btnNormal.Select = false;
        }

        if (Game.getGame().CheckOpen(WSOpenType.STAGE_ELITE, false))
        {
            if (_isCommon)
            {
                _btnElite.Select = false;
            }
            else
            {
                _btnElite.Select = true;
            }
        }
    }

    /// <summary>
    /// Shows at most one guide: the first check that matches wins. The four stage guides point at
    /// task slots 0 to 3 of the first cell's map item.
    /// </summary>
    private void SetGuideUI()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        PGGuideManage guideManage = playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE))
        {
            SetGuideStage(0);
        }
        else if (guideManage.CheckCurGuide(WSGuideType.STAGE_2))
        {
            SetGuideStage(1);
        }
        else if (guideManage.CheckCurGuide(WSGuideType.STAGE_3))
        {
            SetGuideStage(2);
        }
        else if (guideManage.CheckCurGuide(WSGuideType.STAGE_4))
        {
            SetGuideStage(3);
        }
        else if (guideManage.NeedStageBoxGuide())
        {
            // The box guide reads the first cell with no count check and points the forced talk at
            // that chapter's small star box.
            UITaskMapEmpty emptyCell = _table._cellList[0].gameObject.GetComponent<UITaskMapEmpty>();
            if (emptyCell != null)
            {
                UITaskMapItem mapItem = emptyCell._childObj.GetComponent<UITaskMapItem>();
                if (mapItem != null)
                {
                    Config config = Game.getGame()._config;
                    UIGuideNewManage.Show(config._guideStageBoxTalk, mapItem._boxUI._boxSmall.gameObject, null, false);
                    StartCoroutine(PlayGuideSound(config._guideStageBoxTalkSound));
                }
            }
        }
        else if (playerInfo.CheckGuideElite() && _isCommon && _taskDetail == null)
        {
            UIGuideNoForceManage.Show(string.Empty, _btnElite.gameObject.transform.position, _btnElite.gameObject, true);
        }
        else if (guideManage.NeedStageGuide(_targetStageId) && _table._cellList.Count > 0)
        {
            UITaskMapEmpty emptyCell = _table._cellList[0].gameObject.GetComponent<UITaskMapEmpty>();
            if (emptyCell != null)
            {
                UITaskMapItem mapItem = emptyCell._childObj.GetComponent<UITaskMapItem>();
                if (mapItem != null)
                {
                    // The open-stage hint always points at the second task slot of the first
                    // cell's chapter.
                    UIGuideNoForceManage.Show(string.Empty, mapItem._taskList[1].gameObject.transform.position, mapItem._taskList[1].gameObject, true);
                }
            }
        }
    }

    /// <summary>
    /// Points a forced guide at task slot theIndex in the first cell's chapter and refreshes that
    /// item. If the table is empty or the cell lacks the expected components, nothing happens.
    /// </summary>
    private void SetGuideStage(int theIndex)
    {
        if (_table._cellList.Count > 0)
        {
            UITaskMapEmpty emptyCell = _table._cellList[0].gameObject.GetComponent<UITaskMapEmpty>();
            if (emptyCell != null)
            {
                UITaskMapItem mapItem = emptyCell._childObj.GetComponent<UITaskMapItem>();
                if (mapItem != null)
                {
                    UIGuideNewManage.Show(string.Empty, mapItem._taskList[theIndex].gameObject, null, true);
                    mapItem.RefreshUI();
                }
            }
        }
    }

    /// <summary>
    /// Loads the clip through the resource manager, stops all other sound, plays it, then schedules
    /// the clip for destruction after its own length. An empty or null path ends the coroutine at
    /// once.
    /// </summary>
    public IEnumerator PlayGuideSound(string soundPath)
    {
        if (string.IsNullOrEmpty(soundPath))
        {
            yield break;
        }
        PGResultObject refClipRes = new PGResultObject();
        // The load fills refClipRes while the coroutine waits, so the clip can be read only after
        // this yield.
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
        SoundManage.StopAllSound();
        AudioClip clip = refClipRes.Obj as AudioClip;
        SoundManage.PlaySound(clip);
        PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
    }

    /// <summary>
    /// Centers the table on the cell whose chapter id equals _targetInstance's id, without
    /// animation. An empty table returns early and leaves _isResetTable set.
    /// </summary>
    private void AutoSelect()
    {
        if (_table._cellList.Count <= 0)
        {
            return;
        }
        // Cleared before centering so that OnChildCenter, which returns early while the flag is
        // set, handles the newly centered cell.
        _isResetTable = false;
        foreach (OWTableViewCell cell in _table._cellList)
        {
            GameObject go = cell.gameObject;
            UITaskMapEmpty emptyCell = go.GetComponent<UITaskMapEmpty>();
            if (emptyCell != null && _targetInstance._id == emptyCell._instanceID)
            {
                _tableCenterOnChild.CenterOn(go.transform, false);
                break;
            }
        }
    }

    /// <summary>
    /// Targets the player's current chapter for the active mode and the first stage in its list
    /// that has zero stars. When every stage has stars, _targetStageId keeps its old value.
    /// </summary>
    public void SetTargetData()
    {
        _targetInstance = Game.getGame()._playerInfo.GetCurInstanceInfo(_isCommon);
        foreach (PGStageInfo stage in _targetInstance._stageList)
        {
            if (stage._star == 0)
            {
                _targetStageId = stage._id;
                break;
            }
        }
    }

    /// <summary>
    /// Hides the base Close so that closing also removes the map from the UI root.
    /// </summary>
    private new void Close()
    {
        base.Close();
        UIRootManage.DelChild(this.gameObject);
    }

    /// <summary>
    /// Defers Close by one frame through CloseAfterOneFrame.
    /// </summary>
    public void CloseDelay()
    {
        StartCoroutine(CloseAfterOneFrame());
    }

    private IEnumerator CloseAfterOneFrame()
    {
        yield return null;
        Close();
    }

    private void OnBtnClick(GameObject obj)
    {
        if (_btnClose.gameObject == obj)
        {
            Close();
        }
        else if (_btnNormal.gameObject == obj)
        {
            // A click on the mode that is already active does nothing.
            if (!_isCommon)
            {
                _isCommon = true;
                UpdateNormalElite();
                SetTargetData();
                PlaySwitchEffect();
            }
        }
        else if (_btnElite.gameObject == obj)
        {
            // Switching to elite needs elite to be open and the map to be in normal mode. The true
            // argument here differs from the silent checks used for greying.
            if (Game.getGame().CheckOpen(WSOpenType.STAGE_ELITE, true) && _isCommon)
            {
                // Clearing a pending elite hint here also stores the elite flag, so the hint is
                // treated as done.
                if (Game.getGame()._playerInfo.CheckGuideElite())
                {   
                    UIGuideNoForceManage.DestroyInstance();
                    PGPlayerData.SetBool(PGPlayerData.KEY_STAGE_ELITE, true);
                }
                _isCommon = false;
                UpdateNormalElite();
                SetTargetData();
                PlaySwitchEffect();
            }
        }
        else if (_btnLeft.gameObject == obj)
        {
            // With _curIndex 3 this centers _cellList[1], the cell whose index is 2; a result of
            // -1 or less is ignored.
            int leftIndex = _curIndex - 1 - 1;
            if (leftIndex >= 0 && leftIndex < _table._cellList.Count)
            {
                OWTableViewCell cell = _table._cellList[leftIndex];
                _tableCenterOnChild.CenterOn(cell.gameObject.transform);
            }
        }
        else if (_btnRight.gameObject == obj)
        {
            // With _curIndex 3 this centers _cellList[3], the cell whose index is 4.
            int rightIndex = _curIndex + 1 - 1;
            if (rightIndex >= 0)
            {
                if (rightIndex < _table._cellList.Count)
                {
                    OWTableViewCell cell = _table._cellList[rightIndex];
                    _tableCenterOnChild.CenterOn(cell.gameObject.transform);
                }
                else
                {
                    // Past the last opened chapter, the arrow only shows the level needed for the
                    // next chapter, read from the last entry of the full chapter list for the
                    // mode.
                    if (Game.getGame()._playerInfo.ContainsOpenLimitInstance(_isCommon))
                    {
                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        PGInstanceInfo lastInstance;
                        if (_isCommon)
                        {
                            lastInstance = playerInfo._commonInstanceList[playerInfo._commonInstanceList.Count - 1];
                        }
                        else
                        {
                            lastInstance = playerInfo._eliteInstanceList[playerInfo._eliteInstanceList.Count - 1];
                        }
                        WSMessageDlg.DoModal(Language.Get("{0}级开放下一章", lastInstance._baseInfo._limitLevel.ToString()), true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fades the fog in over 0.3 seconds, rebuilds the table under it, then fades it out. The
    /// chained steps are called by name through Invoke, so renaming them breaks the effect
    /// silently.
    /// </summary>
    private void PlaySwitchEffect()
    {
        TweenAlpha.Begin(_fogUI, 0.3f, 1);
        Invoke("PlaySwitchEffectBack", 0.3f);
    }

    /// <summary>
    /// Runs when the fog is fully opaque. It reloads the chapter list for the new mode and rebuilds
    /// the table, with centering events blocked until AutoSelect runs 0.05 seconds later.
    /// </summary>
    private void PlaySwitchEffectBack()
    {
        _isResetTable = true;
        if (_isCommon)
        {
            _instanceList = Game.getGame()._playerInfo.OpenCommonInstanceList;
        }
        else
        {
            _instanceList = Game.getGame()._playerInfo.OpenEliteInstanceList;
        }
        _table.UpdateTable();
        Invoke("AutoSelect", 0.05f);
        Invoke("PlaySwitchEffect2", 0.05f);
    }

    private void PlaySwitchEffect2()
    {
        TweenAlpha.Begin(_fogUI, 0.3f, 0);
    }

    /*********************************************call back*******************************************************/

    public void OnChildCenter(GameObject obj)
    {
        // Skipped during a rebuild, because the cells may still belong to the previous mode.
        if (_isResetTable)
        {
            return;
        }

        _showList.Clear();

        UITaskMapEmpty emptyCell = obj.GetComponent<UITaskMapEmpty>();
        if (emptyCell != null)
        {
            if (_isCommon)
            {
                _curInstance = Game.getGame()._playerInfo.GetCommonInstance(emptyCell._instanceID);
            }
            else
            {
                _curInstance = Game.getGame()._playerInfo.GetEliteInstance(emptyCell._instanceID);
            }

            if (_curInstance != null)
            {
                _labelTitle.text = _curInstance._name;
                _curIndex = emptyCell.Index;

                _showList.Add(_curIndex);

                // Only cells with an index above 1 have a left neighbor, so the first cell gets no
                // left arrow.
                if (_curIndex > 1)
                {
                    _btnLeft.gameObject.SetActive(true);
                    _showList.Add(_curIndex - 1);
                }
                else
                {
                    _btnLeft.gameObject.SetActive(false);
                }
                // For example, with 5 cells and cell 3 centered, _showList holds 3, 2 and 4, and
                // both arrows show.
                if (_curIndex < _table._cellList.Count)
                {
                    _btnRight.gameObject.SetActive(true);
                    _showList.Add(_curIndex + 1);
                }
                else if (_curIndex == _table._cellList.Count)
                {
                    // On the last cell, the right arrow stays visible only when a level-locked
                    // chapter follows, so the player can click it to learn the level needed.
                    if (Game.getGame()._playerInfo.ContainsOpenLimitInstance(_isCommon))
                    {
                        _btnRight.gameObject.SetActive(true);
                    }
                    else
                    {
                        _btnRight.gameObject.SetActive(false);
                    }
                }
                else
                {
                    _btnRight.gameObject.SetActive(false);
                }

                // Visibility is applied one frame later in UpdateShow.
                StartCoroutine(UpdateShow());
            }
        }
    }

    /// <summary>
    /// Shows content only on cells listed in _showList and hides it on every other cell, so at most
    /// three chapters show their content at once.
    /// </summary>
    private IEnumerator UpdateShow()
    {
        yield return null;
        foreach (OWTableViewCell cell in _table._cellList)
        {
            GameObject go = cell.gameObject;
            UITaskMapEmpty emptyCell = go.GetComponent<UITaskMapEmpty>();
            if(emptyCell != null)
            {
                if (_showList.Contains(cell.Index))
                {
                    emptyCell.ShowChild(true);
                }
                else
                {
                    emptyCell.ShowChild(false);
                }
            }
        }
    }

    /*****************************************OWTableViewDelegate********************************************/

    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        OWTableViewCell cell = null;
        if (index < _instanceList.Count)
        {
            PGInstanceInfo instanceInfo = _instanceList[index];
            GameObject go = PGResouceManage.Instance.InstantiateRes(
                "/package_UI/Task/UI_Task_Map_Empty", ".prefab", typeof(GameObject), false) as GameObject;
            go.name = "cell" + index;
            GameObject child = UIRootManage.AddChild(_table._uiTable.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UITaskMapEmpty emptyCell = child.GetComponent<UITaskMapEmpty>();
            // Each cell gets the stage and box callbacks, its chapter id, the mode and the target
            // stage id.
            emptyCell.Init(new OnDelegateWithInt(OnSelectTask), new OnDelegateWithInt(OnBoxCallback), instanceInfo._id, _isCommon, _targetStageId);
            cell = emptyCell;
        }
        return cell;
    }

    /***********************************************delegate**********************************************/

    private void OnSelectTask(int id)
    {
        UIGuideNoForceManage.DestroyInstance();
        _selectStageID = id;
        if (_curInstance.isStageAvaliable(id))
        {
            // a stage's prelude (p_prelude) shows once, before its detail
            WSPreludeInfo prelude = Game.getGame().CheckPrelude(id);
            // Without a prelude the detail opens at once; otherwise the prelude panel opens the
            // detail through PreludeCallback when it is done.
            if (prelude != null)
            {
                GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UIPreludePanel", ".prefab", typeof(GameObject), false) as GameObject;
                UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DIALOG).GetComponent<UIPreludePanel>().Init(prelude._content, PreludeCallback);
            }
            else
            {
                PreludeCallback();
            }
        }
    }

    /// <summary>
    /// Opens the detail panel for _selectStageID and wires battle, wipe and close callbacks. The
    /// reference is kept so server replies can update counts on the panel.
    /// </summary>
    private void PreludeCallback()
    {
        GameObject go = PGResouceManage.Instance.InstantiateRes(
            "/package_UI/Task/UI_Task_Detail", ".prefab", typeof(GameObject), false) as GameObject;
        GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UITaskDetail taskDetail = child.GetComponent<UITaskDetail>();
        taskDetail.Init(_selectStageID, _isCommon, new OnDelegateWithNoArgs(StartBattle), new OnDelegateWithInt2(OnWipeCallback), _rpgDelegate, DetailCloseBack);
        _taskDetail = taskDetail;
    }

    /// <summary>
    /// Clears the detail reference so replies stop going to the closed panel, then shows the elite
    /// hint again if it is still pending on the normal map.
    /// </summary>
    private void DetailCloseBack()
    {
        _taskDetail = null;
        if (Game.getGame()._playerInfo.CheckGuideElite() && _isCommon)
        {
            UIGuideNoForceManage.Show(string.Empty, _btnElite.gameObject.transform.position, _btnElite.gameObject, true);
        }
    }

    /// <summary>
    /// Builds a normal PvE battle for the chosen stage in the current mode and stores it on the
    /// game. It then opens the formation screen with the stage's unit list.
    /// </summary>
    private void StartBattle()
    {
        BattleInfo _battleInfo = new BattleInfo();
        _battleInfo._type = BattleType.PVE_NORMAL;
        _battleInfo._stageId = _selectStageID;
        _battleInfo._isLeft = true;
        if (_isCommon)
        {
            PGStageInfo targetStage = Game.getGame()._playerInfo.GetCommonStage(_selectStageID);
            // A stage with zero stars counts as the player's newest stage, so the next UpdateView
            // re-targets the latest stage instead of this one.
            if (targetStage._star == 0)
            {
                _isSelectLatestStage = true;
            }
            else
            {
                _isSelectLatestStage = false;
            }
            _battleInfo._stageType = StageType.commonStage;
            _battleInfo._battleSceneId = targetStage._baseInfo._sceneID;
            Game.getGame()._battleInfo = _battleInfo;
            _rpgDelegate.OpenFormation(UIFormationType.Battle, targetStage._baseInfo._unitList);
        }
        else
        {
            PGStageInfo targetStage = Game.getGame()._playerInfo.GetEliteStage(_selectStageID);
            if (targetStage._star == 0)
            {
                _isSelectLatestStage = true;
            }
            else
            {
                _isSelectLatestStage = false;
            }
            _battleInfo._stageType = StageType.eliteStage;
            _battleInfo._battleSceneId = targetStage._baseInfo._sceneID;
            Game.getGame()._battleInfo = _battleInfo;
            _rpgDelegate.OpenFormation(UIFormationType.Battle, targetStage._baseInfo._unitList);
        }
    }

    /// <summary>
    /// Claims the star box of the centered chapter; the numeric id from the cell is cast directly
    /// to AwardType and remembered for RefreshCell.
    /// </summary>
    private void OnBoxCallback(int id)
    {
        _curAwardType = (AwardType)id;
        if (_isCommon)
        {
            SendAward(_curInstance._id, StageType.commonStage, _curAwardType);
        }
        else
        {
            SendAward(_curInstance._id, StageType.eliteStage, _curAwardType);
        }
    }

    /// <summary>
    /// Runs after a successful claim. It sets the claimed flag on the current chapter for the last
    /// requested box type, then refreshes every cell.
    /// </summary>
    public void RefreshCell()
    {
        switch (_curAwardType)
        {
            case AwardType.oneAward:
                _curInstance._commonAward = true;
                break;
            case AwardType.twoAward:
                _curInstance._advanceAward = true;
                break;
            case AwardType.threeAward:
                _curInstance._prefectAward = true;
                break;
        }
        foreach (OWTableViewCell cell in _table._cellList)
        {
            GameObject go = cell.gameObject;
            UITaskMapEmpty emptyCell = go.GetComponent<UITaskMapEmpty>();
            if (emptyCell != null)
            {
                emptyCell.RefreshCell();
            }
        }
    }

    /// <summary>
    /// Forwards the wipe count for the selected stage; costType is not used in the request.
    /// </summary>
    private void OnWipeCallback(int count, int costType)
    {
        SendWipeRequest(count);
    }

    /*************************************************net**********************************************/

    public void OnEnable()
    {
        // Replies are handled only while the map is enabled; OnDisable removes the same delegate.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// Serializes the claim with protobuf into a memory stream and sends it. The reply is handled
    /// under CMD_STAR_AWARD in OnReceiveEvent.
    /// </summary>
    public void SendAward(int instanceID, StageType stageType, AwardType awardType)
    {
        AwardRequest request = new AwardRequest();
        request.instanceId = instanceID;
        request.stageType = stageType;
        request.awardType = awardType;
        Stream stream = new MemoryStream();
        Serializer.Serialize<AwardRequest>(stream, request);
        // The stream is rewound after writing so Send reads the message from its first byte.
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_STAR_AWARD, stream, true);
    }

    /// <summary>
    /// Sends a quick-fight request for _selectStageID in the current mode; the reply is handled
    /// under CMD_QUICK_FIGHT.
    /// </summary>
    private void SendWipeRequest(int count)
    {
        QuickFightRequest request = new QuickFightRequest();
        request.stageId = _selectStageID;
        request.count = count;
        if (_isCommon)
        {
            request.stageType = StageType.commonStage;
        }
        else
        {
            request.stageType = StageType.eliteStage;
        }
        Stream stream = new MemoryStream();
        Serializer.Serialize<QuickFightRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_QUICK_FIGHT, stream, false);
    }

    /// <summary>
    /// Receives every server command while enabled and handles only the ones listed. In each case a
    /// state of 0 means success; most failures show the server's message.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.CMD_STAR_AWARD:
                {
                    AwardResponse response = Serializer.Deserialize<AwardResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_STAR_AWARD, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        playerInfo.UpdateItemsByDropresult(response.dropResults, true);
                        OnDelegateWithNoArgs closeCall = null;
                        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
                        // The guide is refreshed before the check, so a stage box guide that is
                        // still pending makes the box effect close the map when it is dismissed.
                        guideManage.RefreshGuide();
                        if (guideManage.NeedStageBoxGuide() && guideManage._curGuide != null)
                        {
                            closeCall = Close;
                        }
                        GameObject go = PGResouceManage.Instance.InstantiateRes(
                                "/package_UI/Task/UI_Task_Box_Effect", ".prefab", typeof(GameObject), false) as GameObject;
                        GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                        UITaskBoxEffect boxEffect = child.GetComponent<UITaskBoxEffect>();
                        boxEffect.Init(response, closeCall);
                        // RefreshCell reads _curAwardType and _curInstance as they are when the
                        // reply arrives.
                        RefreshCell();
                    }
                    else
                    {
                        WSMessageBox.DoModal(null, 0, Language.Get("提示"), response.messageResponse.msg, Language.Get("关闭"), null);
                    }
                    break;
                }
            case CMD.CMD_QUICK_FIGHT:
                {
                    QuickFightResponse response = Serializer.Deserialize<QuickFightResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_QUICK_FIGHT, response, 1);
                    if (response.messageResponse.state == 0)
                    {
                        // Each drop result is applied, and the same count is added to the detail
                        // panel's counter.
                        foreach (DropResult dropResult in response.dropResults)
                        {
                            Game.getGame()._playerInfo.UpdateItemsByDropresult(dropResult, true);
                        }

                        GameObject go = PGResouceManage.Instance.InstantiateRes(
                                "/package_UI/public/UITrophyPanel", ".prefab", typeof(GameObject), false) as GameObject;
                        GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                        UITrophyScript trophyMb = child.GetComponent<UITrophyScript>();
                        trophyMb.init(response.dropResults, false, _isCommon ? StageType.commonStage : StageType.eliteStage);
                        if (_taskDetail != null)
                        {
                            _taskDetail.AddCount(response.dropResults.Count);
                        }
                        // Money and the wipe item are requested again; their replies come back as
                        // CMD_PLAYER_MONEY_CHECK and CMD_ONE_ITEM below and update the detail
                        // panel.
                        Game.getGame().SendRequestPlayerMoney(true);
                        Game.getGame().SendRequestCheckOneItem(Game.getGame()._config.WipeItemId);
                    }
                    else
                    {
                        WSMessageBox.DoModal(null, 0, Language.Get("提示"), response.messageResponse.msg, Language.Get("关闭"), null);
                    }
                    break;
                }
            case CMD.CMD_ROLE_UPGRADE:
                {
                    RoleUpgradeResponse response = ProtoBuf.Serializer.Deserialize<RoleUpgradeResponse>(Game.BytesToStream(data));
                    if (response != null)
                    {
                        // A reply with the same level as the player's changes nothing.
                        if (Game.getGame()._playerInfo._level != response.level)
                        {
                            GameObject go = PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Role_Upgrade", ".prefab", typeof(GameObject), false) as GameObject;
                            GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT_MAX, UIPageName.None);
                            UIRoleUpgrade upgradeUI = child.GetComponent<UIRoleUpgrade>();
                            upgradeUI.Init(response.level, response.addStrength);
                            UIPanel panel = child.GetComponent<UIPanel>();
                            // The panel depth rises with the new level, so at level 12 it is
                            // raised by 12 above its prefab value.
                            panel.depth += (int)response.level;

                            Game.getGame()._playerInfo._level = response.level;
                            Game.getGame()._playerInfo._dailyStrength += response.addStrength;
                            Game.getGame()._respRoleUpgrade = null;

                            // The elite button's grey state is checked again after the level
                            // change.
                            if (Game.getGame().CheckOpen(WSOpenType.STAGE_ELITE, false))
                            {
                                NGUITools.SetGrey(_btnElite.gameObject, false);
                            }
                            else
                            {
                                NGUITools.SetGrey(_btnElite.gameObject, true);
                            }
                        }
                    }
                    break;
                }
            case CMD.CMD_ELITE_BUY_COUNT:
                {
                    EliteInstanceCountBuyResponse r = ProtoBuf.Serializer.Deserialize<EliteInstanceCountBuyResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_ELITE_BUY_COUNT, r, 1);
                    if (r.messageResponse.state == 0)
                    {
                        if (_taskDetail != null)
                        {
                            // The detail panel takes the new counts for the stage named in the
                            // reply.
                            _taskDetail.ResetCount(r.stageId, r.currentCount, r.buyEliteCount);
                        }
                        Game.getGame().SendRequestPlayerMoney(true);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(r.messageResponse.msg, true);
                    }
                    break;
                }
            case CMD.CMD_ONE_ITEM:
                {
                    ShowItemResponse response = ProtoBuf.Serializer.Deserialize<ShowItemResponse>(Game.BytesToStream(data));
                    // Only replies about the wipe item refresh the detail panel.
                    if (response.messageResponse.state == 0 && response.itemInfo.itemDataId == Game.getGame()._config.WipeItemId)
                    {
                        if (_taskDetail != null)
                        {
                            _taskDetail.UpdateWipeItemUI();
                        }
                    }
                    break;
                }
            case CMD.CMD_PLAYER_MONEY_CHECK:
                {
                    PlayerMoneyResponse response = ProtoBuf.Serializer.Deserialize<PlayerMoneyResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        if (_taskDetail != null)
                        {
                            _taskDetail.UpdateCount();
                        }
                    }
                    break;
                }
            // Both rank replies are cached and open the rank panel, which picks the cached data
            // for the selected mode.
            case CMD.CMD_STAR_COMMON_RANK:
                {
                    CommonStarResponse response = ProtoBuf.Serializer.Deserialize<CommonStarResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        _commonStar = response;
                        OpenRankPanel();
                    }
                    break;
                }
            case CMD.CMD_STAR_ELITE_RANK:
                {
                    EliteStarResponse response = ProtoBuf.Serializer.Deserialize<EliteStarResponse>(Game.BytesToStream(data));
                    if (response.messageResponse.state == 0)
                    {
                        _eliteStar = response;
                        OpenRankPanel();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Requests the ranking for the selected mode. If both buttons report Select, both requests are
    /// sent.
    /// </summary>
    public void BtnRank()
    {
        if (_btnNormal.Select)
        {
            CommonStarRequest request = new CommonStarRequest();
            Stream stream = new MemoryStream();
            Serializer.Serialize<CommonStarRequest>(stream, request);
            stream.Seek(0, SeekOrigin.Begin);
            Game.getGame().Send((int)CMD.CMD_STAR_COMMON_RANK, stream, false);
        }
        if (_btnElite.Select)
        {
            EliteStarRequest request = new EliteStarRequest();
            Stream stream = new MemoryStream();
            Serializer.Serialize<EliteStarRequest>(stream, request);
            stream.Seek(0, SeekOrigin.Begin);
            Game.getGame().Send((int)CMD.CMD_STAR_ELITE_RANK, stream, false);
        }
    }

    /// <summary>
    /// Opens the rank panel with the cached reply for the selected mode, with normal checked first.
    /// If neither button is selected, the panel is not initialized.
    /// </summary>
    private void OpenRankPanel()
    {
        GameObject go = PGResouceManage.Instance.InstantiateRes(
                "/package_UI/Task/UI_Task_Map_Rank_Panel", ".prefab", typeof(GameObject), false) as GameObject;
        GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UITaskRankPanel rankPanel = child.GetComponent<UITaskRankPanel>();
        if (_btnNormal.Select)
        {
            rankPanel.Init(_commonStar);
        }
        else if (_btnElite.Select)
        {
            rankPanel.Init(_eliteStar);
        }
    }
}
