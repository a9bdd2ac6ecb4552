/*
 * Tracks the player's tutorial guide progress: which guide ids are done, which guide is active and
 * at what step. InitGuide seeds the done list. RefreshGuide then walks the guide prototypes in
 * container order and makes the first one that passes checkGuide current, resetting the step to 1
 * and clearing _findNpc. Callers query the active guide with CheckCurGuide, move between steps
 * with SetStep, and close it with SendGuideFinish and FinishCurGuide; FinishCurGuide records the
 * id so checkGuide rejects that guide afterwards. NeedSkipGuide and the Need helpers read player
 * state through Game.getGame() to decide whether a guide or a stage hint applies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ixteTro;

public class PGGuideManage
{
    /// <summary>
    /// Ids of finished guides. checkGuide rejects any id listed here and also looks here for a
    /// guide's prerequisite guide.
    /// </summary>
    public List<int> _doneList = new List<int>();
    public WSGuideInfo _curGuide = null;
    /// <summary>
    /// The 1-based step within _curGuide. RefreshGuide resets it to 1 when it picks a guide, and
    /// only SetStep changes it otherwise.
    /// </summary>
    private int _curGuideStep = 1;
    public bool _findNpc = false;
    public bool _justFinishGuide = false;

    public void InitGuide(List<int> list)
    {
        PGGuideManage guideManage = this;
        // Copies the incoming list, so later Adds in FinishCurGuide leave the caller's list
        // unchanged.
        guideManage._doneList = new List<int>(list.ToArray());
    }

    public void RefreshGuide()
    {
        WSGuideInfoContainer container = Game.getGame()._wsGuideContainer;
        // Order matters: the first eligible prototype in container order wins. If none passes,
        // _curGuide keeps its previous value rather than being cleared.
        foreach (WSGuideInfo info in container._prototypeList)
        {
            if (checkGuide(info))
            {
                PGGuideManage guideManage = this;
                guideManage._curGuide = info;
                guideManage._curGuideStep = 1;
                guideManage._findNpc = false;
                return;
            }
        }
    }

    // 检查是否完成了首战
    public bool IsFirstBattleFinish()
    {
        // Only checks that at least one guide id was recorded; which id it is does not matter.
        if (_doneList.Count >0)
        {
            return true;
        }
        return false;
    }

    public bool CheckCurGuide(WSGuideType type)
    {
        if (_curGuide != null && _curGuide._type == type)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Step-aware variant. With the current guide of the given type at step 2, CheckCurGuide(type,
    /// 2) is true and CheckCurGuide(type, 3) is false.
    /// </summary>
    public bool CheckCurGuide(WSGuideType type, int step)
    {
        if (_curGuide != null && _curGuide._type == type 
            && _curGuideStep == step)
        {
            return true;
        }
        return false;
    }

    public void SetStep(int temp)
    {
        PGGuideManage guideManage = this;
        guideManage._curGuideStep = temp;
    }

    public void SendGuideFinish()
    {
        // Only passes the id to Game.SendGuideFinish; _doneList and _curGuide are untouched, so
        // FinishCurGuide is still needed locally.
        if (_curGuide != null)
        {
            Game.getGame().SendGuideFinish(_curGuide._id);
        }
    }

    public void FinishCurGuide()
    {
        if (_curGuide != null)
        {
            // Recording the id here is what keeps RefreshGuide from choosing this guide again.
            _doneList.Add(_curGuide._id); 
        }
        // Cleared even when no guide was current, so repeated calls end in the same state.
        _curGuide = null;
    }

    /// <summary>
    /// A guide is eligible when it is not done, the player level is at least _needLevel, its
    /// prerequisite guide (0 means none) is done, and its required stage (0 means none) passes
    /// CheckCommonStage; a type-specific condition must then also hold. For example, _needLevel 5
    /// with player level 4 fails at once, whatever the type.
    /// </summary>
    bool checkGuide(WSGuideInfo info)
    {
        bool flag = false;
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        if (!_doneList.Contains(info._id) && playerInfo._level >= info._needLevel)
        {
            if (info._needGuide == 0 || _doneList.Contains(info._needGuide))
            {
                if (info._needStage == 0 || playerInfo.CheckCommonStage(info._needStage))
                {
                    // The listed types add a condition on player state; any other type is eligible
                    // once the gates above pass.
                    switch (info._type)
                    {
                        case WSGuideType.ARMY_EQUIP:
                            if (playerInfo.CheckBetterEquip() != null)
                            {
                                flag = true;
                            }
                            break;
                        case WSGuideType.EQUIP_UPGRADE:
                            // Needs both an upgradable equip and at least one exp book.
                            if (playerInfo.CheckEquipUpgrade() != null && playerInfo.GetExpBookList().Count > 0)
                            {
                                flag = true;
                            }
                            break;
                        case WSGuideType.EQUIP_COMPOSE:
                            if (playerInfo.CheckRecommendEquipCompose() != null)
                            {
                                flag = true;
                            }
                            break;
                        case WSGuideType.GENERAL_4:
                            if (playerInfo.HasNewBattleGeneral())
                            {
                                flag = true;
                            }
                            break;
                        case WSGuideType.TECH:
                            if (playerInfo._hammer > 0)
                            {
                                flag = true;
                            }
                            break;
                        case WSGuideType.FAMOUS:
                            // Any one soulChip item is enough. The inner break only leaves the
                            // foreach, and the outer break then leaves the switch.
                            foreach (CItem item in playerInfo.GetPlayerItemList())
                            {
                                if (item._itemType == ItemType.soulChip)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            break;
                        case WSGuideType.MISSION_AWARD:
                            if (playerInfo.HasAwardDayMission())
                            {
                                flag = true;
                            }
                            break;
                        default:
                            flag = true;
                            break;
                    }
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Returns true when player state or a stored PGPlayerData flag already meets the current
    /// guide's type-specific skip condition. With no current guide it returns true, and types not
    /// listed here return false.
    /// </summary>
    public bool NeedSkipGuide()
    {
        if (_curGuide == null)
        {
            return true;
        }

        bool flag = false;
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        switch (_curGuide._type)
        {
            case WSGuideType.CARD_UPGRADE:
                // Any general with Lv above 1 is enough.
                foreach (GeneralInfo info in playerInfo._generalList)
                {
                    if (info.Lv > 1)
                    {
                        flag = true;
                        break;
                    }
                }
                break;
            case WSGuideType.ARENA:
                if (playerInfo._arenaInfo._myRank > 0)
                {
                    flag = true;
                }
                break;
            case WSGuideType.MONEY_TREE:
                flag = PGPlayerData.GetBool(PGPlayerData.KEY_MONEY_TREE);
                break;
            case WSGuideType.STAGE_ACTIVITY:
                flag = PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_PROVING);
                break;
            case WSGuideType.STAGE_EQUIP:
                flag = PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_EQUIP);
                break;
            case WSGuideType.Tactics:
                flag = PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_Tactics);
                break;
            case WSGuideType.FAMOUS:
                flag = PGPlayerData.GetBool(PGPlayerData.KEY_FAMOUS);
                break;
            case WSGuideType.STAGE_SPECIAL:
                flag = PGPlayerData.GetBool(PGPlayerData.KEY_EXPLORE);
                break;
            case WSGuideType.GENERAL_4:
                // Skips if any of slots 1 to 3 is empty, or otherwise if slot 4 or 5 already holds
                // a general. With slots 1 to 3 filled and slots 4 and 5 empty, the result is false
                // and the guide runs.
                for (GeneralPosition pos = GeneralPosition.POSITION_1; pos <= GeneralPosition.POSITION_3; pos++)
                {
                    GeneralInfo info = playerInfo.GetGeneralWithPos(pos);
                    if (info == null)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    for (GeneralPosition pos = GeneralPosition.POSITION_4; pos <= GeneralPosition.POSITION_5; pos++)
                    {
                        GeneralInfo info = playerInfo.GetGeneralWithPos(pos);
                        if (info != null)
                        {
                            flag = true;
                        }
                    }
                }
                break;
            case WSGuideType.EQUIP_UPGRADE:
                foreach (CEquipInfo info in playerInfo.GetPlayerEquipList())
                {
                    if (info._level > 1)
                    {
                        flag = true;
                        break;
                    }
                }
                break;
            case WSGuideType.MISSION_AWARD:
                // The mirror of the eligibility check: skips when HasAwardDayMission is false.
                if (!playerInfo.HasAwardDayMission())
                {
                    flag = true;
                }
                break;
            case WSGuideType.EQUIP_COMPOSE:
                if(PGPlayerData.GetBool(PGPlayerData.KEY_EQUIP_COMPOSE) == true)
                {
                    flag = true;
                }
                break;
            case WSGuideType.MISSION_BATTLE:
                // The battle and stage guides skip by common stage win count: MISSION_BATTLE at 1
                // or more wins, STAGE_2 at 2, STAGE_3 at 3 and STAGE_4 at 4.
                int winCount6 = Game.getGame()._playerInfo.GetWinCommonStageCount();
                if (winCount6 >= 1)
                {
                    flag = true;
                }
                break;
            case WSGuideType.STAGE_2:
                int winCount1 = Game.getGame()._playerInfo.GetWinCommonStageCount();
                if (winCount1 >= 2)
                {
                    flag = true;
                }
                break;
            case WSGuideType.STAGE_3:
                int winCount2 = Game.getGame()._playerInfo.GetWinCommonStageCount();
                if (winCount2 >= 3)
                {
                    flag = true;
                }
                break;
            case WSGuideType.STAGE_4:
                int winCount3 = Game.getGame()._playerInfo.GetWinCommonStageCount();
                if (winCount3 >= 4)
                {
                    flag = true;
                }
                break;
        }
        return flag;
    }

    /// <summary>
    /// True only while exactly one common instance exists, it has a claimable award and none of its
    /// three box flags is set.
    /// </summary>
    public bool NeedStageBoxGuide()
    {
        List<PGInstanceInfo> list = Game.getGame()._playerInfo._commonInstanceList;
        if (list.Count == 1)
        {
            PGInstanceInfo info = list[0];
            if (info.isAwardAvalible() && !info._commonAward && !info._advanceAward && !info._prefectAward)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only for a common stage battle on the first stage of the sole common instance, while
    /// that stage still has 0 stars.
    /// </summary>
    public bool NeedComboGuide(BattleInfo battleInfo)
    {
        if (battleInfo == null || battleInfo._stageType != StageType.commonStage)
        {
            return false;
        }

        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // Any count other than exactly one common instance rules the guide out.
        if (playerInfo._commonInstanceList.Count > 1
            || playerInfo._commonInstanceList.Count == 0)
        {
            return false;
        }

        PGInstanceInfo instanceInfo = playerInfo._commonInstanceList[0];
        if (instanceInfo._stageList.Count == 0)
        {
            return false;
        }

        PGStageInfo stageInfo = instanceInfo._stageList[0];
        if (stageInfo._star == 0
            && stageInfo._id == battleInfo._stageId)
        {
            return true;
        }
        return false;
    }

    public bool NeedStageGuide(int stageId)
    {
        return false;
    }
}
