using UnityEngine;
using ixteTro;
using System.Collections.Generic;

/// <summary>
/// A condition/award activity (charge, consume, level, login days, counters): the player's
/// progress and the awards not taken yet.
/// </summary>
public class PGActivityNormalInfo {
    public int _id;
    public WSActivityInfo _baseInfo;
    public string _startTime;
    public string _endTime;
    public int _myCondition;
    public List<ActivityNormalAwardInfo> _cellList = new List<ActivityNormalAwardInfo>();

    public PGActivityNormalInfo()
    {

    }

    public int MyCondition
    {
        get { return _myCondition; }
    }

    /// <summary>
    /// Whether the player meets an award's condition (his level for level activities,
    /// his progress for the others).
    /// </summary>
    public bool IsGetAble(int needCondition)
    {
        if (_baseInfo != null && _baseInfo._type == WSActivityType.Normal_Level)
        {
            return Game.getGame()._playerInfo._level >= needCondition;
        }
        return _myCondition >= needCondition;
    }

    public bool HasAward()
    {
        foreach (ActivityNormalAwardInfo cell in _cellList)
        {
            if (!cell.state && IsGetAble(cell.needCondition))
            {
                return true;
            }
        }
        return false;
    }
}
