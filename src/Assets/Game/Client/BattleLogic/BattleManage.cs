/*
 * Runs the client side of one battle. The type moves a status state machine from loading, through
 * an opening animation or talk, the running fight and its pauses, to the result panels and the
 * return to the RPG scene. Player input (skill press, drag and release, combo, auto fight, give
 * up) becomes protobuf requests sent to the center server or the normal server. Server pushes
 * reach onReceiveEvent, which applies buffs, kills and pauses and moves the status on. While
 * running, each frame reports changed unit states and refreshes the target preview of the pressed
 * skill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System.IO;

/// <summary>
/// Most of the state it reads (_selfManageList, _enemyManageList, _status, _resultType,
/// _battleInfo, _uiBattleManage, _battleBeginTime) is inherited from BattleManageBase, and that
/// base calls the overridden hooks below.
/// </summary>
public class BattleManage : BattleManageBase
{
    /// <summary>
    /// Set in CMD_FIGHT_END, but only when _uiBattleAnim exists. ShowResult reads its drops and
    /// stars on a victory. The ERROR status uses a non-null value as a sign that the fight end has
    /// already arrived.
    /// </summary>
    private ixteTro.FightEndResponse _fightEndResp = null;
    /// <summary>
    /// Holds the auto-fight state the server has confirmed. It changes only when an
    /// AUTO_FIGHT_BEGIN or AUTO_FIGHT_END response reports success, and is then pushed to the HUD.
    /// Game._useAutoFight, by contrast, is set as soon as the player clicks.
    /// </summary>
    private bool _autoFight = false;
    /// <summary>
    /// Pushed by ARENA_BATTLE_RESULT. ShowArenaBestRank shows it only in PVP_NORMAL battles and
    /// only when it is non-null.
    /// </summary>
    private ixteTro.ArenaFightResponse _arenaFightResp = null;
    /// <summary>
    /// The general whose skill button is being held. While it is non-null, UpdateSkillTargets
    /// recomputes the target preview every running frame. It is cleared on release, on drag-out and
    /// on every failed check.
    /// </summary>
    private GeneralManage _curPressGeneral = null;
    /// <summary>
    /// Limits state reports to one request in flight. SendFightInfoChange clears it when it sends,
    /// and the CMD_FIGHT_INFO_CHANGE response sets it again. HandleKillinfos clears it with nothing
    /// to set it back once the server reports isOver, so reporting stops for the rest of the
    /// battle.
    /// </summary>
    private bool _canSendInfoChange = true;

    /// <summary>
    /// 开始设置
    /// </summary>
    protected override void InitUIBattleManage()
    {
        // Builds one HUD entry per own general. The tag is BattleUnitId as a string, and the UI
        // hands that same string back to the skill callbacks, where long.Parse and
        // FindGeneralManage turn it into the general again.
        UIBattleGroupItem[] information = new UIBattleGroupItem[_selfManageList.Count];
        for (int i = 0; i < _selfManageList.Count; i++)
        {
            GeneralManage cur = _selfManageList[i];
            UIBattleGroupItem item = new UIBattleGroupItem();
            item._generalsStatus = E_BattleGeneralsStatus.Normal;
            item._tag = cur.BattleUnitId.ToString();
            item._text = cur._name;
            item._generalIcon = cur.GeneralInfoBase._icon;
            item._morale = cur._moraleValue;
            information[i] = item;
        }

        // Enemy entries are built the same way, in the same order as _enemyManageList.
        UIBattleGroupItem[] enemy_list = new UIBattleGroupItem[_enemyManageList.Count];
        for (int i = 0; i < _enemyManageList.Count; i++)
        {
            GeneralManage cur = _enemyManageList[i];
            UIBattleGroupItem item = new UIBattleGroupItem();
            item._generalsStatus = E_BattleGeneralsStatus.Normal;
            item._tag = cur.BattleUnitId.ToString();
            item._text = cur._name;
            item._generalIcon = cur.GeneralInfoBase._icon;
            item._morale = cur._moraleValue;
            enemy_list[i] = item;
        }
        // The HUD gets both sides at once. The skill, combo and give-up setup below assumes this
        // Init has already run.
        _uiBattleManage.Init(information, enemy_list);

        //开始设置技能
        if (_battleInfo._type == BattleType.PVP_NORMAL)
        {
          // In PVP_NORMAL no skill press, release or drag handlers are registered, and both auto
          // fight and combo get null callbacks. The player therefore has no input handlers here.
          // Every other type wires OnAutoFight, the three skill callbacks and PlayerReleaseCombo.
          _uiBattleManage.SetAutoFight(true, true, true, null);
          _uiBattleManage.SetCombo(_battleInfo._myComboSkillList, null);
        }
        else
        {
            // The starting auto-fight state of the toggle comes from Game._useAutoFight, which
            // OnAutoFight stores on the global game object and which therefore carries over to the
            // next battle.
            _uiBattleManage.SetAutoFight(true, Game.getGame()._useAutoFight, false, OnAutoFight);
            _uiBattleManage.SetSkill(PlayerSkillPress, PlayerSkillRelease, PlayerSkillDragOut);
            _uiBattleManage.SetCombo(_battleInfo._myComboSkillList, PlayerReleaseCombo);
        }

        // The give-up button is enabled with ClickGiveUp only when CheckGiveUp allows it.
        // Otherwise it is passed false with no callback.
        if (CheckGiveUp())
        {
            _uiBattleManage.SetGiveUp(true, ClickGiveUp);
        }
        else
        {
            _uiBattleManage.SetGiveUp(false, null);
        }
    }

    /// <summary>
    /// Returns true when the player level is at least the configured open level. With
    /// autoFightOpenLevel 10, level 9 gives false and levels 10 and above give true.
    /// </summary>
    private bool canAutoFight()
    {
        //判断是否能自动战斗
        bool available = false;
        if (Game.getGame()._playerInfo._level >= Game.getGame()._config.autoFightOpenLevel)
        {
            available = true;
        }
        return available;
    }

    /// <summary>
    /// 点击了自动战斗
    /// </summary>
    /// <param name="temp"></param>
    private void OnAutoFight(bool temp)
    {
        // The level gate runs first. A player below the open level only gets a message naming that
        // level; no request is sent and the saved preference does not change.
        if (!canAutoFight())
        {
            WSMessageDlg.DoModal(Language.Get("{0}级开启自动战斗", Game.getGame()._config.autoFightOpenLevel), true);
            return;
        }

        // Once _resultType has left RUN the battle is decided, so toggles are ignored and the
        // preference is not saved either.
        if (_resultType != BattleManageBase.BattleResultType.BATTLE_RESULT_RUN)
        {
            return;
        }

        if (temp)
        {
            //开启自动战斗
            SendAutoFightBegin();
        }
        else
        {
            //结束自动战斗
            SendAutoFightEnd();
        }
        // The preference is stored right after the request goes out, before the server answers. A
        // refused request therefore still leaves it set, and the next OnBattleBegin sends the
        // begin request again.
        Game.getGame()._useAutoFight = temp;
    }

    /// <summary>
    /// Returns false when there is no battle info, when the player's common instance list has one
    /// entry or none, and for PVP_REAL_TIME and PVP_EXPLORE battles. Returns true in every other
    /// case. For example, a list count of 1 hides the button even in a PVE stage.
    /// </summary>
    private bool CheckGiveUp()
    {
        if (_battleInfo == null)
        {
            return false;
        }

        if (Game.getGame()._playerInfo._commonInstanceList.Count <= 1)
        {
            return false;
        }

        //天梯,探索，不给于放弃
        if (_battleInfo._type == BattleType.PVP_REAL_TIME || _battleInfo._type == BattleType.PVP_EXPLORE)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Only sends the request. The FIGHT_GIVE_UP response in onReceiveEvent moves the status to
    /// END_ANI on success, or shows the server message.
    /// </summary>
    private void ClickGiveUp()
    {
        Game.getGame().SendFightGiveUp();
    }

    /// <summary>
    /// 通用的是否能播放战斗开始动画，是否有剧情对话
    /// </summary>
    protected override void OnBattleBeginEnd()
    {
        // The base runs first, then this method chooses between the begin talk and the "all troops
        // attack" frame animation.
        base.OnBattleBeginEnd();

        // The begin talk plays only in a PVE battle on the current main-mission stage whose talk2
        // id is above zero. BEGIN_TALK then shows that talk, and ShowTalkUIFinish later plays the
        // same start sound and animation as the else branch.
        if (isPve(_battleInfo._type) && Game.getGame().isStageEqualCurMission(_battleInfo._stageId) &&
              Game.getGame()._playerInfo._mainMissionInfo._baseData._talk2 > 0)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_BEGIN_TALK);
        }
        else
        {
            PlayAudio("/package_Sound_battle/M_War_Start");
            // When the frame animation finishes it calls OnBattleBegin, which leads into the
            // running fight.
            StartCoroutine(_uiBattleAnim.PlayFrameAnim(0.01f, Language.Get("全军出击"), "/package_Effect_tongyongjineng/Prefabs/tongyongjineng", OnBattleBegin));
        }
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    protected override void OnBattleBegin()
    {
        // The base runs first. Auto fight is then restored only outside PVP_NORMAL, only when the
        // level allows it and only when the player left it on last time. OnAutoFight still
        // requires _resultType to be RUN before it sends anything.
        base.OnBattleBegin();

        if (_battleInfo._type != BattleType.PVP_NORMAL && canAutoFight() && Game.getGame()._useAutoFight)
        {
            OnAutoFight(true);
        }
    }

    /// <summary>
    /// Setting the current status again is ignored, so each entry action runs once per transition.
    /// _status is assigned before the switch, so a nested call made from an entry action, such as
    /// ERROR moving on to END_RESULT, sees the new value.
    /// </summary>
    protected override void SetStatus(BattleStatus status)
    {
        if (_status == status)
        {
            return;
        }
        _status = status;
        switch (_status)
        {
            case BattleStatus.BATTLE_STATUS_READY:
                {
                    // READY takes the battle description from the global game object before the
                    // base Init coroutine starts, because every later step reads _battleInfo.
                    _battleInfo = Game.getGame()._battleInfo;
                    StartCoroutine(Init());
                }
                break;
            case BattleStatus.BATTLE_STATUS_BEGIN_ANI:
                {
                    PlayBattleBegin();
                }
                break;
            case BattleStatus.BATTLE_STATUS_BEGIN_TALK:
                {
                    // Shows the main mission's talk2. ShowTalkUIFinish is the callback, and it
                    // tells the begin talk from the end talk by the current status.
                    Game.getGame().ShowTalkUI(Game.getGame()._playerInfo._mainMissionInfo._baseData._talk2, ShowTalkUIFinish);
                }
                break;
            // RUN and the two skill pause states have no entry action here. UpdateGame does its
            // per-frame work only while the status is RUN, so the pause states just stop that
            // work.
            case BattleStatus.BATTLE_STATUS_RUN:
                {

                }
                break;
            case BattleStatus.BATTLE_STATUS_PAUSE_SKILL:
                {

                }
                break;
            case BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL:
                {

                }
                break;
            case BattleStatus.BATTLE_STATUS_PAUSE_PK:
                {
                    // A PK pause stops the battle through the base PauseBattle, with no callback.
                    PauseBattle(null);
                }
                break;
            case BattleStatus.BATTLE_STATUS_END_ANI:
                {
                    // The camera is locked first, so the player cannot pan while the end sequence
                    // plays.
                    if (_cameraFinger != null)
                    {
                        _cameraFinger.LockMove();
                    }

                    // This branch runs only when neither side is wiped out. It moves every general
                    // onto the "army" layer, fades to gray on a defeat if that is enabled, and
                    // then starts the end animation through PlayEndSlowFinish. When one side is
                    // all dead, this case does nothing beyond locking the camera.
                    if (!isSelfAllDie() && !isEnemyAllDie())
                    {
                        // NameToLayer gives the layer index. SetLayer is called only for generals
                        // not already on it.
                        int low_layer = LayerMask.NameToLayer("army");
                        foreach (GeneralManage cur in _enemyManageList)
                        {
                            if (cur.gameObject.layer != low_layer)
                            {
                                NGUITools.SetLayer(cur.gameObject, low_layer);
                            }
                        }

                        foreach (GeneralManage cur in _selfManageList)
                        {
                            if (cur.gameObject.layer != low_layer)
                            {
                                NGUITools.SetLayer(cur.gameObject, low_layer);
                            }
                        }
                        // The gray fade needs all three: a defeat, a fade component and the
                        // _endCameraFadeGray flag.
                        if (_resultType == BattleResultType.BATTLE_RESULT_DEFEAT && _cameraFadeGray != null && _endCameraFadeGray)
                        {
                            _cameraFadeGray.enabled = true;
                            _cameraFadeGray.StartFadeGray(0, 0.03f);
                        }
                        PlayEndSlowFinish();
                    }
                }
                break;
            case BattleStatus.BATTLE_STATUS_END_WAIT:
                {
                    // END_WAIT only writes a log line. PlayBattleEndAni enters it when the result
                    // is still RUN, and a CMD_FIGHT_END that arrives in this state restarts
                    // PlayBattleEndAni with no delay.
                    WriteBattleLogLine("战斗结束等待，如果网络较卡，会进入此状态");
                }
                break;
            case BattleStatus.BATTLE_STATUS_END_TALK:
                {
                    // The end talk uses talk3. Its finish callback reports to the server and then
                    // moves on to END_RESULT.
                    Game.getGame().ShowTalkUI(Game.getGame()._playerInfo._mainMissionInfo._baseData._talk3, ShowTalkUIFinish);
                }
                break;
            case BattleStatus.BATTLE_STATUS_END_RESULT:
                {
                    //播放相对应胜利或者失败的音效；
                    if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
                    {
                        // Only a victory gets a sound here. The defeat sound was already played in
                        // PlayBattleEndAni.
                        PlayAudio("/package_Sound_battle/M_War_Win");
                    }
                    ShowResult();
                }
                break;
            case BattleStatus.BATTLE_STATUS_END:
                {
                    // Clearing the global battle info comes before the scene load, so the RPG
                    // scene does not see a finished battle. Preloaded battle resources are then
                    // released, the progress type is set to RPG, and the RPG level loads behind
                    // the loading screen.
                    Game.getGame()._battleInfo = null;

                    PreLoadResources.Instance.ReleaseAll();
                    GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_RPG);
                    Game.LoadLevel("RPG");
                    Loading.Instance.StartLoading(null);
                }
                break;
            case BattleStatus.BATTLE_STATUS_ERROR:
                {
                    // The battle is paused. It goes straight to the result only if both the
                    // fight-end response and the sky ladder battle response are already stored;
                    // otherwise it waits, and a later CMD_FIGHT_END in ERROR moves it to
                    // END_RESULT.
                    PauseBattle(null);
                    if (_fightEndResp != null && Game.getGame()._playerInfo._skyLadderInfo._battleResp != null)
                    {
                        SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// With dynamic loading, the battle sound package is removed again when this component is
    /// destroyed.
    /// </summary>
    private void OnDestroy()
    {
        if (Global.IsDynamicLoad())
        {
            PackageLoader.Instance.DelInitPackage("package_Sound_battle");
        }
    }

    /// <summary>
    /// The coroutine hides the battle HUD, waits the given seconds, and then plays the win or lose
    /// animation with OnBattleAniEnd as its callback. Surviving generals stop, and the winning side
    /// plays the happy animation. If the result is still RUN, nothing plays and the status becomes
    /// END_WAIT.
    /// </summary>
    IEnumerator PlayBattleEndAni(float time)
    {
        _uiBattleManage.Disappear(true);
        yield return new WaitForSeconds(time);
        if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
        {
            _uiBattleAnim.PlayBattleEnd(true, OnBattleAniEnd);
            foreach (GeneralManage cur in _selfManageList)
            {
                // The null checks skip generals whose objects are already destroyed. Dead generals
                // are skipped too.
                if (cur != null && !cur.IsDie())
                {
                    cur.StopMove();
                    cur.PlayHappyAnimation();
                }
            }

            foreach (GeneralManage cur in _enemyManageList)
            {
                if (cur != null && !cur.IsDie())
                {
                    cur.StopMove();
                }
            }
            PlayAudio("/package_Sound_battle/M_War_Cheer");
        }
        else if (_resultType == BattleResultType.BATTLE_RESULT_DEFEAT)
        {
            // On a defeat the lose animation and the sad sound come first. Our survivors stop, and
            // the surviving enemies stop and cheer.
            _uiBattleAnim.PlayBattleEnd(false, OnBattleAniEnd);
            PlayAudio("/package_Sound_battle/M_War_Sad");
            foreach (GeneralManage cur in _selfManageList)
            {
                if (cur != null && !cur.IsDie())
                {
                    cur.StopMove();
                }
            }

            foreach (GeneralManage cur in _enemyManageList)
            {
                if (cur != null && !cur.IsDie())
                {
                    cur.StopMove();
                    cur.PlayHappyAnimation();
                }
            }
        }
        else
        {
            // No result has arrived yet, so the battle waits in END_WAIT for CMD_FIGHT_END.
            SetStatus(BattleStatus.BATTLE_STATUS_END_WAIT);
        }
    }

    /// <summary>
    /// 对战斗动画是否需要对话
    /// </summary>
    public void OnBattleAniEnd()
    {
        // The end talk plays only for a PVE victory on the current main-mission stage whose talk3
        // id is above zero. For example, talk3 = 0, a defeat, or a stage that is not the current
        // mission goes straight to END_RESULT.
        if (isPve(_battleInfo._type) && _resultType == BattleResultType.BATTLE_RESULT_VICTORY && Game.getGame().isStageEqualCurMission(_battleInfo._stageId) &&
              Game.getGame()._playerInfo._mainMissionInfo._baseData._talk3 > 0)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_TALK);
        }
        else
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
        }
    }

    /// <summary>
    /// Opens the result panel for the outcome and type, then applies the rewards and progress the
    /// server sent. All panels are children of the UI centre anchor, and each gets
    /// OnContinueCallback to leave the battle.
    /// </summary>
    public void ShowResult()
    {
        if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
        {
            // A win clears the last-battle-lost flag. A loss sets it, except in PVE_SOCIETY_STAGE,
            // where the previous value is kept.
            Game.getGame()._isLastBattleLose = false;
        }
        else if (_battleInfo._type != BattleType.PVE_SOCIETY_STAGE)
        {
            Game.getGame()._isLastBattleLose = true;
        }

        GameObject prefabGo;
        GameObject go;

        // This flag decides whether the role-upgrade popup opens at once. Normal and elite PVE
        // wins turn it off, and the win panel later shows the popup through OnMoreRewardWindow.
        bool showArenaTip = true;
        if (_battleInfo._type == BattleType.PVP_REAL_TIME)
        {
            // Sky ladder battles use one panel for both outcomes. dropResult stays null when no
            // drop response is stored, and the items are updated with the second flag set to true.
            GameObject resultPanel = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UI_Battle_Result_Skyladder", ".prefab", typeof(GameObject));
            go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resultPanel, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UI_Battle_Result_Skyladder skyladder_result = go.GetComponent<UI_Battle_Result_Skyladder>();
            PGSkyLadderInfo info = Game.getGame()._playerInfo._skyLadderInfo;

            ixteTro.DropResult dropResult = null;
            if (info._dropResp != null)
            {
                dropResult = info._dropResp.dropResults;
            }
            Game.getGame()._playerInfo.UpdateItemsByDropresult(dropResult, true);
            if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
            {
                // The two branches differ only in the last argument, which carries whether the
                // battle was won.
                skyladder_result.Init(dropResult, OnContinueCallback, info._battleResp, true);
            }
            else
            {
                skyladder_result.Init(dropResult, OnContinueCallback, info._battleResp, false);
            }
            // ResetAll runs after Init, so everything Init takes from info is read before the
            // reset.
            info.ResetAll();
        }
        else if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
        {
            // A win uses the win panel. The victory path reads _fightEndResp, which CMD_FIGHT_END
            // stored before any route to END_RESULT.
            prefabGo = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UI_Battle_Result_Win", ".prefab", typeof(GameObject));
            go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabGo, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UIBattleResultWin win = go.GetComponent<UIBattleResultWin>();
            // Stars are shown only for PVE_NORMAL common and elite stages. Every other win passes
            // -1.
            if (_battleInfo._type == BattleType.PVE_NORMAL && (_battleInfo._stageType == ixteTro.StageType.commonStage || _battleInfo._stageType == ixteTro.StageType.eliteStage))
            {
                win.Init(_fightEndResp.dropResults, OnContinueCallback, OnShakeCamera, OnMoreRewardWindow, _fightEndResp.star);
                showArenaTip = false;
            }
            else
            {
                win.Init(_fightEndResp.dropResults, OnContinueCallback, OnShakeCamera, OnMoreRewardWindow, -1);
            }

            //ui弹出后，就置玩法完成
            if (_battleInfo._type == BattleType.PVE_NORMAL)
            {
                // Progress is applied after the panel opens. PVE_NORMAL records the stage with its
                // stars, and PVP_EXPLORE marks the explore stage.
                Game.getGame()._playerInfo.UpdateStage(_battleInfo._stageId, _battleInfo._stageType, _fightEndResp.star);
            }
            else if (_battleInfo._type == BattleType.PVP_EXPLORE)
            {
                Game.getGame()._playerInfo._exploreInfo.UpdateState(_battleInfo._stageId);
            }
            // The dropped items are added to the inventory with the second flag set to false,
            // unlike the sky ladder path.
            Game.getGame()._playerInfo.UpdateItemsByDropresult(_fightEndResp.dropResults, false);

            // A jade rob win with a pending rob result stacks an award panel on top. The result is
            // then cleared, so it is shown once.
            if (_battleInfo._type == BattleType.PVP_JADE_ROB && Game.getGame()._playerInfo._jadeInfo._myRobResult != null)
            {
                prefabGo = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/jade/UI_Jade_Award_Panel", ".prefab", typeof(GameObject));
                go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabGo, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
                UIJadeAwardPanel award = go.GetComponent<UIJadeAwardPanel>();
                award.Init(Game.getGame()._playerInfo._jadeInfo._myRobResult, null);
                Game.getGame()._playerInfo._jadeInfo._myRobResult = null;
            }
        }
        else
        {
            // Every non-sky-ladder loss uses the lose panel.
            prefabGo = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UI_Battle_Result_Lose", ".prefab", typeof(GameObject));
            go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabGo, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UIBattleResultLose lose = go.GetComponent<UIBattleResultLose>();
            PGWorldMine worldMineInfo = Game.getGame()._playerInfo._societyInfo._worldMineInfo;
            // If MINE_FIGHT_END_EARLY has already stored a response in a world-mine rob, the panel
            // shows a notice naming the winner in red and an empty main text. Otherwise it shows
            // the standard encouragement text.
            if (_battleInfo._type == BattleType.PVP_WORLD_MINE_ROB && worldMineInfo._robFightEndEarlyResp != null)
            {
                string notice = Language.Get("将军，您下手太慢，{0}抢先一步，已经占领该矿了！", Global.Red(worldMineInfo._robFightEndEarlyResp.winnerName));
                lose.Init(OnContinueCallback, string.Empty, notice);
            }
            else
            {
                lose.Init(OnContinueCallback, Language.Get("胜负乃兵家常事，英雄请重新来过！"), string.Empty);
            }

            // A lost explore battle marks the explore info as all dead only when no own general is
            // alive. Because bAllDie starts true, an empty own list also counts as all dead.
            if (_battleInfo._type == BattleType.PVP_EXPLORE)
            {
                bool bAllDie = true;
                foreach (GeneralManage cur in _selfManageList)
                {
                    if (!cur.IsDie())
                    {
                        bAllDie = false;
                        break;
                    }
                }

                if (bAllDie)
                {
                    Game.getGame()._playerInfo._exploreInfo._isAllDie = true;
                }
            }
        }

        if (showArenaTip)
        {
            // When the win panel has taken over the popup through OnMoreRewardWindow, this call is
            // skipped.
            ShowRoleUpgrade();
        }
    }

    /// <summary>
    /// Called by the win panel. The arena best-rank panel opens first and the role-upgrade popup
    /// after it.
    /// </summary>
    private void OnMoreRewardWindow()
    {
        ShowArenaBestRank();
        ShowRoleUpgrade();
    }

    /// <summary>
    /// Opens only in PVP_NORMAL and only after ARENA_BATTLE_RESULT has stored a response.
    /// </summary>
    private void ShowArenaBestRank()
    {
        if (_battleInfo._type == BattleType.PVP_NORMAL && _arenaFightResp != null)
        {
            GameObject prefabGo = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UI_Battle_Result_Arena", ".prefab", typeof(GameObject));
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabGo, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UI_Battle_Result_Arena arena = go.GetComponent<UI_Battle_Result_Arena>();
            arena.Init(_arenaFightResp);
        }
    }

    /// <summary>
    /// A pending level-up response is shown, its level is written to the player, and its strength
    /// is added to daily strength; for example, 50 + 10 gives 60. The player info request at the
    /// end is sent in every case.
    /// </summary>
    private void ShowRoleUpgrade()
    {
        ixteTro.RoleUpgradeResponse upgradeResp = Game.getGame()._respRoleUpgrade;
        if (upgradeResp != null)
        {
            GameObject prefabGo = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Role_Upgrade", ".prefab", typeof(GameObject));
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefabGo, null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UIRoleUpgrade upgradeBox = go.GetComponent<UIRoleUpgrade>();

            upgradeBox.Init(upgradeResp.level, upgradeResp.addStrength);
            Game.getGame()._playerInfo._level = upgradeResp.level;
            Game.getGame()._playerInfo._dailyStrength += upgradeResp.addStrength;

            // The response is consumed here. ShowResult and OnMoreRewardWindow can both reach this
            // method, and a second call then only refreshes player info.
            Game.getGame()._respRoleUpgrade = null;
        }

        Game.getGame().SendRequestPlayerInfo(false);
    }

    /// <summary>
    /// The win panel calls this. It shakes the camera only if the camera controller exists.
    /// </summary>
    private void OnShakeCamera()
    {
        if (_cameraFinger != null)
        {
            _cameraFinger.ShakeCamera(3f, 0.25f, 0.01f);
        }
    }

    /// <summary>
    /// Ends the battle directly, which clears the battle info and loads the RPG scene.
    /// </summary>
    private void OnRetryCallback()
    {
        SetStatus(BattleStatus.BATTLE_STATUS_END);
    }

    /// <summary>
    /// Called by the HUD when a skill button is pressed, with the general's tag. The press is
    /// cleared first, so any early return leaves no preview. The checks are, in order: the battle
    /// is still running with enemies alive, the general exists and is alive, it has enough morale,
    /// and it is not silenced or stunned. For example, a skill needing 100 morale with 80 in hand
    /// returns without any message.
    /// </summary>
    private void PlayerSkillPress(string str)
    {
        _curPressGeneral = null;
        if (_resultType != BattleManageBase.BattleResultType.BATTLE_RESULT_RUN || isEnemyAllDie())
        {
            return;
        }

        // The tag must be a numeric string; long.Parse throws FormatException otherwise.
        // InitUIBattleManage builds these tags from BattleUnitId.
        long id = long.Parse(str);
        GeneralManage general = FindGeneralManage(id);

        //检查武将
        if (general == null || general.Status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return;
        }

        //士气不足
        if (general.ActiveSkill._morale > general._morale)
        {
            return;
        }

        if (general.GetSilent())
        {
            WSMessageDlg.DoModal(Language.Get("武将被沉默"), true);
            return;
        }

        if (general.GetFreeze())
        {
            WSMessageDlg.DoModal(Language.Get("武将被眩晕"), true);
            return;
        }

        // The press is stored only after every check passes, because PreviewSkillTargets and the
        // per-frame refresh read it.
        _curPressGeneral = general;
        PreviewSkillTargets();
    }

    /// <summary>
    /// Marks the current targets with head signs. When there are no targets and no skill circle
    /// shows anywhere, the skill's describe2 tip is shown and the press is dropped. When a radius
    /// circle shows but holds no one, the press stays active so the targets can appear as units
    /// move.
    /// </summary>
    private void PreviewSkillTargets()
    {
        WSSkillInfo skillInfo = _curPressGeneral.ActiveSkill;
        List<GeneralManage> targetList = new List<GeneralManage>();
        targetList = SelectSkillTargets(skillInfo);

        foreach (GeneralManage cur in targetList)
        {
            cur.ShowHeadSign();
        }

        if (targetList.Count == 0)
        {
            bool bTarget = true;
            foreach (GeneralManage cur in _selfManageList)
            {
                if (cur.IsSkillCircleShow())
                {
                    bTarget = false;
                    break;
                }
            }

            foreach (GeneralManage cur in _enemyManageList)
            {
                if (cur.IsSkillCircleShow())
                {
                    bTarget = false;
                    break;
                }
            }

            if (bTarget)
            {
                _uiBattleManage.ShowSimplelTips(skillInfo._describe2);
                _curPressGeneral = null;
            }
        }
    }

    /// <summary>
    /// Runs every running frame while a skill is held. It recomputes the targets, shows signs on
    /// them and hides the signs on all other generals. SelectSkillTargets also redraws the radius
    /// circles on each call.
    /// </summary>
    private void UpdateSkillTargets()
    {
        if (_curPressGeneral == null)
        {
            return;
        }

        WSSkillInfo skillInfo = _curPressGeneral.ActiveSkill;
        List<GeneralManage> targetList = new List<GeneralManage>();
        targetList = SelectSkillTargets(skillInfo);

        foreach (GeneralManage cur in targetList)
        {
            cur.ShowHeadSign();
        }

        foreach (GeneralManage cur in _selfManageList)
        {
            if (!targetList.Contains(cur))
            {
                cur.HideHeadSign();
            }
        }

        foreach (GeneralManage cur in _enemyManageList)
        {
            if (!targetList.Contains(cur))
            {
                cur.HideHeadSign();
            }
        }
    }

    /// <summary>
    /// Works in two stages. _targetType gives a candidate list (backList) of own or enemy generals,
    /// built around the caster or around the caster's current target. _param3 then narrows that
    /// list into the result. _param2 and _param4 are radii, and a value of zero or less means a
    /// single unit.
    /// </summary>
    private List<GeneralManage> SelectSkillTargets(WSSkillInfo skillInfo)
    {
        List<GeneralManage> result = new List<GeneralManage>();
        List<GeneralManage> backList = new List<GeneralManage>();
        //筛选出合适的阵营来
        if (skillInfo._targetType == WSSkillTargetType.SELF_ALL)
        {
            foreach (GeneralManage cur in _selfManageList)
            {
                backList.Add(cur);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.TARGET_ALL)
        {
            foreach (GeneralManage cur in _enemyManageList)
            {
                backList.Add(cur);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.SELF_FRIEND)
        {
            // SELF_FRIEND with no radius targets the caster alone. Otherwise it draws a blue
            // circle on the caster and takes own generals within _param2.
            if (skillInfo._param2 <= 0)
            {
                backList.Add(_curPressGeneral);
            }
            else
            {
                _curPressGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                CalculateSkillTargets(backList, _selfManageList, _curPressGeneral.MyTransform.position, skillInfo._param2);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.SELF_ENEMY)
        {
            // SELF_ENEMY takes enemies within _param2 of the caster. With a radius of zero or less
            // the candidate list stays empty.
            if (skillInfo._param2 > 0)
            {
                _curPressGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                CalculateSkillTargets(backList, _enemyManageList, _curPressGeneral.MyTransform.position, skillInfo._param2);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.TARGET_SELF)
        {
            // TARGET_SELF centres on the caster's current target but gathers own generals around
            // it. It needs both a target and a positive radius.
            if (_curPressGeneral.TargetGeneral != null && skillInfo._param2 > 0)
            {
                _curPressGeneral.TargetGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                CalculateSkillTargets(backList, _selfManageList, _curPressGeneral.TargetGeneral.MyTransform.position, skillInfo._param2);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.TARGET_ENEMY)
        {
            // TARGET_ENEMY uses the caster's current target alone, or enemies within _param2 of
            // it. With no current target the list stays empty.
            if (_curPressGeneral.TargetGeneral != null)
            {
                if (skillInfo._param2 <= 0)
                {
                    backList.Add(_curPressGeneral.TargetGeneral);
                }
                else
                {
                    _curPressGeneral.TargetGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                    CalculateSkillTargets(backList, _enemyManageList, _curPressGeneral.TargetGeneral.MyTransform.position, skillInfo._param2);
                }
            }
        }

        // A group of _param3 values copies backList unchanged. The *_MAX, FAR_* and CLOSE_* values
        // pick one general, then take either that general alone (_param4 of zero or less) or every
        // candidate within _param4 of it. Values the switch does not list give an empty result.
        switch (skillInfo._param3)
        {
            case WSSkillTargetType2.ALL:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.WEI:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.SHU:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.WU:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.MALE:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.FEMALE:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.GONG:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.QI:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.QIANG:
                {
                    foreach (GeneralManage cur in backList)
                    {
                        result.Add(cur);
                    }
                }
                break;
            case WSSkillTargetType2.FORCE_MAX:
                {
                    // The comparison is strict, so the first general with the highest force wins a
                    // tie. For example, forces 50, 80, 80 pick the second entry.
                    GeneralManage maxGeneral = null;
                    foreach (GeneralManage cur in backList)
                    {
                        if (maxGeneral == null || cur.CurForce > maxGeneral.CurForce)
                        {
                            maxGeneral = cur;
                        }
                    }

                    if (maxGeneral != null)
                    {
                        if (skillInfo._param4 <= 0)
                        {
                            result.Add(maxGeneral);
                        }
                        else
                        {
                            maxGeneral.ShowSkillCircle(skillInfo._param4, Color.blue);
                            CalculateSkillTargets(result, backList, maxGeneral.MyTransform.position, skillInfo._param4);
                        }
                    }
                }
                break;
            case WSSkillTargetType2.INTELLECT_MAX:
                {
                    GeneralManage maxGeneral = null;
                    foreach (GeneralManage cur in backList)
                    {
                        // The same scan as FORCE_MAX, but by CurIntelligence.
                        if (maxGeneral == null || cur.CurIntelligence > maxGeneral.CurIntelligence)
                        {
                            maxGeneral = cur;
                        }
                    }

                    if (maxGeneral != null)
                    {
                        if (skillInfo._param4 <= 0)
                        {
                            result.Add(maxGeneral);
                        }
                        else
                        {
                            maxGeneral.ShowSkillCircle(skillInfo._param4, Color.blue);
                            CalculateSkillTargets(result, backList, maxGeneral.MyTransform.position, skillInfo._param4);
                        }
                    }
                }
                break;
            case WSSkillTargetType2.TROOPS_MAX:
                {
                    GeneralManage maxGeneral = null;
                    foreach (GeneralManage cur in backList)
                    {
                        // Troop count comes from the static general data
                        // (GeneralInfoBase._troops), not from a current value.
                        if (maxGeneral == null || cur.GeneralInfoBase._troops > maxGeneral.GeneralInfoBase._troops)
                        {
                            maxGeneral = cur;
                        }
                    }

                    if (maxGeneral != null)
                    {
                        if (skillInfo._param4 <= 0)
                        {
                            result.Add(maxGeneral);
                        }
                        else
                        {
                            maxGeneral.ShowSkillCircle(skillInfo._param4, Color.blue);
                            CalculateSkillTargets(result, backList, maxGeneral.MyTransform.position, skillInfo._param4);
                        }
                    }
                }
                break;
            case WSSkillTargetType2.FAR_SELF:
                {
                    // Picks the candidate with the largest SqrDistance from the caster. A tie
                    // keeps the earlier entry.
                    GeneralManage maxGeneral = null;
                    foreach (GeneralManage cur in backList)
                    {
                        if (maxGeneral == null || _curPressGeneral.SqrDistance(cur.MyTransform.position) >
                                  _curPressGeneral.SqrDistance(maxGeneral.MyTransform.position))
                        {
                            maxGeneral = cur;
                        }
                    }

                    if (maxGeneral != null)
                    {
                        if (skillInfo._param4 <= 0)
                        {
                            result.Add(maxGeneral);
                        }
                        else
                        {
                            maxGeneral.ShowSkillCircle(skillInfo._param4, Color.blue);
                            CalculateSkillTargets(result, backList, maxGeneral.MyTransform.position, skillInfo._param4);
                        }
                    }
                }
                break;
            case WSSkillTargetType2.FAR_ENEMY:
                {
                    GeneralManage maxGeneral = null;
                    foreach (GeneralManage cur in backList)
                    {
                        // The measure is the same as in FAR_SELF, distance from the caster,
                        // applied to whichever side backList holds.
                        if (maxGeneral == null || _curPressGeneral.SqrDistance(cur.MyTransform.position) >
                                  _curPressGeneral.SqrDistance(maxGeneral.MyTransform.position))
                        {
                            maxGeneral = cur;
                        }
                    }

                    if (maxGeneral != null)
                    {
                        if (skillInfo._param4 <= 0)
                        {
                            result.Add(maxGeneral);
                        }
                        else
                        {
                            maxGeneral.ShowSkillCircle(skillInfo._param4, Color.blue);
                            CalculateSkillTargets(result, backList, maxGeneral.MyTransform.position, skillInfo._param4);
                        }

                    }
                }
                break;
            case WSSkillTargetType2.CLOSE_SELF:
                {
                    GeneralManage maxGeneral = null;
                    foreach (GeneralManage cur in backList)
                    {
                        // Picks the candidate with the smallest SqrDistance from the caster. A tie
                        // keeps the earlier entry.
                        if (maxGeneral == null || _curPressGeneral.SqrDistance(cur.MyTransform.position) <
                                  _curPressGeneral.SqrDistance(maxGeneral.MyTransform.position))
                        {
                            maxGeneral = cur;
                        }
                    }

                    if (maxGeneral != null)
                    {
                        if (skillInfo._param4 <= 0)
                        {
                            result.Add(maxGeneral);
                        }
                        else
                        {
                            maxGeneral.ShowSkillCircle(skillInfo._param4, Color.blue);
                            CalculateSkillTargets(result, backList, maxGeneral.MyTransform.position, skillInfo._param4);
                        }
                    }
                }
                break;
            case WSSkillTargetType2.CLOSE_ENEMY:
                {
                    GeneralManage maxGeneral = null;
                    foreach (GeneralManage cur in backList)
                    {
                        // The same nearest scan as CLOSE_SELF, over the current backList.
                        if (maxGeneral == null || _curPressGeneral.SqrDistance(cur.MyTransform.position) <
                                  _curPressGeneral.SqrDistance(maxGeneral.MyTransform.position))
                        {
                            maxGeneral = cur;
                        }
                    }

                    if (maxGeneral != null)
                    {
                        if (skillInfo._param4 <= 0)
                        {
                            result.Add(maxGeneral);
                        }
                        else
                        {
                            maxGeneral.ShowSkillCircle(skillInfo._param4, Color.blue);
                            CalculateSkillTargets(result, backList, maxGeneral.MyTransform.position, skillInfo._param4);
                        }
                    }
                }
                break;
            default:
                break;
        }

        return result;
    }

    /// <summary>
    /// Compares SqrDistance with the squared radius, which avoids a square root. With radius 3 the
    /// threshold is 9, so 8.5 and 9 pass and 9.1 does not. Matches are appended to resultList,
    /// which is not cleared and not checked for duplicates.
    /// </summary>
    private void CalculateSkillTargets(List<GeneralManage> resultList, List<GeneralManage> backList, Vector3 pos, float radius)
    {
        foreach (GeneralManage cur in backList)
        {
            if (cur.SqrDistance(pos) <= radius * radius)
            {
                resultList.Add(cur);
            }
        }
    }

    /// <summary>
    /// Called when the held button is released. Circles and signs are hidden first, whatever
    /// happens next. Without an active press the release is ignored, so a press that failed its
    /// checks cannot fire. The checks run again because the battle may have changed while the
    /// button was held, and they use the released tag, not _curPressGeneral.
    /// </summary>
    private void PlayerSkillRelease(string str)
    {
        //检查武将
        HideSkillCircle();
        if (_curPressGeneral == null)
        {
            return;
        }

        if (_resultType != BattleManageBase.BattleResultType.BATTLE_RESULT_RUN || isEnemyAllDie())
        {
            _curPressGeneral = null;
            return;
        }

        long id = long.Parse(str);
        GeneralManage general = FindGeneralManage(id);

        //检查武将
        if (general == null || general.Status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            _curPressGeneral = null;
            return;
        }

        //士气不足
        if (general.ActiveSkill._morale > general._morale)
        {
            _curPressGeneral = null;
            return;
        }

        if (general.GetSilent())
        {
            WSMessageDlg.DoModal(Language.Get("武将被沉默"), true);
            _curPressGeneral = null;
            return;
        }

        if (general.GetFreeze())
        {
            WSMessageDlg.DoModal(Language.Get("武将被眩晕"), true);
            _curPressGeneral = null;
            return;
        }

        // The press is cleared before PlaySkill, so the per-frame preview stops even if the skill
        // cannot start.
        _curPressGeneral = null;

        //动画播放正常后，发送包给服务器
        if (PlaySkill(general))
        {
            // Only after the base PlaySkill accepts the skill is the non-forced guide removed, the
            // release sent to the server and the HUD effect played for the same tag. The server
            // answers with CMD_RELEASE_BUFF.
            UIGuideNoForceManage.DestroyInstance();
            SendReleaseSkill(general.BattleUnitId);

            _uiBattleManage.PlayReleaseSkillEffect(str);
        }
    }

    /// <summary>
    /// Clears every radius circle and head sign on both sides, including those drawn by
    /// SelectSkillTargets around targets or chosen generals.
    /// </summary>
    private void HideSkillCircle()
    {
        foreach (GeneralManage cur in _selfManageList)
        {
            if (cur.IsSkillCircleShow())
            {
                cur.HideSkillCircle();
            }
            cur.HideHeadSign();
        }

        foreach (GeneralManage cur in _enemyManageList)
        {
            if (cur.IsSkillCircleShow())
            {
                cur.HideSkillCircle();
            }
            cur.HideHeadSign();
        }
    }

    private void PlayerSkillDragOut()
    {

        // Dropping the press stops UpdateSkillTargets from refreshing the preview. Nothing is sent
        // to the server.
        _curPressGeneral = null;
    }

    /// <summary>
    /// Plays a skill the server has chosen, from CMD_AI_SKILL or CMD_PVP_ENEMY_SKILL. Only
    /// existence and death are checked; morale, silence and stun are not. PlaySkill's return value
    /// is ignored and nothing is sent.
    /// </summary>
    private void AIPlaySkill(long gid)
    {
        //获取武将
        GeneralManage general = FindGeneralManage(gid);

        //检查武将
        if (general == null || general.Status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return;
        }

        PlaySkill(general);
    }

    /// <summary>
    /// 播放技能后，发送给服务器播放已经结束
    /// </summary>
    /// <param name="gId"></param>
    protected override void AfterPlaySkillFinish(long gId)
    {
        // The base calls this when a skill animation ends. The server is told so that it can end
        // the pause; CMD_PAUSE_END then resumes the fight.
        SendPauseEnd(gId);
    }

    /// <summary>
    /// Looks up the HUD's combo id in the own combo list. An unknown id sends nothing. The request
    /// carries the entry's _skillId, and the response unlocks the combo button.
    /// </summary>
    private void PlayerReleaseCombo(int comboSkillId)
    {
        WSComboSkillInfo cur = _battleInfo.FindSelfComboSkill(comboSkillId);
        if (cur != null)
        {
            SendComboSkill(cur._skillId);
        }
    }

    protected override void UpdateGame()
    {
        // Nothing runs unless the status is RUN, so pauses, talks and the end sequence freeze the
        // countdown, state reports and target preview.
        if (_status != BattleStatus.BATTLE_STATUS_RUN)
        {
            return;
        }

        base.UpdateGame();

        // Remaining time is the limit minus the real time since _battleBeginTime. For example, a
        // 90 s limit with a start at 100 and a current time of 130 shows 60. realtimeSinceStartup
        // is not affected by Time.timeScale.
        _uiBattleManage.UpdateCountDown(_battleInfo._timeLimit - (Time.realtimeSinceStartup - _battleBeginTime));

        //改变元素的状态
        SendFightInfoChange();

        //更新技能选择目标
        UpdateSkillTargets();
    }

    /// <summary>
    /// Called when either main-mission talk closes, and tells them apart by the current status. The
    /// end talk leads to the result. The begin talk plays the same start sound and animation as
    /// OnBattleBeginEnd.
    /// </summary>
    public void ShowTalkUIFinish()
    {
        if (_status == BattleStatus.BATTLE_STATUS_END_TALK)
        {
            // the main mission's talk after its stage is won is over: the server finishes the mission
            Game.getGame().SendMainMissionTalkFinish();
            // The result panel follows right after the finish message has been sent.
            SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
        }
        else if (_status == BattleStatus.BATTLE_STATUS_BEGIN_TALK)
        {
            PlayAudio("/package_Sound_battle/M_War_Start");
            StartCoroutine(_uiBattleAnim.PlayFrameAnim(0.01f, Language.Get("全军出击"), "/package_Effect_tongyongjineng/Prefabs/tongyongjineng", OnBattleBegin));
        }
    }

    /// <summary>
    /// Collects generals whose status, converted to the protocol enum, or whose target differs from
    /// the last snapshot that FindTempManage returns. Generals without a snapshot are skipped.
    /// Enemies are compared only in PVE; in PVP their state comes from the other side through
    /// CMD_PVP_ENEMY_CHANGE.
    /// </summary>
    private List<GeneralManage> NeedToNotifyServer()
    {
        List<GeneralManage> result = new List<GeneralManage>();
        GeneralLastState state;
        foreach (GeneralManage cur in _selfManageList)
        {
            state = FindTempManage(cur.BattleUnitId);
            if (state != null)
            {
                if (ConvertUnitStatus(cur.Status) != state._status ||
              cur.TargetGeneral != state._target)
                {
                    result.Add(cur);
                }
            }
        }

        if (isPve(_battleInfo._type))
        {
            foreach (GeneralManage cur in _enemyManageList)
            {
                state = FindTempManage(cur.BattleUnitId);
                if (state != null)
                {
                    if (ConvertUnitStatus(cur.Status) != state._status ||
                  cur.TargetGeneral != state._target)
                    {
                        result.Add(cur);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 不时给服务器发送自己的状态
    /// </summary>
    private void SendFightInfoChange()
    {
        // While a report is waiting for its response, or after isOver, no new report is built.
        if (!_canSendInfoChange)
        {
            return;
        }

        //得到自己阵营里发生变化的部队
        List<GeneralManage> statusChangedList = NeedToNotifyServer();

        if (statusChangedList.Count > 0)
        {
            ixteTro.FightInfoChangeRequest req = new ixteTro.FightInfoChangeRequest();
            // The request is stamped with the game time tag. HandleEnemyChange later compares that
            // kind of stamp with the local time tag to measure delay.
            req.timestamp = Game.getGame().getTimeTag();
            //更新现在剩余的武将状态
            foreach (GeneralManage cur in statusChangedList)
            {
                ixteTro.FightInfo info = new ixteTro.FightInfo();
                info.officerId = cur.BattleUnitId;
                info.unitStatus = ConvertUnitStatus(cur.Status);

                ixteTro.Tag pos = new ixteTro.Tag();
                // Only the ground plane is sent: world x goes to Tag.x and world z to Tag.y, and
                // the height is dropped. HandleEnemyChange reverses this and keeps the local
                // height.
                pos.x = cur.MyTransform.position.x;
                pos.y = cur.MyTransform.position.z;
                info.position = pos;

                ixteTro.Tag dir = new ixteTro.Tag();
                // The facing is normalised by VectorFormat, then sent as x and z in the same way
                // as the position.
                Vector3 dicVec = this.VectorFormat(cur.MyTransform.forward);
                dir.x = dicVec.x;
                dir.y = dicVec.z;
                info.direction = dir;

                if (cur.TargetGeneral != null)
                {
                    info.targetOfficerId = cur.TargetGeneral.BattleUnitId;
                }
                else
                {
                    // Zero means no target. HandleEnemyChange treats only ids above zero as a
                    // target.
                    info.targetOfficerId = 0;
                }
                req.fightInfos.Add(info);
            }

            //打印log
            if (Global.LOG)
            {
                // Debug logging only. A target id of 0 or an unknown target is printed as "null".
                foreach (ixteTro.FightInfo info in req.fightInfos)
                {
                    GeneralManage my = FindGeneralManage(info.officerId);
                    GeneralManage target = FindGeneralManage(info.targetOfficerId);
                    string targetName = "null";
                    if (target != null)
                    {
                        targetName = target.name;
                    }
                    WriteBattleLogLine("发送战斗单元状态改变----" + my.name + "---status:" + info.unitStatus + "---target:" + targetName);
                }
            }

            // The flag is cleared and the snapshot saved before the send. The next frame's
            // comparison is therefore against what was just reported, and no second report starts
            // until the response arrives.
            Stream stream = new MemoryStream();
            Serializer.Serialize(stream, req);
            _canSendInfoChange = false;
            SaveCurUnitListState();
            // The stream is rewound after serialising, because the send reads it from the current
            // position.
            stream.Seek(0, SeekOrigin.Begin);

            // The route is chosen on each call. Every Send method in this type makes the same
            // center-server or normal-server choice.
            if (Game.getGame().IsSendCenterServer())
            {
                Game.getGame().SendCenterServer((int)CMD.CMD_FIGHT_INFO_CHANGE, stream);
            }
            else
            {
                Game.getGame().Send((int)CMD.CMD_FIGHT_INFO_CHANGE, stream);
            }
        }
    }

    private void OnEnable()
    {
        // The receive handler is registered only while the component is enabled, so server
        // messages are not handled here while it is disabled.
        Game.getGame().AddReceiveDelegate(onReceiveEvent);
    }

    void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(onReceiveEvent);
    }

    /// <summary>
    /// 通知服务器播放技能
    /// </summary>
    private void SendReleaseSkill(long id)
    {
        // Asks the server to apply the player's skill for this general. The answer,
        // CMD_RELEASE_BUFF, carries the buffs, targets and kills.
        ixteTro.ReleaseBuffRequest req = new ixteTro.ReleaseBuffRequest();
        req.officerId = id;

        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);

        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.CMD_RELEASE_BUFF, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.CMD_RELEASE_BUFF, stream);
        }
    }

    /// <summary>
    /// 通知服务器客户端技能播放完毕
    /// </summary>
    /// <param name="officerId"></param>
    private void SendPauseEnd(long officerId)
    {
        // The id can be an officer id or a combo skill id. The log wording depends only on whether
        // a general with that id is found.
        ixteTro.endPauseRequest req = new ixteTro.endPauseRequest();
        req.officerId = officerId;

        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);

        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.CMD_END_PAUSE, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.CMD_END_PAUSE, stream);
        }

        GeneralManage general = FindGeneralManage(officerId);
        if (general != null)
        {
            WriteBattleLogLine("向服务器发送:技能播放结束     :" + general.name);
        }
        else
        {
            WriteBattleLogLine("向服务器发送:合击技播放结束   skillId:" + officerId);
        }
    }

    public void SendAutoFightBegin()
    {
        // The request has no fields. The HUD state changes only when the AUTO_FIGHT_BEGIN response
        // reports success.
        ixteTro.AutoFightBeginRequest req = new ixteTro.AutoFightBeginRequest();

        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);

        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.AUTO_FIGHT_BEGIN, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.AUTO_FIGHT_BEGIN, stream);
        }
    }

    public void SendAutoFightEnd()
    {
        // Mirrors SendAutoFightBegin. The AUTO_FIGHT_END response turns the HUD state off on
        // success.
        ixteTro.AutoFightEndRequest req = new ixteTro.AutoFightEndRequest();

        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);

        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.AUTO_FIGHT_END, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.AUTO_FIGHT_END, stream);
        }
    }

    private void SendComboSkill(int skillId)
    {
        // Carries the combo's server skill id. The RELEASE_COMBO_SKILL response unlocks the combo
        // button and plays the combo.
        ixteTro.ReleaseComboBuffRequest req = new ixteTro.ReleaseComboBuffRequest();
        req.comboSkillId = skillId;

        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);

        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.RELEASE_COMBO_SKILL, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.RELEASE_COMBO_SKILL, stream);
        }
    }

    /// <summary>
    /// Dispatches every server push by command, deserialising the payload with protobuf-net. Any
    /// exception in a case, whether from deserialising or from a missing object, is caught and
    /// logged, so the rest of that message is skipped but the handler keeps running. Commands not
    /// listed are ignored.
    /// </summary>
    public void onReceiveEvent(int cmd, byte[] data)
    {
        try
        {
            switch ((CMD)cmd)
            {
                case CMD.FIGHT_GIVE_UP:
                    {
                        ixteTro.FightGiveUpResponse resp = Serializer.Deserialize<ixteTro.FightGiveUpResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // A successful give-up goes straight to the end animation. A failure shows
                        // the server's message and the battle continues.
                        if (resp.messageResponse.state == (int)State.STATE_SUCCESS)
                        {
                            SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                        }
                        else
                        {
                            WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        }
                    }
                    break;
                case CMD.CMD_FIGHT_INFO_CHANGE:
                    {
                        ixteTro.FightInfoChangeResponse resp = Serializer.Deserialize<ixteTro.FightInfoChangeResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // The throttle is lifted for a success or a failure alike. A failure is
                        // only logged.
                        _canSendInfoChange = true;
                        if (resp.messageResponse.state != (int)State.STATE_SUCCESS)
                        {
                            if (Global.LOG)
                            {
                                WriteBattleLogLine("战斗单元状态改变  返回错误：" + resp.messageResponse.msg);
                            }
                        }
                    }
                    break;
                case CMD.CMD_BUFF_START:
                    {
                        // The buffs are applied first and logged after. Kills are then handled
                        // with dieImmediate true. isOver starts the base end slow-motion, with no
                        // skill attached.
                        ixteTro.BuffStartResponse resp = Serializer.Deserialize<ixteTro.BuffStartResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        //处理buff
                        foreach (ixteTro.FightBuffInfo fightBuff in resp.fightBuffInfos)
                        {
                            HandleBuff(fightBuff);
                        }
                        if (Global.LOG)
                        {
                            foreach (ixteTro.FightBuffInfo fightBuff in resp.fightBuffInfos)
                            {
                                GeneralManage target = FindGeneralManage(fightBuff.targetOfficerId);
                                GeneralManage my = FindGeneralManage(fightBuff.officerId);
                                if (target == null || my == null)
                                {
                                    continue;
                                }
                                WSBuffInfo buffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(fightBuff.buffId);
                                // Without a buff prototype the log calls the hit a normal attack.
                                // The team label follows the attacker's side.
                                string buffName = "普攻";
                                if (buffInfo != null)
                                {
                                    buffName = buffInfo._name;
                                }

                                string buffTeam = "敌方:";
                                if (my._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || my._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
                                {
                                    buffTeam = "我方:";
                                }
                                WriteBattleLogLine(buffTeam + "\"" + my.name.PadLeft(6, ' ') + "\" 使用 " + buffName.PadRight(10, ' ') + " 击中\"" + target.name.PadLeft(6, ' ') +
                                    "\"值:" + fightBuff.buffValue.ToString().PadRight(10, ' ') + "受击方血:" + fightBuff.currentHp.ToString().PadLeft(8, ' ') + "/" + target.MaxHP.ToString().PadRight(8, ' ') +
                                    " 攻击方士气:" + fightBuff.currentMorale.ToString().PadLeft(8, ' ') + "/" + my._moraleMax.ToString().PadRight(8, ' ') + " 受击方士气:" + fightBuff.currentTargetMorale.ToString().PadLeft(8, ' ') + "/" + target._moraleMax.ToString().PadRight(8, ' ') +
                                    " 触发特殊天赋id：" + fightBuff.specialTalentId.ToString().PadLeft(8, ' '));
                            }
                        }

                        HandleKillinfos(resp.killInfos, resp.isOver, true);
                        if (resp.isOver)
                        {
                            HandleEndSlow(true, resp.killInfos, null);
                        }
                    }
                    break;
                case CMD.CMD_BUFF_END:
                    {
                        // Each ended buff is one of two kinds. If it is still queued in the
                        // attacker's pending skill info, it is only removed from that queue.
                        // Otherwise it is removed from the target, and any stat change it made is
                        // reversed.
                        ixteTro.BuffEndResponse resp = Serializer.Deserialize<ixteTro.BuffEndResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        foreach (ixteTro.FightBuffInfo fightBuff in resp.fightBuffInfos)
                        {
                            //先找到这条buff是不是判定系的buff
                            ixteTro.ReleaseBuffInfo releasebuff = null;
                            BattleManageBase.UnitSkillBuffInfo tempSkillinfo = FindSkillBuffInfo(fightBuff.officerId);
                            if (tempSkillinfo != null)
                            {
                                foreach (ixteTro.ReleaseBuffInfo buff in tempSkillinfo._buffList)
                                {
                                    // A queued buff matches on buff id and on the target id stored
                                    // as that entry's officerId.
                                    if (buff.buffId == fightBuff.buffId &&
                                            buff.officerId == fightBuff.targetOfficerId)
                                    {
                                        releasebuff = buff;
                                        break;
                                    }
                                }
                            }

                            if (releasebuff != null)
                            {
                                tempSkillinfo._buffList.Remove(releasebuff);
                            }
                            else
                            {
                                //不是判定系的buff的话，当做当前的buff处理
                                GeneralManage target = FindGeneralManage(fightBuff.targetOfficerId);
                                if (target != null)
                                {
                                    target.RemoveBuff(fightBuff.buffId);
                                    //移除buff的时候，并且类型为force intellect silence giddiness 时
                                    switch (fightBuff.buffType)
                                    {
                                        case ixteTro.BuffType.force:
                                            // Force and intellect buffs are reversed by
                                            // subtracting their value. For example, CurForce 120
                                            // with a 20 buff ends at 100.
                                            target.CurForce -= (int)fightBuff.buffValue;
                                            break;
                                        case ixteTro.BuffType.intellect:
                                            target.CurIntelligence -= (int)fightBuff.buffValue;
                                            break;
                                        case ixteTro.BuffType.giddiness:
                                            // A stun or silence ends only when no other buff of
                                            // the same type remains on the target. Both the
                                            // general and its HUD icon are updated.
                                            if (!target.ContainBuff(ixteTro.BuffType.giddiness))
                                            {
                                                target.EndFreeze();
                                                _uiBattleManage.StopGeneralStatus(target.BattleUnitId.ToString(), E_BattleGeneralsStatus.Vertigo);
                                            }
                                            break;
                                        case ixteTro.BuffType.silence:
                                            if (!target.ContainBuff(ixteTro.BuffType.silence))
                                            {
                                                target.EndSilent();
                                                _uiBattleManage.StopGeneralStatus(target.BattleUnitId.ToString(), E_BattleGeneralsStatus.Silence);
                                            }
                                            break;
                                        default:
                                            break;

                                    }
                                    // Speed is overwritten with the server's current speed, not
                                    // recalculated here.
                                    target.CurSpeed = fightBuff.currentSpeed;
                                    WSBuffInfo buffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(fightBuff.buffId);
                                    string buffName = fightBuff.buffType.ToString();
                                    if (buffInfo != null)
                                    {
                                        buffName = buffInfo._name;
                                    }
                                    WriteBattleLogLine(GetTeamNameLog(target) + target._name + "的BUFF " + buffName + " 结束");
                                }
                                else
                                {
                                    Debuger.Log("null:::" + fightBuff.targetOfficerId);
                                }
                            }
                        }
                    }
                    break;
                case CMD.CMD_FIGHT_END:
                    {
                        // Activity missions are updated first: explore only on a win, fief rob on
                        // any result, society boss only on a win.
                        ixteTro.FightEndResponse resp = Serializer.Deserialize<ixteTro.FightEndResponse>(Game.BytesToStream(data));
                        if (_battleInfo._type == BattleType.PVP_EXPLORE && resp.isVictory)
                        {
                            Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Stage_Explore, _battleInfo._stageId);
                        }
                        else if (_battleInfo._type == BattleType.PVE_FIEF_ROB)
                        {
                            Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Fief_Rob, 0);
                        }
                        else if (_battleInfo._type == BattleType.PVE_SOCIETY_STAGE && resp.isVictory)
                        {
                            Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Society_Boss, 0);
                        }

                        // The outcome and the response are stored only when the animation
                        // component exists. The next step depends on the status: BEGIN_TALK closes
                        // the talk and goes to END_ANI, RUN goes to END_ANI, ERROR goes to
                        // END_RESULT, and END_WAIT restarts the end animation. In any other status
                        // the status is left unchanged, and FinishBattleAuto covers that case.
                        if (_uiBattleAnim != null)
                        {
                            if (resp.isVictory)
                            {
                                _resultType = BattleResultType.BATTLE_RESULT_VICTORY;
                            }
                            else
                            {
                                _resultType = BattleResultType.BATTLE_RESULT_DEFEAT;
                            }

                            _fightEndResp = resp;
                            if (_status == BattleStatus.BATTLE_STATUS_BEGIN_TALK)
                            {
                                PGTalkManage.DestroyTalkUI();
                                SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                            }
                            else if (_status == BattleStatus.BATTLE_STATUS_RUN)
                            {
                                SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                            }
                            else if (_status == BattleStatus.BATTLE_STATUS_ERROR)
                            {
                                SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
                            }
                            else if (_status == BattleStatus.BATTLE_STATUS_END_WAIT)
                            {
                                StartCoroutine(PlayBattleEndAni(0f));
                            }
                        }

                        WriteBattleLogLine("战斗结束" + cmd);

                        //关闭类型引导
                        PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
                        // If the current guide is the mission battle guide or one of the stage 2–4
                        // guides, it is reported and finished here.
                        if (guide.CheckCurGuide(WSGuideType.MISSION_BATTLE) ||
                          guide.CheckCurGuide(WSGuideType.STAGE_2) ||
                          guide.CheckCurGuide(WSGuideType.STAGE_3) ||
                          guide.CheckCurGuide(WSGuideType.STAGE_4))
                        {
                            guide.SendGuideFinish();
                            guide.FinishCurGuide();
                        }

                        // A fallback: after 10 seconds the result is forced unless the end talk is
                        // showing.
                        StartCoroutine(FinishBattleAuto());
                    }
                    break;
                case CMD.MINE_FIGHT_END_EARLY:
                    {
                        ixteTro.MineFightEndResponse resp = Serializer.Deserialize<ixteTro.MineFightEndResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);

                        PGWorldMine worldMineInfo = Game.getGame()._playerInfo._societyInfo._worldMineInfo;
                        // Only stored here. ShowResult reads it on a world-mine rob loss to name
                        // the player who took the mine.
                        worldMineInfo._robFightEndEarlyResp = resp;
                    }
                    break;
                case CMD.COMBO_SKILL_VALUE:
                    {
                        ixteTro.FightComboValueResponse resp = Serializer.Deserialize<ixteTro.FightComboValueResponse>(Game.BytesToStream(data));
                        Debuger.Log("my combo:" + resp.fightOneselfComboValue + "       " + resp.fightTargetComboValue);
                        // Only the own combo value reaches the HUD. The enemy value is only
                        // logged.
                        _uiBattleManage.UpdateComboMorale(resp.fightOneselfComboValue);
                    }
                    break;
                case CMD.CMD_RELEASE_BUFF:
                    {
                        ixteTro.ReleaseBuffResponse resp = Serializer.Deserialize<ixteTro.ReleaseBuffResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // On success, the buffs are queued under the caster, kills are handled
                        // with dieImmediate false, and the skill animation starts. On failure, the
                        // server message is shown, the caster's playing flag and morale are reset,
                        // and the base tries to resume the battle.
                        if (resp.messageResponse.state == (int)State.STATE_SUCCESS)
                        {
                            BattleManageBase.UnitSkillBuffInfo skillInfo = AddSkillBuffInfo(resp.officerId, resp.releaseBuffInfos, resp.targetOfficerIds);
                            HandleKillinfos(resp.killInfos, resp.isOver, false);
                            if (resp.isOver)
                            {
                                HandleEndSlow(false, resp.killInfos, skillInfo);
                            }
                            OnSkillAnimStart(resp.officerId);
                        }
                        else
                        {
                            WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                            GeneralManage general = FindGeneralManage(resp.officerId);

                            if (general != null)
                            {
                                general.SetIsPlayingSkill(false);
                                general.ResetMorale();
                                TryResumeBattle(general);
                            }

                            if (Global.LOG)
                            {
                                string name = string.Empty;
                                if (general != null)
                                {
                                    name = GetTeamNameLog(general) + general._name;
                                }
                                WriteBattleLogLine(name + " 技能释放失败 原因：" + resp.messageResponse.msg + cmd);
                            }
                        }
                    }
                    break;
                case CMD.RELEASE_COMBO_SKILL:
                    {
                        ixteTro.ReleaseComboBuffResponse resp = Serializer.Deserialize<ixteTro.ReleaseComboBuffResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // The combo button is unlocked for either outcome. The success path reads
                        // _id from the combo found by the response id.
                        _uiBattleManage.UnLockCombo();
                        if (resp.messageResponse.state == (int)State.STATE_SUCCESS)
                        {
                            WSComboSkillInfo skillInfo = _battleInfo.FindSelfComboSkill(resp.comboSkillId);
                            BattleManageBase.UnitSkillBuffInfo comboInfo = AddComboSkillBuffInfo(_battleInfo._selfRoleId, skillInfo._id, resp.releaseBuffInfos, resp.targetOfficerIds);
                            HandleKillinfos(resp.killInfos, resp.isOver, false);
                            if (resp.isOver)
                            {
                                HandleEndSlow(false, resp.killInfos, comboInfo);
                            }
                            if (skillInfo != null)
                            {
                                ShowComboSkill(skillInfo, true);
                            }
                        }
                        else
                        {
                            WSMessageDlg.DoModal(resp.messageResponse.msg, true);

                            if (Global.LOG)
                            {
                                WriteBattleLogLine(this.name + " 组合技能释放失败 原因：" + resp.messageResponse.msg + " " + cmd);
                            }
                        }
                    }
                    break;
                case CMD.AI_COMBO_SKILL:
                    {
                        ixteTro.AIComboSkillResponse resp = Serializer.Deserialize<ixteTro.AIComboSkillResponse>(Game.BytesToStream(data));
                        Game.DebugPort(CMD.AI_COMBO_SKILL, resp, 1);
                        WSComboSkillInfo skillInfo;
                        // The role id selects the own or the enemy combo list. The last argument
                        // to ShowComboSkill is true only for the own side.
                        if (resp.roleId == _battleInfo._selfRoleId)
                        {
                            skillInfo = _battleInfo.FindSelfComboSkill(resp.comboSkillId);
                        }
                        else
                        {
                            skillInfo = _battleInfo.FindEnemyComboSkill(resp.comboSkillId);
                        }
                        BattleManageBase.UnitSkillBuffInfo comboInfo = AddComboSkillBuffInfo(resp.roleId, skillInfo._id, resp.releaseBuffInfos, resp.targetOfficerIds);
                        HandleKillinfos(resp.killInfos, resp.isOver, false);
                        if (resp.isOver)
                        {
                            HandleEndSlow(false, resp.killInfos, comboInfo);
                        }
                        if (resp.roleId == _battleInfo._selfRoleId)
                        {
                            ShowComboSkill(skillInfo, true);
                        }
                        else
                        {
                            ShowComboSkill(skillInfo, false);
                        }
                    }
                    break;
                case CMD.CMD_END_PAUSE:
                    {
                        ixteTro.endPauseResponse resp = Serializer.Deserialize<ixteTro.endPauseResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // Only a failed answer does anything here. If the battle is still in a
                        // pause state, it resumes to RUN, or goes to END_ANI when a result has
                        // already arrived. A successful answer waits for CMD_PAUSE_END.
                        if (resp.messageResponse.state != (int)State.STATE_SUCCESS)
                        {
                            WriteBattleLogLine("请求暂停结束 返回Error:" + resp.messageResponse.msg);
                            if (_status == BattleStatus.BATTLE_STATUS_PAUSE_SKILL || _status == BattleStatus.BATTLE_STATUS_PAUSE_PK || _status == BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL)
                            {
                                if (_resultType == BattleResultType.BATTLE_RESULT_RUN)
                                {
                                    SetStatus(BattleStatus.BATTLE_STATUS_RUN);
                                }
                                else
                                {
                                    SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                                }
                                WriteBattleLogLine("暂停结束 " + cmd + "时间：" + System.DateTime.Now.ToString("mmss"));
                            }
                        }
                    }
                    break;
                case CMD.CMD_PAUSE_END:
                    {
                        ixteTro.PauseEndResponse resp = Serializer.Deserialize<ixteTro.PauseEndResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        Debuger.Log("pause end--------" + Time.realtimeSinceStartup);
                        // The server ends the pause. Only a paused client acts on it, by resuming
                        // or going to the end animation according to _resultType. In any other
                        // status the message is only logged.
                        if (_status == BattleStatus.BATTLE_STATUS_PAUSE_SKILL
                            || _status == BattleStatus.BATTLE_STATUS_PAUSE_PK
                            || _status == BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL)
                        {
                            if (_resultType == BattleResultType.BATTLE_RESULT_RUN)
                            {
                                SetStatus(BattleStatus.BATTLE_STATUS_RUN);
                            }
                            else
                            {
                                SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                            }
                            WriteBattleLogLine("暂停结束 " + cmd + "时间：" + System.DateTime.Now.ToString("mmss"));
                        }
                        else
                        {
                            Debuger.Log("play effect end--------" + Time.realtimeSinceStartup);
                            WriteBattleLogLine("暂停结束但是状态不对 当前客户端状态: " + _status);
                        }
                    }
                    break;
                case CMD.CMD_SPECIAL_EFFECT:
                    {
                        ixteTro.FightSpecialEffectResponse resp = Serializer.Deserialize<ixteTro.FightSpecialEffectResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);

                        // Applies the special effect for each listed general to that general's
                        // current target. Generals with no target only play the effect.
                        foreach (ixteTro.FightEffectInfo info in resp.fightEffectInfo)
                        {
                            long officerId = info.officerId;
                            GeneralManage general = FindGeneralManage(officerId);

                            if (general != null)
                            {
                                general.PlaySpecialEffect(info.effectType);

                                if (general.TargetGeneral != null)
                                {
                                    //服务器增加的生命值是已经算过暴击的
                                    float cur = general.TargetGeneral.CurHP;
                                    // The HP change is added, so a negative value removes HP; for
                                    // example, 500 with a change of -120 gives 380. Spear and
                                    // cavalry units also play a charge effect on the target.
                                    general.TargetGeneral.SetHp(cur + info.changeHp);
                                    general.TargetGeneral.PlayNumberEffect(ixteTro.BuffType.hp, (int)info.changeHp, string.Empty);
                                    if (general.ArmyType == ArmyType.ARMY_TYPE_QIANG)
                                    {
                                        general.TargetGeneral.PlayTheEffect("package_Effects_tuji/Prefab/qiangbingzhuangji", RoleNodeType.ROLE_NODE_BODY);
                                    }
                                    else if (general.ArmyType == ArmyType.ARMY_TYPE_QI)
                                    {
                                        general.TargetGeneral.PlayTheEffect("package_Effects_tuji/Prefab/zhuangji", RoleNodeType.ROLE_NODE_BODY);
                                    }
                                    WriteBattleLogLine("特殊效果: " + general.name + "    " + info.effectType + "   " + general.TargetGeneral.name);
                                }
                            }
                        }

                        // Kills from special effects die immediately, like BUFF_START kills. The
                        // camera shake is lighter than the 3 s shake of the win panel.
                        HandleKillinfos(resp.killInfos, resp.isOver, true);
                        if (resp.isOver)
                        {
                            HandleEndSlow(true, resp.killInfos, null);
                        }

                        if (_cameraFinger != null)
                        {
                            _cameraFinger.ShakeCamera(1.0f, 0.25f, 0.01f);
                        }
                    }
                    break;
                case CMD.CMD_AI_SKILL:
                    {
                        ixteTro.AIActionResponse resp = Serializer.Deserialize<ixteTro.AIActionResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        GeneralManage general = FindGeneralManage(resp.officerId);

                        // Only a general that exists and is alive gets the buffs queued, the skill
                        // played, the kills handled and the animation started. A dead or unknown
                        // general is only logged.
                        if (general != null && !general.IsDie())
                        {
                            BattleManageBase.UnitSkillBuffInfo skillInfo = AddSkillBuffInfo(resp.officerId, resp.releaseBuffInfos, resp.targetOfficerIds);
                            AIPlaySkill(resp.officerId);
                            HandleKillinfos(resp.killInfos, resp.isOver, false);
                            if (resp.isOver)
                            {
                                HandleEndSlow(false, resp.killInfos, skillInfo);
                            }
                            OnSkillAnimStart(resp.officerId);
                        }
                        else if (general != null)
                        {
                            WriteBattleLogLine("AI 释放了技能 但是此刻已经死亡 :" + GetTeamNameLog(general) + general._name + " " + cmd);
                        }
                        else
                        {
                            WriteBattleLogLine("AI 释放了技能 但是此刻这个武将找不到 " + cmd);
                        }
                    }
                    break;
                case CMD.CMD_PVP_ENEMY_CHANGE:
                    {
                        ixteTro.PVPFightInfoReturnResponse resp = Serializer.Deserialize<ixteTro.PVPFightInfoReturnResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // The other player's unit states are applied by HandleEnemyChange.
                        HandleEnemyChange(resp);
                    }
                    break;
                case CMD.CMD_PVP_ENEMY_SKILL:
                    {
                        ixteTro.PVPReleaseBuffReturnResponse resp = Serializer.Deserialize<ixteTro.PVPReleaseBuffReturnResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // Unlike CMD_AI_SKILL, nothing is checked here first. Buffs and kills are
                        // processed even when AIPlaySkill skips a dead or unknown caster.
                        BattleManageBase.UnitSkillBuffInfo skillInfo = AddSkillBuffInfo(resp.officerId, resp.releaseBuffInfos, resp.targetOfficerIds);
                        AIPlaySkill(resp.officerId);
                        HandleKillinfos(resp.killInfos, resp.isOver, false);
                        if (resp.isOver)
                        {
                            HandleEndSlow(false, resp.killInfos, skillInfo);
                        }
                        OnSkillAnimStart(resp.officerId);
                    }
                    break;
                case CMD.CMD_PVP_OFFLINE:
                    {
                        // The opponent dropped. The battle goes to ERROR, where it pauses, and a
                        // box with PvpOfflineExistConfirm as its callback is shown.
                        SetStatus(BattleStatus.BATTLE_STATUS_ERROR);
                        WSMessageBox.DoModal(PvpOfflineExistConfirm, 0, Language.Get("提示"), Language.Get("对方已经掉线"), Language.Get("确定"), null, true);
                        WriteBattleLogLine("PVP战斗掉线" + cmd);
                    }
                    break;
                case CMD.AUTO_FIGHT_BEGIN:
                    {
                        ixteTro.AutoFightBeginResponse resp = Serializer.Deserialize<ixteTro.AutoFightBeginResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        if (resp.messageResponse.state == (int)State.STATE_SUCCESS)
                        {
                            // Only a confirmed start changes _autoFight and the HUD toggle. The
                            // log line is written for a success or a failure alike.
                            _autoFight = true;
                            _uiBattleManage.SetAutoFightState(_autoFight);
                        }
                        else
                        {
                            WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        }
                        WriteBattleLogLine("进入自动战斗" + cmd);
                    }
                    break;
                case CMD.AUTO_FIGHT_END:
                    {
                        ixteTro.AutoFightEndResponse resp = Serializer.Deserialize<ixteTro.AutoFightEndResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        if (resp.messageResponse.state == (int)State.STATE_SUCCESS)
                        {
                            // Only a confirmed stop changes _autoFight and the HUD toggle. The log
                            // line is written for a success or a failure alike.
                            _autoFight = false;
                            _uiBattleManage.SetAutoFightState(_autoFight);
                        }
                        else
                        {
                            WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        }
                        WriteBattleLogLine("退出自动战斗" + cmd);
                    }
                    break;
                case CMD.ARENA_BATTLE_RESULT:
                    {
                        ixteTro.ArenaFightResponse resp = Serializer.Deserialize<ixteTro.ArenaFightResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        // Stored for ShowArenaBestRank. The new rank is also reported to the
                        // activity missions.
                        _arenaFightResp = resp;
                        Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Arena_Rank, resp.currentRank);
                        WriteBattleLogLine("竞技场战斗的结果推送" + cmd);
                    }
                    break;
                case CMD.PVP_CANCEL:
                    {
                        ixteTro.FightPvpCancelResponse resp = Serializer.Deserialize<ixteTro.FightPvpCancelResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        if (resp.messageResponse.state == (int)State.STATE_SUCCESS)
                        {
                            // Closing the box calls PvpCancelConfirm, which leaves through
                            // OnContinueCallback.
                            WSMessageBox.DoModal(PvpCancelConfirm, 0, Language.Get("提示"), Language.Get("成功取消了本次匹配"), Language.Get("关闭"), null, false);
                        }
                        else
                        {
                            WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        }
                    }
                    break;
                case CMD.PVP_FIGHT_ALL_LOAD_FINISH:
                    {
                        Debuger.Log("PVP_All_Load_Finish");
                        //获取到服务器通知双方加载完成后，就设置开始时间
                        _battleBeginTime = Time.realtimeSinceStartup;
                        SetStatus(BattleStatus.BATTLE_STATUS_RUN);
                        WriteBattleLogLine("PVP战斗双方都已加载完成的推送" + cmd);
                        GameDontDestroy.Instance.EndSkyLadderHeartBeat();
                    }
                    break;
                case CMD.PVP_FIGHT_LOAD_FINISH:
                    {
                        ixteTro.PVPLoadFinishResponse resp = Serializer.Deserialize<ixteTro.PVPLoadFinishResponse>(Game.BytesToStream(data));
                        Game.DebugPort((CMD)cmd, resp, 1);
                        if (resp.messageResponse.state == (int)State.STATE_SUCCESS)
                        {
                            WriteBattleLogLine("pvp战斗加载完成" + cmd);
                            Debuger.Log("Load finish response");
                        }
                        else
                        {
                            // A failed load-finish shows the server message, and closing it leaves
                            // the battle through PvpCancelConfirm.
                            WSMessageBox.DoModal(PvpCancelConfirm, 0, Language.Get("提示"), resp.messageResponse.msg, Language.Get("确定"), null, false);
                        }
                    }
                    break;
                case CMD.PVP_OTHER_COMBO_SKILL:
                    {
                        ixteTro.PVPReleaseComboBuffReturnResponse resp = Serializer.Deserialize<ixteTro.PVPReleaseComboBuffReturnResponse>(Game.BytesToStream(data));
                        // The other player's combo is always looked up in the enemy list and
                        // registered under the enemy role id. The last argument to ShowComboSkill
                        // is false.
                        WSComboSkillInfo skillInfo = _battleInfo.FindEnemyComboSkill(resp.comboSkillId);
                        BattleManageBase.UnitSkillBuffInfo comboInfo = AddComboSkillBuffInfo(_battleInfo._enemyRoleId, skillInfo._id, resp.releaseBuffInfos, resp.targetOfficerIds);
                        HandleKillinfos(resp.killInfos, resp.isOver, false);
                        if (resp.isOver)
                        {
                            HandleEndSlow(false, resp.killInfos, comboInfo);
                        }
                        ShowComboSkill(skillInfo, false);
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception error)
        {
            // The exception text, its message and its source are written to the battle log as
            // three separate lines.
            WriteBattleLogLine("BattleManage Exception:" + error);
            WriteBattleLogLine(error.Message);
            WriteBattleLogLine(error.Source);
        }
    }

    /// <summary>
    /// The box's user data and button index are ignored. Any close leaves the battle.
    /// </summary>
    private void PvpCancelConfirm(int userData, int btnIndex)
    {
        OnContinueCallback();
    }

    /// <summary>
    /// For each kill whose target is found, the base GeneralDie is called; a missing killer does
    /// not stop it. dieImmediate is true for buff and special-effect pushes and false for skill and
    /// combo responses. When isOver is set, state reporting stops for the rest of the battle.
    /// </summary>
    private void HandleKillinfos(List<ixteTro.killInfo> killInfoList, bool isOver, bool dieImmediate)
    {
        foreach (ixteTro.killInfo kill in killInfoList)
        {
            GeneralManage my = FindGeneralManage(kill.officerId);
            GeneralManage target = FindGeneralManage(kill.targetOfficerId);

            if (target == null)
            {
                continue;
            }

            //这个武将死亡后的处理
            GeneralDie(kill.officerId, kill.targetOfficerId, dieImmediate);

            if (Global.LOG)
            {
                string teamLog = "敌方:";
                if (target._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || target._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
                {
                    teamLog = "我方:";
                }
                WriteBattleLogLine(teamLog + target.name + "死亡");
            }
        }

        if (isOver)
        {
            _canSendInfoChange = false;
        }
    }

    /// <summary>
    /// Applies one started buff. Force buffs add to LostHp and record the damage against the
    /// attacker, releasing it at once with 0 when the attacker's current target is someone else. HP
    /// buffs are applied only when their prototype has a duration above zero; for example, HP 300
    /// with +50 becomes 350. After that come the talent effect, speed and the target's morale. The
    /// attacker's morale is synced last.
    /// </summary>
    private void HandleBuff(ixteTro.FightBuffInfo buff)
    {
        GeneralManage target = FindGeneralManage(buff.targetOfficerId);
        if (target != null)
        {
            // 处理单个buff中的数值buff通用效果
            if (buff.buffType == ixteTro.BuffType.force)
            {
                target.LostHp += buff.buffValue;
                target.AddAttackDropHp(buff.officerId, (int)buff.buffValue, buff.specialTalentId);
                GeneralManage my = FindGeneralManage(buff.officerId);
                if (my != null && my.TargetGeneral != target)
                {
                    target.ReleaseAttackDropHp(buff.officerId, 0);

                }
            }
            else if (buff.buffType == ixteTro.BuffType.hp)
            {
                WSBuffInfo prototype = Game.getGame()._wsBuffInfoContainer.GetPrototype(buff.buffId);
                if (prototype != null && prototype._time > 0)
                {
                    //目前只处理持续时间大于0的hp类buff
                    int dt = (int)buff.buffValue;
                    target.LostHp += buff.buffValue;
                    target.PlayNumberEffect(buff.buffType, dt, string.Empty);
                    target.SetHp(target.CurHP + dt);
                }
            }

            if (buff.specialTalentId > 0)
            {
                GeneralManage talentTarget = FindGeneralManage(buff.talentTargetId);
                if (talentTarget != null)
                {
                    // The special talent effect plays on the talent target, which can be a
                    // different general from the buff target.
                    talentTarget.PlaySpecialEffect(buff.specialTalentId);
                }
            }

            //武将属性
            target.CurSpeed = buff.currentSpeed;

            //同步士气
            target._isMoraleSync = true;
            // The morale-sync flag is set first. Local and server morale then both take the server
            // value, and the HUD bar follows.
            target.SetMorale(buff.currentTargetMorale);
            target.SetMoraleServer(buff.currentTargetMorale);
            _uiBattleManage.UpdateGeneralMorale(target.BattleUnitId.ToString(), target._moraleValue);
        }

        // The attacker's morale comes from currentMorale, not currentTargetMorale. This runs even
        // when the target is not found.
        target = FindGeneralManage(buff.officerId);
        if (target != null)
        {
            //同步士气
            target._isMoraleSync = true;
            target.SetMorale(buff.currentMorale);
            target.SetMoraleServer(buff.currentMorale);
            _uiBattleManage.UpdateGeneralMorale(target.BattleUnitId.ToString(), target._moraleValue);
        }
    }

    /// <summary>
    /// Applies the other player's reported states to their units. Attack sets the target, snaps the
    /// x/z position while keeping the local height, and forces ATTACK. Move sets the target only
    /// for ids above zero and forces NAVIGATION without snapping the position. Wait sets or clears
    /// the target, snaps the position and forces IDLE.
    /// </summary>
    private void HandleEnemyChange(ixteTro.PVPFightInfoReturnResponse resp)
    {
        GeneralManage general;
        foreach (ixteTro.FightInfo info in resp.fightInfos)
        {
            general = FindGeneralManage(info.officerId);
            if (general == null)
            {
                continue;
            }
            switch (info.unitStatus)
            {
                case ixteTro.UnitStatus.attack:
                    {
                        GeneralStatus status = GeneralStatus.GENERAL_STATUS_ATTACK;
                        general.TargetGeneral = FindGeneralManage(info.targetOfficerId);
                        general.MyTransform.position = new Vector3(info.position.x, general.MyTransform.position.y, info.position.y);
                        general.ForceStatus(status);
                    }
                    break;
                case ixteTro.UnitStatus.move:
                    {
                        GeneralStatus status = GeneralStatus.GENERAL_STATUS_NAVIGATION;
                        if (info.targetOfficerId > 0)
                        {
                            general.TargetGeneral = FindGeneralManage(info.targetOfficerId);
                        }
                        Vector3 forward = this.VectorFormat(general.MyTransform.forward);

                        long timePass = Math.Abs(Game.getGame().getTimeTag() - resp.timestamp);
                        // The elapsed time and distance are used only for the debug log. For
                        // example, 200 ms at speed 5 gives 200 × 5 / 1000 = 1.
                        float distance = timePass * general.CurSpeed / 1000;
                        Debuger.Log("move::" + timePass + "    " + distance + "     " + forward + "      " + Game.getGame().getTimeTag());

                        general.ForceStatus(status);

                    }
                    break;
                case ixteTro.UnitStatus.wait:
                    {
                        GeneralStatus status = GeneralStatus.GENERAL_STATUS_IDLE;
                        if (info.targetOfficerId > 0)
                        {
                            general.TargetGeneral = FindGeneralManage(info.targetOfficerId);
                        }
                        else
                        {
                            general.TargetGeneral = null;
                        }
                        general.MyTransform.position = new Vector3(info.position.x, general.MyTransform.position.y, info.position.y);
                        general.ForceStatus(status);
                    }
                    break;
                default:
                    break;
            }

            GeneralManage target = FindGeneralManage(info.targetOfficerId);
            if (target != null)
            {
                // The log line is written only when the reported target exists.
                WriteBattleLogLine("PVP中接收对方状态改变:" + general.name + "   状态:" + info.unitStatus + "   目标:" + target.name);
            }
        }
    }

    protected override void PlayEndSlowFinish()
    {
        // The base runs first. The end animation then starts with no delay.
        base.PlayEndSlowFinish();
        StartCoroutine(this.PlayBattleEndAni(0));
    }


    private IEnumerator FinishBattleAuto()
    {
        // Ten seconds after the fight end, the result panel is forced unless the end talk is open.
        // Setting a status that is already current changes nothing.
        yield return new WaitForSeconds(10);

        if (_status != BattleStatus.BATTLE_STATUS_END_TALK)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
        }
    }

}
