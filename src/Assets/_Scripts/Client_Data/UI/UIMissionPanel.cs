/*
 * Drives a three-tab mission window (target, daily and achievement missions) over a single table
 * view whose rows are rebuilt from the player's mission lists. init requests achievement data,
 * wires the buttons, selects the starting tab and asks for daily missions. Those answers, and
 * every reward reply, come back through OnReceiveEvent while the panel is enabled. Tapping a row's
 * reward or go button sends a reward request or navigates through the RPGManage delegate. Rewards
 * are applied only when the server reply succeeds, and the table is rebuilt after the award popup
 * calls back. Each tab button's badge is set whenever any mission in its list is finished.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using UnityEngine;
using ProtoBuf;

public class UIMissionPanel : UIBase, OWTableViewDelegate
{
    /// <summary>
    /// Identifies the active tab. UpdateTableView, ConfigCellAtTable, InstancePrefabCell and
    /// OtherMissionReward all branch on it.
    /// </summary>
    public enum MissionType {
        Target = 0,
        Daily = 1,
        Achievement = 2
    }

    public GameObject _btnClose;
    public GameObject _btnTarget;
    public GameObject _btnDaily;
    public GameObject _btnAchievement;

    /// <summary>
    /// Size given to every placeholder cell created in EmptyCellInstance.
    /// </summary>
    public Vector2 _cellSize;

    /// <summary>
    /// Starts as Daily, but init always calls ClickTag, which overwrites it to match the button
    /// that was chosen.
    /// </summary>
    private MissionType _curTag = MissionType.Daily;
    /// <summary>
    /// Currently selected tab button. It starts null, so the first ClickTag has no previous button
    /// to deselect.
    /// </summary>
    private GameObject _lastBtn = null;

    /// <summary>
    /// Rows for the Target and Daily tabs. Cells index into it directly, or at index minus one when
    /// a target header row is shown.
    /// </summary>
    private List<COtherMission> _infoList = new List<COtherMission>();
    /// <summary>
    /// Rows for the Achievement tab, rebuilt from the player's achievement list each time that tab
    /// is refreshed.
    /// </summary>
    private List<CAchievement> _achievementList = new List<CAchievement>();

    public OWTableView _tableView;
    
    private RPGManage _rpgManageDelegate = null;

    private int _curRewardMissionId    = 0;
    private WSTargetOpenInfo _targetOpenInfo = null;

    /// <summary>
    /// The achievement request is sent before anything else, and its reply fills the list later
    /// through OnReceiveEvent. _tableView.Init must run before ClickTag, because ClickTag
    /// immediately calls UpdateTable on it.
    /// </summary>
    public void init(int tag,  OnDelegateWithInt closeDelegate, RPGManage del, MissionType t = MissionType.Daily)
    {
        SendRequestAchievementMissionHaves();
        InitBase(tag, closeDelegate);
        _rpgManageDelegate = del;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        WSUITools.GetOrAddUIButtonMessage(_btnTarget, gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnDaily, gameObject, "ClickTag");
        WSUITools.GetOrAddUIButtonMessage(_btnAchievement, gameObject, "ClickTag");

        _tableView.Init(this);


        if (t == MissionType.Daily) {
            ClickTag(_btnDaily);
        } else if (t == MissionType.Target) {
            ClickTag(_btnTarget);
        } else if (t == MissionType.Achievement) {
            ClickTag(_btnAchievement);
        }
        
        UpdateBtnTargetState();
        UpdateBtnDailyState();

        // When the config flag is set, the achievement tab is hidden and its badge is never
        // computed here.
        if (LCClientConfig.Instance._clientConfig._isAppleCheck)
        {
            NGUITools.SetActive(_btnAchievement, false);
        }
        else
        {
            NGUITools.SetActive(_btnAchievement, true);
            UpdateBtnAchievementState();
        }

        // Daily missions are requested last. The MISSION_DAILY reply refreshes the Daily tab, its
        // badge and the guide.
        Game.getGame().SendRequestDailyMission();
    }


    /// <summary>
    /// Waits one frame so the table has built its cells before the guide checks _cellList. It then
    /// points the mission-award guide at the first cell, if there is one.
    /// </summary>
    IEnumerator InitGuideUI()
    {
        yield return null;

        PlayerInfo py = Game.getGame()._playerInfo;
        PGGuideManage guideManage = py._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.MISSION_AWARD) && _tableView._cellList.Count > 0)
        {
           
            UIGuideNewManage.Show(string.Empty, _tableView._cellList[0].gameObject, null, true);
        }
    }

    /// <summary>
    /// Reselecting the current tab returns early, so the table is not rebuilt for nothing.
    /// Otherwise the new button is highlighted, the previous one is cleared, and _curTag is set
    /// from whichever button was tapped.
    /// </summary>
    private void ClickTag(GameObject sender)
    {
        if (sender == _lastBtn)
            return;

        UIButtonSelect buttonSel = sender.GetComponent<UIButtonSelect>();
        buttonSel.Select = true;
        
        if(_lastBtn != null) {
            buttonSel = _lastBtn.GetComponent<UIButtonSelect>();
            buttonSel.Select = false;
        }
            
        _lastBtn = sender;

        if (sender == _btnTarget) {
            _curTag = MissionType.Target;
        } else if (sender == _btnDaily) {
            _curTag = MissionType.Daily;
        } else if (sender == _btnAchievement) {
            _curTag = MissionType.Achievement;
        } 
        UpdateTableView(_curTag);
    }

    /// <summary>
    /// Refills the data for the given tab from the player's data, then asks the table to reload. On
    /// the Target tab, the level-based target entry, when the container returns one, adds a header
    /// row.
    /// </summary>
    private void UpdateTableView(MissionType type)
    {
        PlayerInfo py = Game.getGame()._playerInfo;
        if (type == MissionType.Target)
        {
            _targetOpenInfo = Game.getGame()._wsTargetOpenContainer.GetPrototype(Game.getGame()._playerInfo._level);
            _infoList = py.GetOrderOtherMissionList();
         }
        else if (type == MissionType.Daily)
        {
            // Daily rows never get the header row, so any target entry left over from the Target
            // tab is dropped here.
            _targetOpenInfo = null;
            _infoList.Clear();
            // Two passes put finished missions first and unfinished ones after, each in original
            // list order. For example, with missions A (open), B (finished) and C (finished), the
            // rows become B, C, A.
            foreach (COtherMission info in py._dailyMissionList)
            {
                if (info._isFinish)
                {
                    _infoList.Add(info);
                }
            }
            foreach (COtherMission info in py._dailyMissionList)
            {
                if (!info._isFinish)
                {
                    _infoList.Add(info);
                }
            }
        }
        else if (type == MissionType.Achievement)
        {
            _achievementList.Clear();
            foreach (CMissionBase mb in py._achievementMissionList)
            {
                CAchievement ach = new CAchievement();
                ach._cMissionBase = mb;
                ach._achievementInfo = Game.getGame()._wsAchievementContainer.GetWSAchievementInfo(mb._id);
                // If any achievement has no table entry, the loop stops, and that achievement and
                // all later ones are left out of this rebuild.
                if (ach._achievementInfo == null)
                {
                    Debug.Log("成就获取表数据失败 ID：" + mb._id);
                    break;
                }
                _achievementList.Add(ach);
            }
            // List.Sort is not stable, so entries with the same finished state may change their
            // relative order.
            _achievementList.Sort(sortAchievement);
        }
        _tableView.UpdateTable();
    }

    /// <summary>
    /// Reverses the bool comparison so that true sorts before false and finished achievements come
    /// first.
    /// </summary>
    private int sortAchievement(CAchievement a, CAchievement b)
    {
        return b._cMissionBase._isFinish.CompareTo(a._cMissionBase._isFinish);
    }

    /// <summary>
    /// Lets the owner swap in a new navigation delegate and redraw the current tab.
    /// </summary>
    public void UpdateView(RPGManage del)
    {
        _rpgManageDelegate = del;
        UpdateTableView(_curTag);
    }
    
    /// <summary>
    /// If the mission-award guide is still active when the window closes, the guide is re-anchored
    /// to the close button and marked finished on both server and client before the window is
    /// removed.
    /// </summary>
    void Close()
    {
        PlayerInfo py = Game.getGame()._playerInfo;
        PGGuideManage guideManage = py._guideManage;

        if (guideManage.CheckCurGuide(WSGuideType.MISSION_AWARD))
        {
            UIGuideNewManage.ResetParent(_btnClose);
            guideManage.SendGuideFinish();
            guideManage.FinishCurGuide();
            guideManage._justFinishGuide = true;
		
        }	
        
        base.Close();
        UIRootManage.DelChild(gameObject);
    }

    #region OWTableViewDelegate implementation
    /// <summary>
    /// Row count is implied by which indices get a cell; an index past the data returns null. With
    /// a target header and 3 missions, indices 0 to 3 get cells and index 4 gets null.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (_curTag == MissionType.Achievement)
        {
            if (index < _achievementList.Count)
            {
                return EmptyCellInstance(table, index, _cellSize);
            }
        }
        else
        {
            if (_targetOpenInfo == null)
            {
                if (index < _infoList.Count)
                {
                    return EmptyCellInstance(table, index, _cellSize);
                }
            }
            else
            {
                if (index == 0)
                {
                    return EmptyCellInstance(table, index, _cellSize);
                }
                else if (index - 1 < _infoList.Count)
                {
                    return EmptyCellInstance(table, index, _cellSize);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Creates a lightweight placeholder. The real prefab is built later through the
    /// InstancePrefabCell callback for that index.
    /// </summary>
    OWTableViewCell EmptyCellInstance(OWTableView table, int index, Vector2 size)
    {
        EmptyCell cell = WSTools.InstanceEmptyCell(table, index, size);
        cell.Init(InstancePrefabCell, _tableView, index);
        return cell;
    }

    /// <summary>
    /// Must use the same index mapping as ConfigCellAtTable. With a header, row 0 is the target
    /// main cell and row k shows _infoList[k - 1], which is also the index handed back to the
    /// reward and go callbacks.
    /// </summary>
    void InstancePrefabCell(GameObject parent , int index)
    {
        if (_curTag == MissionType.Achievement)
        {
            GameObject go = _tableView.GetPrefab("/package_UI/Mission/UIMissionCell", parent);
            UIMissionCell cell = go.GetComponent<UIMissionCell>();
            // Achievement cells get only a reward callback and no go callback.
            cell.init(_achievementList[index], index, OtherMissionReward);
        }
        else
        {
            if (_targetOpenInfo == null)
            {
                GameObject go = _tableView.GetPrefab("/package_UI/Mission/UIMissionCell", parent);
                UIMissionCell cell = go.GetComponent<UIMissionCell>();
                cell.init(_infoList[index], index, OtherMissionReward, OtherMissionGo);
            }
            else
            {
                if (index == 0)
                {
                    GameObject go = _tableView.GetPrefab("/package_UI/Mission/UI_Mission_Cell_Main", parent);
                    UI_Mission_Cell_Main cell = go.GetComponent<UI_Mission_Cell_Main>();
                    cell.Init(_targetOpenInfo);
                }
                else if (index - 1 < _infoList.Count)
                {
                    GameObject go = _tableView.GetPrefab("/package_UI/Mission/UIMissionCell", parent);
                    UIMissionCell cell = go.GetComponent<UIMissionCell>();
                    cell.init(_infoList[index - 1], index - 1, OtherMissionReward, OtherMissionGo);
                }
            }
        }
    }

    /// <summary>
    /// The index n always refers to _achievementList or _infoList for the current tab. Unfinished
    /// entries send nothing. The reward is applied only when the server reply arrives in
    /// OnReceiveEvent.
    /// </summary>
    private void OtherMissionReward(int n)
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        // During the mission-award guide, the guide overlay is moved onto the tapped cell,
        // provided that many cells exist.
        if (guideManage.CheckCurGuide(WSGuideType.MISSION_AWARD) && _tableView._cellList.Count > n)
        {
            UIGuideNewManage.ResetParent( _tableView._cellList[n].gameObject);
        }

        if (_curTag == MissionType.Achievement)
        {
            CAchievement ach = _achievementList[n];
            if (ach._cMissionBase._isFinish)
            {
                SendRequestAchievementMissionReward(ach._cMissionBase._id);
            }
        }
        else
        {
            COtherMission info = _infoList[n];
            if (!info._isFinish)
                return;
        
            // Target and daily rewards use different request messages, and each logs its own
            // analytics step.
            if (_curTag == MissionType.Target)
            {
                SendOtherMissionReward(info._id);
                StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstGetTargetMissionAward);
            }
            else if (_curTag == MissionType.Daily)
            {
                SendRequestDailyMissionReward(info._id);
                StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstGetDailyMissionAward);
            }
            

            _curRewardMissionId = info._id;
        }
    }

    /// <summary>
    /// Looks up the page configured for the mission and navigates to it through the RPGManage
    /// delegate. A few pages get special handling before the generic OpenPage fallback.
    /// </summary>
    private void OtherMissionGo(int n)
    {
        COtherMission info = _infoList[n];
        RPGPage p = Global.GetRPGPage(info._baseData._page);

        if (p.page == UIPageName.BuyStrength)
        {
            _rpgManageDelegate.BuyStrength();
        }
        else if (p.page == UIPageName.Stage)
        {
            // The normal and elite branches both open the Stage page, with the current stage
            // chosen by the bool argument. When no stage is available, a modal message is shown
            // instead.
            PlayerInfo py = Game.getGame()._playerInfo;
            PGStageInfo stage = py.GetCurStage(true);
            if (stage != null)
            {
                _rpgManageDelegate.OpenPage(UIPageName.Stage, stage._id);
            }
            else
            {
                WSMessageDlg.DoModal(Language.Get("尚未开放"),true);
            }
            StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstGoStageFormMission);
        }
        else if (p.page == UIPageName.EliteStage)
        {
            PlayerInfo py = Game.getGame()._playerInfo;
            PGStageInfo stage = py.GetCurStage(false);
            if (stage != null)
            {
                _rpgManageDelegate.OpenPage(UIPageName.Stage, stage._id);
            }
            else
            {
                WSMessageDlg.DoModal(Language.Get("尚未开放"), true);
            }
        }
        else if (p.page == UIPageName.ArmyStrengthen)
        {
            _rpgManageDelegate.OpenPage(UIPageName.Army, 4);
        }
        else if (p.page == UIPageName.Army)
        {
            _rpgManageDelegate.OpenPage(UIPageName.Army, 2);
        }
        else if (p.page == UIPageName.Explore)
        {
            _rpgManageDelegate.OpenExplore();
        }
        else
        {
            // Any page not matched above opens with -1 as its argument.
            _rpgManageDelegate.OpenPage(p.page, -1);
        }
        _curRewardMissionId = info._id;
    }

    /// <summary>
    /// Linear search of the player's target mission list by id. Returns null when no mission
    /// matches.
    /// </summary>
    COtherMission FindMissionInfo(int id)
    {
        List<COtherMission> missions = Game.getGame()._playerInfo._otherMissionList;
        for (int i = 0; i < missions.Count; i++)
        {
            if (missions[i]._id == id)
            {
                return missions[i];
            }
        }
        return null;
    }
    #endregion

    /// <summary>
    /// All four request senders follow the same pattern: serialize the protobuf message, rewind the
    /// stream, then send. The Seek back to 0 is needed because Serialize leaves the position at the
    /// end, and reading from there would yield no bytes.
    /// </summary>
    public void SendOtherMissionReward(int id)
    {
        ixteTro.OtherMissionRewardRequest request = new ixteTro.OtherMissionRewardRequest();
        request.missionId = id;

        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, request);
        stream.Seek(0, SeekOrigin.Begin);

        Game.getGame().Send(8005, stream, true);
    }

    public void SendRequestDailyMissionReward(int missionId)
    {
        DailyMissionAwardRequest request = new DailyMissionAwardRequest();
        request.missionId = missionId;

        Stream buffer = new MemoryStream();
        Serializer.Serialize(buffer, request);
        buffer.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(8007, buffer, true);
    }

    public void SendRequestAchievementMissionHaves()
    {
        AchievementHavesRequest request = new AchievementHavesRequest();
        Stream buffer = new MemoryStream();
        Serializer.Serialize(buffer, request);
        buffer.Seek(0, SeekOrigin.Begin);
        // The request has no fields set, yet it is still sent as a serialized message.
        Game.getGame().Send(25001, buffer, true);
    }

    public void SendRequestAchievementMissionReward(int achievementID)
    {
        GetAchievementRewardRequest request = new GetAchievementRewardRequest();
        request.achievement = achievementID;
        Stream buffer = new MemoryStream();
        Serializer.Serialize(buffer, request);
        buffer.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send(25002, buffer, true);
        Debug.Log("请求领取成就奖励 ID：" + achievementID);
    }

    #region mission response
    /// <summary>
    /// Unity calls OnEnable and OnDisable as the component is enabled and disabled. Server replies
    /// are handled only while the panel is active, and the handler is unregistered so a closed
    /// panel is not called.
    /// </summary>
    public void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    /// <summary>
    /// One handler for every incoming command. Cases that don't match leave the panel untouched.
    /// For replies that carry a state, state 0 takes the success path, and any other value shows
    /// the server's message.
    /// </summary>
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            // Nothing is deserialized here. The player's data is assumed to be updated elsewhere,
            // so only the view and badge are refreshed.
            case CMD.RECEIVE_MISSION:
                if (_curTag == MissionType.Target)
                {
                    UpdateTableView(_curTag);
                }
                UpdateBtnTargetState();
                break;
            case CMD.OTHER_MISSION_REWARD:
                ixteTro.OtherMissionRewardResponse otherMissionResponse = Serializer.Deserialize<OtherMissionRewardResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.OTHER_MISSION_REWARD, otherMissionResponse, 1);
                if (otherMissionResponse.messageResponse.state == 0)
                {
                    COtherMission info = FindMissionInfo(otherMissionResponse.missionId);
                    ixteTro.DropResult rewardResult = otherMissionResponse.dropResult;

                    // Drops are applied and the mission is removed from the player's list before
                    // the table is rebuilt. That rebuild happens only when the award popup calls
                    // MissionRewardCallback.
                    if (info != null)
                    {
                        PlayerInfo py = Game.getGame()._playerInfo;
                        py.UpdateItemsByDropresult(rewardResult, true);

                        Game.getGame().ShowAwardUI(Language.Get("完成:{0}", info._baseData._name), rewardResult, MissionRewardCallback);
                        Game.getGame()._playerInfo._otherMissionList.Remove(info);

                        _rpgManageDelegate.CheckMissionState();
                        UpdateBtnTargetState();
                    }
                }
                else
                {
                    WSMessageDlg.DoModal(otherMissionResponse.messageResponse.msg, true);
                }
                break;
            case CMD.MISSION_DAILY:
                ixteTro.DailyMissionResponse dailyMissionResponse = Serializer.Deserialize<DailyMissionResponse>(Game.BytesToStream(data));
                if (dailyMissionResponse.messageResponse.state == 0)
                {
                    if (_curTag == MissionType.Daily)
                    {
                        UpdateTableView(_curTag);
                    }
                    UpdateBtnDailyState();
                    // Re-runs the guide check after the daily list is rebuilt.
                    StartCoroutine(InitGuideUI());
                }
                else
                {
                    WSMessageDlg.DoModal(dailyMissionResponse.messageResponse.msg, true);
                }
                break;
            case CMD.MISSION_DAILY_REWARD:
                ixteTro.DailyMissionAwardResponse dalilyMissionAwardResponse = Serializer.Deserialize<DailyMissionAwardResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.MISSION_DAILY_REWARD, dalilyMissionAwardResponse, 1);
                if (dalilyMissionAwardResponse.messageResponse.state == 0)
                {
                    COtherMission info = null;
                    // Finds the rewarded daily mission by id so its name can be shown and it can
                    // be removed from the list.
                    foreach (COtherMission item in Game.getGame()._playerInfo._dailyMissionList)
                    {
                        if (item._id == dalilyMissionAwardResponse.missionId)
                        {
                            info = item;
                            break;
                        }
                    }

                    PlayerInfo py = Game.getGame()._playerInfo;
                    ixteTro.DropResult result = dalilyMissionAwardResponse.dropResult;
                    py.UpdateItemsByDropresult(result, true);
                    Game.getGame().ShowAwardUI(Language.Get("完成:{0}", info._baseData._name), result, MissionRewardCallback);
                                               
                    Game.getGame()._playerInfo._dailyMissionList.Remove(info);

                    _rpgManageDelegate.CheckMissionState();
                    UpdateBtnDailyState();
                }
                else
                {
                    // A failed daily reward uses a message box with a title and close button, not
                    // the simpler modal used by the other cases.
                    WSMessageBox.DoModal(null, WSMessageBox.MB_OK, Language.Get("提示"), dalilyMissionAwardResponse.messageResponse.msg, Language.Get("关闭"), null, false);
                }
                break;
            case CMD.MISSION_DAILY_PUSH:
                if (_curTag == MissionType.Daily)
                {
                    UpdateTableView(_curTag);
                }
                UpdateBtnDailyState();
                break;
            case CMD.CMD_ROLE_UPGRADE:
                ixteTro.RoleUpgradeResponse upgradeResponse = Serializer.Deserialize<RoleUpgradeResponse>(Game.BytesToStream(data));
                // Acts only when the reply's level differs from the stored level, so a repeated
                // reply for the same level does not show the popup again.
                if (upgradeResponse != null && Game.getGame()._playerInfo._level != upgradeResponse.level)
                {
                    GameObject roleUpgradePrefab = (GameObject)PGResouceManage.Instance.InstantiateRes(
                           "/package_UI/public/UI_Role_Upgrade", ".prefab", typeof(GameObject), false);
                    GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, roleUpgradePrefab,
                           null, UIRootManage.UIType.UI_TYPE_DIALOG, UIPageName.None);

                    UIRoleUpgrade roleupgrade = go.GetComponent<UIRoleUpgrade>();
                    roleupgrade.Init(upgradeResponse.level, upgradeResponse.addStrength);

                    UIPanel p = go.GetComponent<UIPanel>();
                    // Raises the popup's panel depth by the new level. Going from level 9 to 10,
                    // for example, adds 10 to its depth.
                    p.depth += upgradeResponse.level;

                    Game.getGame()._playerInfo._level = upgradeResponse.level;
                    Game.getGame()._playerInfo._dailyStrength += upgradeResponse.addStrength;

                    Game.getGame()._respRoleUpgrade = null;
                }
                break;
            case CMD.ACHIEVEMENT_HAVES:
                AchievementHavesResponse achievementHavesResponse = Serializer.Deserialize<AchievementHavesResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ACHIEVEMENT_HAVES, achievementHavesResponse, 1);
                if (achievementHavesResponse.messageResponse.state == 0)
                {
                    // The server list replaces the local achievement list entirely. Each entry's
                    // finished flag and progress are copied as sent.
                    Game.getGame()._playerInfo._achievementMissionList.Clear();
                    foreach (AchievementInfo info in achievementHavesResponse.achievementInfos)
                    {
                        CMissionBase mb = new CMissionBase();
                        mb._id = info.achievementID;
                        mb._isFinish = info.state;
                        mb._progress = info.process;
                        Game.getGame()._playerInfo._achievementMissionList.Add(mb);
                    }
                    if (_curTag == MissionType.Achievement)
                    {
                        UpdateTableView(_curTag);
                    }
                    UpdateBtnAchievementState();
                }
                break;
            case CMD.ACHIEVEMENT_FINISH:
                FinishNewAchievementResponse finishNewAchievementResponse = Serializer.Deserialize<FinishNewAchievementResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ACHIEVEMENT_FINISH, finishNewAchievementResponse, 1);

                PlayerInfo player = Game.getGame()._playerInfo;
                // Marks the matching achievement finished without rebuilding the table. Only the
                // badge is refreshed.
                foreach (CMissionBase mb in player._achievementMissionList)
                {
                    if (mb._id == finishNewAchievementResponse.achievementID)
                    {
                        mb._isFinish = true;
                    }
                    UpdateBtnAchievementState();
                }
                break;
            case CMD.ACHIEVEMENT_REWARD:
                GetAchievementRewardResponse getAchievementRewardResponse = Serializer.Deserialize<GetAchievementRewardResponse>(Game.BytesToStream(data));
                Game.DebugPort(CMD.ACHIEVEMENT_REWARD, getAchievementRewardResponse, 1);
                if (getAchievementRewardResponse.messageResponse.state == 0)
                {
                    PlayerInfo py = Game.getGame()._playerInfo;
                    py.UpdateItemsByDropresult(getAchievementRewardResponse.dropResult, true);

                    CMissionBase cur = null;
                    // The award title is looked up by the entry's current id before that id is
                    // overwritten by the next achievement in the chain. If there is no next
                    // achievement, the entry is removed. The break after this stops the foreach,
                    // which would otherwise throw on its next step after the list was changed.
                    foreach (CMissionBase mb in py._achievementMissionList)
                    {
                        if (mb._id == getAchievementRewardResponse.achievementID)
                        {
                            cur = mb;
                            Game.getGame().ShowAwardUI(Language.Get("完成:{0}", Game.getGame()._wsAchievementContainer.GetWSAchievementInfo(cur._id)._name)
                                , getAchievementRewardResponse.dropResult, MissionRewardCallback);
                            if (getAchievementRewardResponse.nextAchievement != null)
                            {
                                mb._id = getAchievementRewardResponse.nextAchievement.achievementID;
                                mb._progress = getAchievementRewardResponse.nextAchievement.process;
                                mb._isFinish = getAchievementRewardResponse.nextAchievement.state;
                            }
                            else
                            {
                                py._achievementMissionList.Remove(cur);
                            }
                            break;
                        }
                    }
                    UpdateBtnAchievementState();
                    _rpgManageDelegate.CheckMissionState();
                }

                break;
        }
    }

    /// <summary>
    /// Runs after the award popup, so the table is rebuilt only once the reward has been shown.
    /// </summary>
    void MissionRewardCallback()
    {
        StartCoroutine(UpdateTable());
    }

    /// <summary>
    /// Rebuilds the current tab, then waits one frame for the cells to refresh before FinishGuideUI
    /// checks the guide.
    /// </summary>
    IEnumerator UpdateTable()
    {
        UpdateTableView(_curTag);
        yield return null;
        FinishGuideUI();
    }

    /// <summary>
    /// While the mission-award guide is active, it is finished if HasAwardDayMission reports true.
    /// Otherwise the guide is pointed at the close button, so closing the window completes it
    /// through Close.
    /// </summary>
    void FinishGuideUI()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        PGGuideManage guideManage = player._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.MISSION_AWARD))
        {   
            if (player.HasAwardDayMission())
            {
                guideManage.SendGuideFinish();
                guideManage.FinishCurGuide();
                guideManage._justFinishGuide = true;
            }
            else
            {
                UIGuideNewManage.Show(string.Empty, _btnClose, null, true);
            }
        }
    }

    private void UpdateBtnTargetState()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        bool state = player.CheckOtherMissionFinish();
        Global.SetObjectUpdateState(_btnTarget, state);
    }

    /// <summary>
    /// The daily badge is lit as soon as one finished daily mission is found, and cleared when
    /// there are none or the list is empty.
    /// </summary>
    private void UpdateBtnDailyState()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        bool state = false;
        foreach (COtherMission mb in player._dailyMissionList)
        {
            if (mb._isFinish)
            {
                state = true;
                break;
            }
        }
        Global.SetObjectUpdateState(_btnDaily, state);
    }

    /// <summary>
    /// Applies the same any-finished rule to the achievement list for the achievement badge.
    /// </summary>
    private void UpdateBtnAchievementState()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        bool state = false;
        foreach (CMissionBase mb in player._achievementMissionList)
        {
            if (mb._isFinish)
            {
                state = true;
                break;
            }
        }
        Global.SetObjectUpdateState(_btnAchievement, state);
    }
    #endregion
}
