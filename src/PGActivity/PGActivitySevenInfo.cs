/*
 * Tracks the seven-day event: the current day and one PGActivitySevenDayInfo per configured day.
 * InitBaseData rebuilds the day list from config, creating mission entries by id, and has to run
 * before lookups or updates find anything. Progress events go to every day, award checks cover
 * only days up to _curDay, and the time helpers measure to the end of a calendar day counted
 * forward from _curDay.
 */
using System;
using System.Collections.Generic;

public class PGActivitySevenInfo
{
    public int _curDay;

    public List<PGActivitySevenDayInfo> _dayList = new List<PGActivitySevenDayInfo>();

    /// <summary>
    /// Returns the first day whose _day matches, or null.
    /// </summary>
    public PGActivitySevenDayInfo FindDayInfo(int day)
    {
        foreach (PGActivitySevenDayInfo cell in _dayList)
        {
            if (cell._day == day)
            {
                return cell;
            }
        }

        return null;
    }

    public void UpdateMission(WSConditionType type, int value)
    {
        // Every day receives the event, including days that are not yet open, so progress builds
        // up in advance.
        foreach (PGActivitySevenDayInfo cell in _dayList)
        {
            cell.UpdateMission(type, value);
        }
    }

    public bool HasAward()
    {
        foreach (PGActivitySevenDayInfo dayInfo in _dayList)
        {
            // Days after _curDay are skipped here; hasAward additionally checks the current day
            // held in the player's own seven-day info.
            if (dayInfo._day <= _curDay)
            {
                if (dayInfo.hasAward())
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Day 8 onward counts as over; days up to 7 are still running.
    /// </summary>
    public bool IsOver()
    {
        if (_curDay > 7)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Time left until the end of day 7; GetAwardEndTime uses day 10 instead.
    /// </summary>
    public TimeSpan GetActivityEndTime()
    {
        return GetEndTime(7);
    }

    public TimeSpan GetAwardEndTime()
    {
        return GetEndTime(10);
    }

    /// <summary>
    /// Moves the server time forward by (endDay - _curDay) whole days, takes that calendar date at
    /// 23:59:59 and subtracts the server time. For example, _curDay 3 at 10:00 with endDay 7 lands
    /// four days later and gives 4 days 13:59:59. The day-to-millisecond product is int arithmetic,
    /// so the day difference must stay at 24 or less. A _curDay past endDay gives a negative span.
    /// </summary>
    private TimeSpan GetEndTime(int endDay)
    {
        DateTime serverTime = WSTools.DateTimeSince1970AddMilliseconds(Game.getGame().getTimeTag());
        DateTime endTime = WSTools.DateTimeSince1970AddMilliseconds(Game.getGame().getTimeTag() + (endDay - _curDay) * 24 * 3600 * 1000);
        // Convert.ToDateTime parses this year-month-day text with the current culture's rules.
        DateTime realEndTime = Convert.ToDateTime(endTime.Year + "-" + endTime.Month + "-" + endTime.Day + " 23:59:59");
        TimeSpan value = realEndTime - serverTime;
        return value;
    }

    public void InitBaseData()
    {
        _dayList.Clear();

        // Each configured day becomes a new day entry, so earlier progress, claim flags and login
        // state are discarded.
        foreach (WSActivitySevenInfo baseSevenInfo in Game.getGame()._wsActivitySevenContainer._prototypeList)
        {
            PGActivitySevenDayInfo dayInfo = new PGActivitySevenDayInfo();
            dayInfo._day = baseSevenInfo._day;
            dayInfo._baseInfo = baseSevenInfo;
            dayInfo._halfLeftNum = baseSevenInfo._halfNum;

            dayInfo._missionOneList.Clear();
            for (int i = 0; i < baseSevenInfo._missionOneIds.Length; i++)
            {
                PGActivitySevenMissionInfo mission = new PGActivitySevenMissionInfo();
                mission._id = baseSevenInfo._missionOneIds[i];
                mission._baseInfo = Game.getGame()._wsActivitySevenAchieveContainer.GetPrototype(baseSevenInfo._missionOneIds[i]);
                dayInfo._missionOneList.Add(mission);
            }

            dayInfo._missionTwoList.Clear();
            for (int i = 0; i < baseSevenInfo._missionTwoIds.Length; i++)
            {
                PGActivitySevenMissionInfo mission = new PGActivitySevenMissionInfo();
                mission._id = baseSevenInfo._missionTwoIds[i];
                mission._baseInfo = Game.getGame()._wsActivitySevenAchieveContainer.GetPrototype(baseSevenInfo._missionTwoIds[i]);
                dayInfo._missionTwoList.Add(mission);
            }

            _dayList.Add(dayInfo);
        }
    }
}
