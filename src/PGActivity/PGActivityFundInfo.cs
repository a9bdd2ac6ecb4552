/*
 * Holds the client state of one fund activity. The fund is either the grow fund, gated by player
 * level, or the welfare fund, gated by _buyCount. Init builds _cellList from the matching config
 * by pairing each condition with its award and leaving out conditions already in _doneList, so
 * _baseInfo and _doneList must be set before it runs. HasAward and IsGetAble then test those
 * remaining tiers, or a single given threshold, against the player's level or _buyCount, chosen by
 * _baseInfo._type.
 */
using UnityEngine;
using ixteTro;
using System.Collections.Generic;

public class PGActivityFundInfo {
    public int _id;
    public WSActivityInfo _baseInfo;
    public bool _isBuy;
    public int _buyCount;
    public int _needVip;
    public int _needDiamond;
    public int _totalDiamond;
    /// <summary>
    /// Conditions whose awards have already been taken; Init leaves these out of _cellList.
    /// </summary>
    public List<int> _doneList = new List<int>();
    public List<PGActivityAwardInfo> _cellList = new List<PGActivityAwardInfo>();

    public PGActivityFundInfo()
    {

    }

    public bool HasAward()
    {
        // A grow fund reports no award until it is bought, even when the player's level already
        // meets a tier.
        if(_baseInfo._type == WSActivityType.Fund_Grow)
        {
            if(!_isBuy)
            {
                return false;
            }

            foreach(PGActivityAwardInfo cell in _cellList)
            {
                if(Game.getGame()._playerInfo._level >= cell._condition)
                {
                    return true;
                }
            }
        }
        else if(_baseInfo._type == WSActivityType.Fund_Welfare)
        {
            foreach(PGActivityAwardInfo cell in _cellList)
            {
                if(_buyCount >= cell._condition)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void Init()
    {
        WSActivityFundInfo baseInfo = null;
        if (_baseInfo._type == WSActivityType.Fund_Grow)
        {
            baseInfo = Game.getGame()._wsActivityInfoContainer._fundGrowInfo;
        }
        else if (_baseInfo._type == WSActivityType.Fund_Welfare)
        {
            baseInfo = Game.getGame()._wsActivityInfoContainer._fundWelfareInfo;
        }

        _needDiamond = Game.getGame()._wsActivityInfoContainer._fundGrowInfo._needDiamond;

        // If the type matches neither fund, Init stops here and leaves _needVip, _totalDiamond and
        // _cellList as they were.
        if (baseInfo == null)
        {
            return;
        }

        _needVip = baseInfo._needVip;
        _totalDiamond = baseInfo._totalDiamond;

        _cellList.Clear();

        // Conditions and awards are paired by index, stopping at the shorter array. For example,
        // conditions {10,20,30}, awards {a,b} and done {10} give one cell, (20, b).
        for (int i = 0; i < baseInfo._conditions.Length && i < baseInfo._awards.Length; i++)
        {
            PGActivityAwardInfo cell = new PGActivityAwardInfo();
            if (!_doneList.Contains(baseInfo._conditions[i]))
            {
                cell._condition = baseInfo._conditions[i];
                cell._itemList = Game.getGame()._playerInfo._activityInfo.GetItemList(baseInfo._awards[i]);
                _cellList.Add(cell);
            }
        }
    }

    /// <summary>
    /// Tests one threshold against the player's level for the grow fund, or against _buyCount for
    /// the welfare fund; purchase state is not consulted here. Any other type gives false.
    /// </summary>
    public bool IsGetAble(int needCondition)
    {
        if (_baseInfo._type == WSActivityType.Fund_Grow)
        {
            if (Game.getGame()._playerInfo._level >= needCondition)
            {
                return true;
            }
        }
        else if (_baseInfo._type == WSActivityType.Fund_Welfare)
        {
            if (_buyCount >= needCondition)
            {
                return true;
            }
        }

        return false;
    }

}
