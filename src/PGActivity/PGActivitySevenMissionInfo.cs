/// <summary>
/// Tracks one seven-day mission: its config, stored progress and claim flag. IsAchievementDone
/// decides completion by condition type. For the common and hero stage, equipment, star, power and
/// level types, it reads live player state while the event runs and falls back to the stored
/// _myProgress once PGActivitySevenInfo.IsOver reports the end. The arena rank type and the counter
/// types always compare _myProgress with the config threshold. UpdateCondition feeds _myProgress
/// from progress events in one of four ways: overwriting it with the event value, counting one per
/// event, adding the value, or recomputing it from the player's famous info.
/// </summary>
public class PGActivitySevenMissionInfo
{
    public int _id;

    public WSActivitySevenAchieveInfo _baseInfo;

    public int _myProgress;

    public bool _isGet;

    /// <summary>
    /// Whether the event has ended is read from the player's seven-day info, which must be set; it
    /// is not read from whichever day list holds this mission.
    /// </summary>
    public bool IsAchievementDone()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        bool isEnd = playerInfo._activityInfo._sevenInfo.IsOver();
        bool isDone = false;
        switch (_baseInfo._conditionInfo._type)
        {
            // Live check: the common stage with the configured id exists and has at least one
            // star.
            case WSConditionType.Stage_Common:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    PGStageInfo stageInfo = playerInfo.GetCommonStage(_baseInfo._condition);
                    if (stageInfo != null)
                    {
                        if (stageInfo._star > 0)
                        {
                            isDone = true;
                        }
                    }
                }
                break;
            case WSConditionType.Equip_Wear:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    // Requires five battle generals, no empty position and no empty equip slot.
                    // Every equipped item, meaning any with a position other than 0, must then
                    // reach the quality the condition maps to. If the first test fails, the
                    // mission stays not done.
                    if (playerInfo.CurBattleGeneralList().Count == 5 && !playerInfo.ContainsEmptyPosition() && !playerInfo.ContainsEmptyEquipPos())
                    {
                        isDone = true;
                        // The numeric threshold is cast directly to QualityType, so comparisons
                        // follow that enum's ordering.
                        QualityType type = (QualityType)_baseInfo._condition;
                        foreach (CEquipInfo equip in playerInfo.GetPlayerEquipList())
                        {
                            if (equip._equipPosition != 0 && equip._baseEquipInfo._equipQuality < type)
                            {
                                isDone = false;
                                break;
                            }
                        }
                    }
                }

                break;
            case WSConditionType.Equip_Upgrade:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    // Same shape as Equip_Wear, but it compares each equipped item's level and
                    // does not test for empty positions.
                    if (playerInfo.CurBattleGeneralList().Count == 5 && !playerInfo.ContainsEmptyEquipPos())
                    {
                        isDone = true;
                        foreach (CEquipInfo equip in playerInfo.GetPlayerEquipList())
                        {
                            if (equip._equipPosition != 0 && equip._level < _baseInfo._condition)
                            {
                                isDone = false;
                                break;
                            }
                        }
                    }
                }
                break;
            case WSConditionType.Equip_Refine:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    if (playerInfo.CurBattleGeneralList().Count == 5 && !playerInfo.ContainsEmptyEquipPos())
                    {
                        isDone = true;
                        foreach (CEquipInfo equip in playerInfo.GetPlayerEquipList())
                        {
                            // Refining compares each equipped item's RefineLevel with the
                            // threshold.
                            if (equip._equipPosition != 0 && equip.RefineLevel < _baseInfo._condition)
                            {
                                isDone = false;
                                break;
                            }
                        }
                    }

                }
                break;
            case WSConditionType.Arena_Rank:
                // Rank counts down, so a lower number is better, and 0 or less means no rank yet.
                // Mapping that to int.MaxValue makes it fail every threshold: progress 0 with
                // condition 100 is not done, while progress 50 is.
                int rank = this._myProgress;
                if (rank <= 0)
                {
                    rank = int.MaxValue;
                }

                if (rank <= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            // The counter types ignore isEnd; stored progress is their only source.
            case WSConditionType.Store_Refresh:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Sky_Ladder_Count:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Sky_Ladder_Level:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Stage_Hero:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    // While the event runs, the hero instance checks for a win on the configured
                    // stage.
                    if (playerInfo._heroInstance.CheckHeroStageWin(_baseInfo._condition))
                    {
                        isDone = true;
                    }
                }

                break;
            case WSConditionType.Stage_Explore:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Society_Contribute:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Society_Harm:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Society_Boss:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Tech_Qi:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Tech_Gong:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Tech_Qiang:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Famous_Count:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Fief_Sow:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Fief_Search:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Stage_Common_Star:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    // While the event runs, the total star count over all common stages must reach
                    // the threshold.
                    int star = playerInfo.GetAllCommonStar();
                    if (star >= this._baseInfo._condition)
                    {
                        isDone = true;
                    }
                }

                break;
            case WSConditionType.Stage_Elite_Star:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    int star = playerInfo.GetAllEliteStar();
                    if (star >= this._baseInfo._condition)
                    {
                        isDone = true;
                    }
                }

                break;
            case WSConditionType.Role_Power:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    // While the event runs, the current battle power is compared with the
                    // threshold.
                    int power = playerInfo.CurBattlePower();
                    if (power >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }

                break;
            case WSConditionType.Role_Level:
                if (isEnd)
                {
                    if (this._myProgress >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }
                else
                {
                    if (playerInfo._level >= _baseInfo._condition)
                    {
                        isDone = true;
                    }
                }

                break;
            case WSConditionType.Famous_Level:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
            case WSConditionType.Fief_Rob:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }

                break;

            // Unlisted types compare stored progress with the threshold, like the counter types
            // above.
            default:
                if (this._myProgress >= _baseInfo._condition)
                {
                    isDone = true;
                }
                break;
        }

        return isDone;
    }

    /// <summary>
    /// Applies one event value according to the mission's condition type. Types without a case,
    /// such as the stage and equipment ones, leave _myProgress unchanged. Calls arrive through the
    /// manager, event and day UpdateMission chain, which stops after day 7.
    /// </summary>
    public void UpdateCondition(int value)
    {
        switch (_baseInfo._conditionInfo._type)
        {
            case WSConditionType.Arena_Rank:
                // Rank-like and level-like types overwrite progress with the latest value.
                _myProgress = value;
                break;
            case WSConditionType.Store_Refresh:
                 // Count types add one per event and ignore value.
                 _myProgress++;
                break;
            case WSConditionType.Sky_Ladder_Count:
                _myProgress++;
                break;
            case WSConditionType.Sky_Ladder_Level:
                _myProgress = value;
                break;
            case WSConditionType.Stage_Explore:
                _myProgress = value;
                break;
            case WSConditionType.Society_Contribute:
                // Accumulating types add value: 100 plus an event of 250 gives 350.
                _myProgress += value;
                break;
            case WSConditionType.Society_Harm:
                _myProgress += value;
                break;
            case WSConditionType.Society_Boss:
                _myProgress++;
                break;
            case WSConditionType.Tech_Qi:
                _myProgress = value;
                break;
            case WSConditionType.Tech_Gong:
                _myProgress = value;
                break;
            case WSConditionType.Tech_Qiang:
                _myProgress = value;
                break;
            case WSConditionType.Famous_Count:
                // Recomputed from famous info with the argument 1; value is ignored.
                _myProgress = Game.getGame()._playerInfo._famousInfo.GetFamousCount(1);

                break;
            case WSConditionType.Fief_Sow:
                _myProgress++;
                break;
            case WSConditionType.Fief_Search:
                _myProgress++;
                break;
            case WSConditionType.Famous_Level:
                // Same recomputation, but with the mission's own threshold as the argument.
                _myProgress = Game.getGame()._playerInfo._famousInfo.GetFamousCount(_baseInfo._condition);
                break;
            case WSConditionType.Fief_Rob:
                _myProgress++;
                break;
        }
    }
}
