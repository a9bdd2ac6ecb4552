/*
 * Central store for the player's activity state on the client: first-charge boxes, grow and
 * welfare funds, gift shops, the seven-day event and the per-type activity lists. The lookup
 * helpers scan a list linearly and return the first entry with the given id, or null.
 * GetConditionStr turns an award threshold into localized text, using the matching normal
 * activity's recorded amount to show either the full target or what remains. HasAwardActivity
 * combines the HasAward checks of several holders into one answer. UpdateMission forwards progress
 * events to the seven-day event only while that event is still running.
 */
using ixteTro;
using System;
using System.Collections.Generic;

public class PGActivityManage
{
    public int _myChargeMoney;

    /// <summary>
    /// First-charge reward boxes. isFirstChargeFinish needs both of them set and claimed, and
    /// UpdateFirstChargeGet tells them apart by generalId.
    /// </summary>
    public ActivityFirstChargeInfo _firstChargeSmallBox;

    public ActivityFirstChargeInfo _firstChargeBigBox;

    /// <summary>
    /// _fundInfo and _welfareInfo share the PGActivityFundInfo type; the type in each one's
    /// _baseInfo selects the grow or the welfare rules.
    /// </summary>
    public PGActivityFundInfo _fundInfo;

    public PGActivityFundInfo _welfareInfo;

    public PGActivityShareWxInfo _shareWxInfo;

    public PGActivityWelcomeOldInfo _oldInfo;

    public PGActivityVipGiftInfo _vipGiftInfo;

    public PGActivityGiftInfo _giftInfo;

    /// <summary>
    /// Seven-day event state. While it is null, UpdateMission does nothing.
    /// </summary>
    public PGActivitySevenInfo _sevenInfo;

    /// <summary>
    /// Ordered by SortAllList on each entry's configured _order.
    /// </summary>
    public List<PGActivityInfo> _activityList = new List<PGActivityInfo>();

    public List<PGActivityNormalInfo> _normalList = new List<PGActivityNormalInfo>();

    public List<PGActivityRankInfo> _rankList = new List<PGActivityRankInfo>();

    public List<PGActivityDescribeInfo> _describeList = new List<PGActivityDescribeInfo>();

    public List<PGActivityServerControlInfo> _serverControlList = new List<PGActivityServerControlInfo>();

    public List<PGActivityExchangeInfo> _exchangeList = new List<PGActivityExchangeInfo>();

    /// <summary>
    /// Created together with the manager, and CleanAll leaves it in place.
    /// </summary>
    public PGActivitySocietyBuffInfo _societyBuffInfo = new PGActivitySocietyBuffInfo();

    /// <summary>
    /// True only when both boxes exist and both are claimed; a missing box reads as not finished.
    /// </summary>
    public bool isFirstChargeFinish()
    {
        if (_firstChargeBigBox != null && _firstChargeSmallBox != null && _firstChargeSmallBox.alreadyGet && _firstChargeBigBox.alreadyGet)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Marks whichever box has this generalId as claimed, checking the small box first; an unknown
    /// id changes nothing. The small box is always dereferenced, and the big box whenever the small
    /// one does not match, so both should be set before this is called.
    /// </summary>
    public void UpdateFirstChargeGet(int generalId)
    {
        if (_firstChargeSmallBox.generalId == generalId)
        {
            _firstChargeSmallBox.alreadyGet = true;
        }
        else if(_firstChargeBigBox.generalId == generalId)
        {
            _firstChargeBigBox.alreadyGet = true;
        }
    }

    /// <summary>
    /// Linear scan: with duplicate ids the first entry wins, and a missing id gives null. The Find
    /// methods below work the same way on their own lists.
    /// </summary>
    public PGActivityExchangeInfo FindExchangeInfo(int id)
    {
        foreach (PGActivityExchangeInfo cell in _exchangeList)
        {
            if (cell._id == id)
            {
                return cell;
            }
        }

        return null;
    }

    public PGActivityNormalInfo FindActivityNormal(int id)
    {
        foreach (PGActivityNormalInfo cell in _normalList)
        {
            if (cell._id == id)
            {
                return cell;
            }
        }

        return null;
    }

    public PGActivityServerControlInfo FindActivityServerControl(int id)
    {
        foreach (PGActivityServerControlInfo cell in _serverControlList)
        {
            if (cell._id == id)
            {
                return cell;
            }
        }

        return null;
    }

    public PGActivityRankInfo FindActivityRank(int id)
    {
        foreach (PGActivityRankInfo cell in _rankList)
        {
            if (cell._id == id)
            {
                return cell;
            }
        }

        return null;
    }

    public PGActivityDescribeInfo FindActivityDescribe(int id)
    {
        foreach (PGActivityDescribeInfo cell in _describeList)
        {
            if (cell._id == id)
            {
                return cell;
            }
        }

        return null;
    }

    public PGActivityInfo FindActivity(int id)
    {
        foreach (PGActivityInfo cell in _activityList)
        {
            if (cell._id == id)
            {
                return cell;
            }
        }

        return null;
    }

    /// <summary>
    /// Clears the per-type lists and sets the fund, welfare and share holders to null.
    /// First-charge, gift, VIP gift, seven-day, welcome-back and society buff data are kept.
    /// </summary>
    public void CleanAll()
    {
        _normalList.Clear();
        _rankList.Clear();
        _activityList.Clear();
        _fundInfo = null;
        _welfareInfo = null;
        _shareWxInfo = null;
        _describeList.Clear();
        _serverControlList.Clear();
        _exchangeList.Clear();
    }

    /// <summary>
    /// Sorts _activityList by ascending _baseInfo._order. List.Sort is not stable, so entries with
    /// equal order may change places.
    /// </summary>
    public void SortAllList()
    {
        _activityList.Sort(SortActivity);
    }

    private int SortActivity(PGActivityInfo a, PGActivityInfo b)
    {
        return a._baseInfo._order.CompareTo(b._baseInfo._order);
    }

    /// <summary>
    /// Builds the requirement text for one award tier. id selects the normal activity whose
    /// MyCondition is subtracted from the target to show what remains. condition2 is read only by
    /// the two rank types, to form a range. Types without a case, and null-checked cases whose
    /// lookup fails, return an empty string.
    /// </summary>
    public string GetConditionStr(WSActivityType type, int id, int condition, int condition2)
    {
        string conditionStr = string.Empty;

        switch (type)
        {
            case WSActivityType.Normal_Charge:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                // When no normal activity has this id, the text stays empty.
                if (info != null)
                {
                    // Shows the full target when nothing is recorded yet or the tier is already
                    // reachable, and otherwise the shortfall. For example, a target of 1000 with
                    // MyCondition 300 shows 700.
                    if (info.MyCondition == 0 || info.IsGetAble(condition))
                    {
                        conditionStr = Language.Get("累计充值{0}钻石可领取", condition);
                    }
                    else
                    {
                        conditionStr = Language.Get("再充值{0}钻石可领取", condition - info.MyCondition);
                    }
                }
            }
                break;
            case WSActivityType.Normal_Level:
                conditionStr = Language.Get("君主等级达到{0}级可领取", condition);
                break;
            case WSActivityType.Normal_Seven:
                conditionStr = Language.Get("第{0}天可领取", condition);
                break;
            case WSActivityType.Normal_Consume:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info != null)
                {
                    if (info.MyCondition == 0 || info.IsGetAble(condition))
                    {
                        conditionStr = Language.Get("累计消耗{0}钻石可领取", condition);
                    }
                    else
                    {
                        conditionStr = Language.Get("再消耗{0}钻石可领取", condition - info.MyCondition);
                    }
                }
            }
                break;
            case WSActivityType.Rank_Arena:
                // Equal bounds show a single rank. Otherwise the two bounds are joined into one
                // range string, so 4 and 10 give "4-10", which Language.Get receives as a string
                // argument.
                if (condition == condition2)
                {
                    conditionStr = Language.Get("竞技场排名{0}可领取", condition);
                }
                else
                {
                    conditionStr = Language.Get("竞技场排名{0}可领取", condition + "-" + condition2);
                }
                break;
            case WSActivityType.Rank_Skyladder:
                if (condition == condition2)
                {
                    conditionStr = Language.Get("天梯排名{0}可领取", condition);
                }
                else
                {
                    conditionStr = Language.Get("天梯排名{0}可领取", condition + "-" + condition2);
                }
                break;
            case WSActivityType.Fund_Grow:
                conditionStr = Language.Get("君主等级达到{0}级可领取", condition);
                break;
            case WSActivityType.Fund_Welfare:
                conditionStr = Language.Get("购买人数达到{0}可领取", condition);
                break;
            // The count types test only reachability, not MyCondition == 0. A count of zero
            // therefore shows the remaining amount, which equals the full target, e.g. 5 - 0 = 5.
            case WSActivityType.Normal_Count_Common_Stage:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr =Language.Get("战胜{0}次普通关卡就可领取", condition.ToString());
                   }
                else
                {
                    conditionStr = Language.Get("再战胜{0}次普通关卡就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            case WSActivityType.Normal_Count_Elite_Stage:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr = Language.Get("战胜{0}次精英关卡就可领取", condition.ToString());
                }
                else
                {
                    conditionStr = Language.Get("再战胜{0}次精英关卡就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            case WSActivityType.Normal_Count_Arena:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr = Language.Get("挑战{0}次竞技场就可领取", condition.ToString());
                }
                else
                {
                    conditionStr = Language.Get("再挑战{0}次竞技场就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            case WSActivityType.Normal_Count_SkyLadder:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr = Language.Get("成功匹配{0}次天梯就可领取", condition.ToString());
                }
                else
                {
                    conditionStr = Language.Get("再成功匹配{0}次天梯就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            case WSActivityType.Normal_Count_SkyLadder_Win:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr = Language.Get("赢取{0}次天梯比赛就可领取", condition.ToString());
                }
                else
                {
                    conditionStr = Language.Get("再赢取{0}次天梯比赛就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            case WSActivityType.Normal_Count_Store_Refresh:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr = Language.Get("刷新{0}次商店就可领取", condition.ToString());
                }
                else
                {
                    conditionStr = Language.Get("再刷新{0}次商店就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            // The single-payment types need no lookup and always show the target amount.
            case WSActivityType.Server_Charge_Once:
                conditionStr = Language.Get("单笔充值达到{0}钻石就可领取", condition.ToString());
                break;
            case WSActivityType.Society_Charge:
                conditionStr = Language.Get("单笔充值等于{0}钻石就可领取", condition.ToString());
                break;
            case WSActivityType.Normal_Count_Jade_Compose:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr =Language.Get("成功合玺{0}次就可领取", condition.ToString());
                }
                else
                {
                    conditionStr = Language.Get("再成功合玺{0}次就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            case WSActivityType.Normal_Count_Jade_Rob:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info.IsGetAble(condition))
                {
                    conditionStr = Language.Get("抢夺合玺{0}次就可领取", condition.ToString());
                }
                else
                {
                    conditionStr = Language.Get("再抢夺合玺{0}次就可领取", (condition - info.MyCondition).ToString());
                }
            }
                break;
            // Same rule as the charge and consume cases, counting consecutive days instead of
            // diamonds.
            case WSActivityType.Normal_Charge_Continue:
            {
                PGActivityNormalInfo info = FindActivityNormal(id);
                if (info != null)
                {
                    if (info.MyCondition == 0 || info.IsGetAble(condition))
                    {
                        conditionStr = Language.Get("连续充值{0}天可领取", condition);
                    }
                    else
                    {
                        conditionStr = Language.Get("再连续充值{0}天可领取", condition - info.MyCondition);
                    }
                }
            }
                break;
            default:
                break;
        }


        return conditionStr;
    }

    /// <summary>
    /// Returns true at the first pending award. It checks normal activities first, then the grow
    /// fund, then the welfare fund, then server-controlled and finally exchange activities; only
    /// these holders feed the result.
    /// </summary>
    public bool HasAwardActivity()
    {
        foreach (PGActivityNormalInfo info in this._normalList)
        {
            if (info.HasAward())
            {
                return true;
            }
        }

        // Null fund holders are skipped; CleanAll leaves them null until they are set again.
        if (_fundInfo != null && _fundInfo.HasAward())
        {
            return true;
        }

        if(_welfareInfo != null && _welfareInfo.HasAward())
        {
            return true;
        }

        foreach (PGActivityServerControlInfo info in this._serverControlList)
        {
            if (info.HasAward())
            {
                return true;
            }
        }

        foreach (PGActivityExchangeInfo info in _exchangeList)
        {
            if (info.HasAward())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Expands a drop config into item id and count pairs matched by index, stopping at the shorter
    /// of the two arrays. An unknown drop id yields an empty list rather than null.
    /// </summary>
    public List<ActivityItemInfo> GetItemList(int dropId)
    {
        List<ActivityItemInfo> itemList = new List<ActivityItemInfo>();
        WSDropInfo dropInfo = Game.getGame()._wsDropInfoContainer.GetPrototype(dropId);
        if (dropInfo != null)
        {
            for (int i = 0; i < dropInfo._dropItemIds.Length && i < dropInfo._dropItemNums.Length; i++)
            {
                ActivityItemInfo item = new ActivityItemInfo();
                item.itemId = dropInfo._dropItemIds[i];
                item.count = dropInfo._dropItemNums[i];
                itemList.Add(item);
            }
        }

        return itemList;
    }

    /// <summary>
    /// Events are dropped when the seven-day event is absent or past day 7. Mission progress
    /// therefore freezes once the event is over, which is when IsAchievementDone switches to stored
    /// progress.
    /// </summary>
    public void UpdateMission(WSConditionType type, int value = 0)
    {
        if (_sevenInfo == null)
        {
            return;
        }

        if (_sevenInfo.IsOver())
        {
            return;
        }

        _sevenInfo.UpdateMission(type, value);
    }
}
