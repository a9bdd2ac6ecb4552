/*
 * Represents one common or elite instance for the player: its prototype, three box award flags and
 * a list of PGStageInfo built from stage prototypes. InitStageList must run after _baseInfo is
 * set, because _id and the strength cost both read it. Star totals from the stages drive
 * isAwardAvalible. A stage's availability depends on whether the stage that names it as
 * _nextStageID has stars.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class PGInstanceInfo
{
    /// <summary>
    /// Selects the common or elite stage container in InitStageList and is passed on to each stage
    /// it creates.
    /// </summary>
    public bool _isCommon = true;
    public WSInstanceInfo _baseInfo;
    /// <summary>
    /// Claimed flags for the three boxes, each checked against its star threshold in
    /// isAwardAvalible; isBoxFinish needs all three.
    /// </summary>
    public bool _commonAward = false;
    public bool _advanceAward = false;
    public bool _prefectAward = false;
    public List<PGStageInfo> _stageList = new List<PGStageInfo>();

    public PGInstanceInfo(bool isCommon)
    {
        _isCommon = isCommon;
    }

    public int _id { get { return _baseInfo._id; } }
    public string _name { get { return _baseInfo._name; } }

    public int GetStar()
    {
        int totalStar = 0;
        foreach(PGStageInfo info in _stageList)
        {
            totalStar += info._star;
        }
        return totalStar;
    }

    public void InitStageList()
    {
        // Clears first, so repeated calls rebuild the list instead of appending to it. Stages keep
        // the container's order, and each one costs the instance's _strength.
        _stageList.Clear();
        if (_isCommon)
        {
            WSStageInfoContainer container = Game.getGame()._wsCommonStageContainer;
            foreach (WSStageInfo info in container._prototypeList)
            {
                if (info._instanceID == _id)
                {
                    PGStageInfo stageInfo = new PGStageInfo(true);
                    stageInfo._baseInfo = info;
                    stageInfo._costStrength = _baseInfo._strength;
                    _stageList.Add(stageInfo);
                }
            }
        }
        else
        {
            WSStageInfoContainer container = Game.getGame()._wsEliteStageContainer;
            foreach (WSStageInfo info in container._prototypeList)
            {
                if (info._instanceID == _id)
                {
                    PGStageInfo stageInfo = new PGStageInfo(false);
                    stageInfo._baseInfo = info;
                    stageInfo._costStrength = _baseInfo._strength;
                    _stageList.Add(stageInfo);
                }
            }
        }
    }

    public PGStageInfo GetStage(int id)
    {
        foreach (PGStageInfo info in _stageList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// A stage is available when the instance is open and the stage listing it as _nextStageID has
    /// at least one star. A stage that no other stage points to is available as soon as the
    /// instance opens. For example, stage A with _nextStageID B and 0 stars makes B unavailable.
    /// </summary>
    public bool isStageAvaliable(int id)
    {
        if (!isInstanceOpen())
        {
            return false;
        }

        foreach (PGStageInfo info in _stageList)
        {
            if (info._baseInfo._nextStageID == id)
            {
                if (info._star == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        return true;
    }

    public bool isInstanceOpen()
    {
        if (Game.getGame()._playerInfo._level < _baseInfo._limitLevel)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// True if any unclaimed box has its star threshold met. For example, 5 stars with
    /// _commonNeedNum 3 and _commonAward false gives true even when the advance threshold is 9.
    /// </summary>
    public bool isAwardAvalible()
    {
        int starCount = GetStar();

        if (!_commonAward && starCount >= _baseInfo._commonNeedNum)
        {
            return true;
        }
        if (!_advanceAward && starCount >= _baseInfo._advanceNeedNum)
        {
            return true;
        }
        if (!_prefectAward && starCount >= _baseInfo._perfectNeedNum)
        {
            return true;
        }
        return false;
    }

    public bool isBoxFinish()
    {
        if (_commonAward && _advanceAward && _prefectAward)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts stages with at least one star.
    /// </summary>
    public int GetWinStageCount()
    {
        int count = 0;
        foreach (PGStageInfo stageInfo in _stageList)
        {
            if (stageInfo._star > 0)
            {
                count++;
            }
        }
        return count;
    }
}
