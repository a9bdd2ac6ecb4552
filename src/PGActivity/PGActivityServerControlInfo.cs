using UnityEngine;
using ixteTro;
using System.Collections.Generic;

/// <summary>
/// A server-controlled award activity (single charge, society charge): the server says which
/// awards can be taken.
/// </summary>
public class PGActivityServerControlInfo {
    public int _id;
    public WSActivityInfo _baseInfo;
    public string _startTime;
    public string _endTime;
    public List<ActivityServerControlAwardInfo> _cellList = new List<ActivityServerControlAwardInfo>();

    public PGActivityServerControlInfo()
    {

    }

    public bool HasAward()
    {
        foreach (ActivityServerControlAwardInfo cell in _cellList)
        {
            if (cell.isGetAble)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Awards that can be taken first, then by condition.
    /// </summary>
    public void SortCell()
    {
        _cellList.Sort(SortByState);
    }

    private int SortByState(ActivityServerControlAwardInfo a, ActivityServerControlAwardInfo b)
    {
        if (a.isGetAble != b.isGetAble)
        {
            return a.isGetAble ? -1 : 1;
        }
        return a.needCondition.CompareTo(b.needCondition);
    }
}
