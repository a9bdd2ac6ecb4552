/*
 * Holds one day of the seven-day event: its config, login-award and half-price state, and two
 * mission lists. hasAward reports a pending reward only when the day is open, checking the login
 * award first and then unclaimed missions that are done, in either list. UpdateMission passes a
 * progress event to every mission whose condition type matches.
 */
using System.Collections.Generic;

public class PGActivitySevenDayInfo
{
    public int _day;

    public WSActivitySevenInfo _baseInfo;

    public bool _isLoginAward;

    public bool _isHalfPriceBuy;

    /// <summary>
    /// Remaining half-price stock, seeded from the config's _halfNum by InitBaseData.
    /// </summary>
    public int _halfLeftNum;

    public List<PGActivitySevenMissionInfo> _missionOneList = new List<PGActivitySevenMissionInfo>();

    public List<PGActivitySevenMissionInfo> _missionTwoList = new List<PGActivitySevenMissionInfo>();

    /// <summary>
    /// Searches list one and then list two. The first match wins, and null means neither list has
    /// the id.
    /// </summary>
    public PGActivitySevenMissionInfo FindMission(int missionId)
    {
        foreach (PGActivitySevenMissionInfo cell in _missionOneList)
        {
            if (cell._id == missionId)
            {
                return cell;
            }
        }

        foreach (PGActivitySevenMissionInfo cell in _missionTwoList)
        {
            if (cell._id == missionId)
            {
                return cell;
            }
        }

        return null;
    }

    public bool hasAward()
    {
        if(!IsOpen())
        {
            return false;
        }

        // An unclaimed login award on its own makes the day claimable.
        if (!_isLoginAward)
        {
            return true;
        }

        if (hasAwardMissionOne())
        {
            return true;
        }

        if (hasAwardMissionTwo())
        {
            return true;
        }

        return false;
    }

    public bool hasAwardMissionOne()
    {
        foreach (PGActivitySevenMissionInfo mission in _missionOneList)
        {
            // Claimed missions are skipped even if their condition is still met.
            if (mission._isGet == false)
            {
                if(mission.IsAchievementDone())
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool hasAwardMissionTwo()
    {
        foreach (PGActivitySevenMissionInfo mission in _missionTwoList)
        {
            if (mission._isGet == false)
            {
                if (mission.IsAchievementDone())
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void UpdateMission(WSConditionType type, int value)
    {
        foreach (PGActivitySevenMissionInfo cell in this._missionOneList)
        {
            // Every mission with this type receives the event, so one event can advance several
            // missions across both lists.
            if (cell._baseInfo._conditionInfo._type == type)
            {
                cell.UpdateCondition(value);
            }
        }

        foreach (PGActivitySevenMissionInfo cell in this._missionTwoList)
        {
            if (cell._baseInfo._conditionInfo._type == type)
            {
                cell.UpdateCondition(value);
            }
        }
    }

    /// <summary>
    /// A day is open when it is not later than the current day stored in the player's seven-day
    /// info; missing player or activity data counts as closed. For example, a current day of 3
    /// opens days 1 to 3.
    /// </summary>
    public bool IsOpen()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        if (playerInfo == null || playerInfo._activityInfo == null || playerInfo._activityInfo._sevenInfo == null)
        {
            return false;
        }

        if (this._day > playerInfo._activityInfo._sevenInfo._curDay)
        {
            return false;
        }

        return true;
    }
}
