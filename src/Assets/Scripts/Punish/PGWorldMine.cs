/*
 * Holds the client view of one world mine: its holes with their state, type and base data, the
 * legion ranking list, and the player's state on it. SetMine rebuilds the hole list from the mine
 * prototype's hole ids, filling holes missing from the given states with a default available
 * state. UpdateMine later swaps in only the holes named in an update. Both sort holes by id, and
 * both resolve a hole's type and base data through GetHoleInfo. The Calculate methods are plain
 * arithmetic on minutes and per-interval rates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class PGWorldMineHole
{
    public MineHoleStateInfo _holeStateInfo;//当前状态信息
    public WSMineHoleType _holeTypeInfo;//某种矿洞状态的详细信息
    public WSMineHoleInfo _holeBaseInfo;//矿洞基础信息包括时长和倍率

    public PGWorldMineHole()
    { }
}

public class PGWorldMine
{
    public int _mineId = 0;
    public List<PGWorldMineHole> _holes = new List<PGWorldMineHole>();
    public List<MineRankSocieytInfo> _tops = new List<MineRankSocieytInfo>();

    public PGWorldMineHole _playerMineHole;//在该矿上玩家占用的矿洞
    /// <summary> 玩家状态 </summary>
    public int _playerState = 1; //玩家在该矿上状态
    /// <summary> 玩家所处矿洞id </summary>
    public int _playerHoleId = -1;
    //! 每次进世界重新取得
    public bool _isNewsInWorldMine = false;

    public MineFightEndResponse _robFightEndEarlyResp = null;//抢夺战斗提前结束

    /// <summary>
    /// Shows a modal notice and returns false while the player is occupying or defending on this
    /// mine; any other state value, including the default Available, returns true.
    /// </summary>
    public bool CheckPlayerState()
    {
        if (_playerState == (int)MineHoleState.Occupying)
        {
            WSMessageBox.DoModal(null, 0,
                Language.Get("提示"),
                Language.Get("您正在占领矿山,不能进行此操作"),
                Language.Get("知道了"),
                null, false);
            return false;
        }
        else if (_playerState == (int)MineHoleState.Fighting)
        {
            WSMessageBox.DoModal(null, 0,
                Language.Get("提示"),
                Language.Get("您正在守卫矿山,不能进行此操作"),
                Language.Get("知道了"),
                null, false);
            return false;
        }
        return true;
    }

    public enum MineHoleState
    {
        /// <summary>
        /// These values match _playerState and MineHoleStateInfo.state, which store them as ints.
        /// </summary>
        Available = 1,		//可占领
        Occupying = 2,		//占领中
        Fighting = 3,		//抵抗中 
    }

    /// <summary>设置矿洞的状态 然后放入一定的顺序进行显示</summary>
    public void SetMine(int mineId, List<MineHoleStateInfo> holes)
    {
        // _mineId is set and _holes cleared before the prototype check, so an unknown mine id
        // leaves an empty hole list recorded under that id.
        _mineId = mineId;
        _holes.Clear();

        WSMineInfoContainer mineInfoContainer = Game.getGame()._wsMineInfoContainer;
        WSMineInfo mineInfo = mineInfoContainer.GetPrototype(mineId);

        if (mineInfo == null)
        {
            Debuger.LogError(string.Format("矿山id有误 {0}", mineId));
            return;
        }


        //按顺序生产矿洞
        for (int i = 0; i < mineInfo._holeIds.Length; i++)
        {
            int holeId = mineInfo._holeIds[i];         //矿洞id  
            MineHoleStateInfo holeState = null;
            // Linear search of the given states for this hole id; no match leaves holeState null.
            for (int j = 0; j < holes.Count; j++)
            {
                MineHoleStateInfo env = holes[j];
                if (holeId == env.id)
                {
                    holeState = env;
                    break;
                }
            }

            MineHoleStateInfo _holeState = null;

            if (holeState == null)
            {
                WSMineHoleTypeContainer mineTypeContainer = Game.getGame()._wsMineTypeContainer;
                // The mine id is cast to MineralType here, so the default hole gets the
                // Normal-quality type of that mineral.
                WSMineHoleType holeType = mineTypeContainer.GetPrototypeByType((MineralType)mineId, MineQuality.Normal);
                _holeState = new MineHoleStateInfo();
                _holeState.id = holeId;
                _holeState.typeId = holeType._id;
                _holeState.state = (int)MineHoleState.Available;
            }
            else
            {
                _holeState = holeState;
            }

            PGWorldMineHole mineHole = GetHoleInfo(mineId, _holeState);

            if (mineHole == null)
                continue;

            _holes.Add(mineHole);
        }

        ///如果过有状态变化则重新排序 
        _holes.Sort(new System.Comparison<PGWorldMineHole>(SortMineHole));
    }

    /// <summary> 私有更新矿洞信息 </summary>
    public List<PGWorldMineHole> UpdateMine(int mineId, List<MineHoleStateInfo> holes)
    {
        List<PGWorldMineHole> changedHoles = new List<PGWorldMineHole>();
        // Updates for a different mine are ignored and return an empty list.
        if (mineId != _mineId)
        {
            return changedHoles;
        }
        for (int i = 0; i < holes.Count; i++)
        {
            MineHoleStateInfo newState = holes[i];
            PGWorldMineHole oldHole = null;
            for (int j = 0; j < _holes.Count; j++)
            {
                PGWorldMineHole hole = _holes[j];
                if (hole._holeStateInfo.id == newState.id)
                {
                    oldHole = hole;
                    break;
                }
            }
            // Only holes already in _holes are replaced, and ids not present are dropped. The
            // replacement is a new object, so callers still holding the old PGWorldMineHole keep
            // its old data; the returned list holds the new ones.
            if (oldHole != null)
            {
                _holes.Remove(oldHole);
                PGWorldMineHole newHole = GetHoleInfo(mineId, newState);
                _holes.Add(newHole);
                changedHoles.Add(newHole);
            }
        }
        //如果过有状态变化则重新排序 
        _holes.Sort(new System.Comparison<PGWorldMineHole>(SortMineHole));
        // The list was re-sorted just before this because replaced holes were appended at the end.
        return changedHoles;
    }

    private int SortMineHole(PGWorldMineHole a, PGWorldMineHole b)
    {
        // Ascending by hole id.
        return a._holeStateInfo.id.CompareTo(b._holeStateInfo.id);
    }

    private PGWorldMineHole GetHoleInfo(int mineId, MineHoleStateInfo holeState)
    {
        PGWorldMineHole mineHole = new PGWorldMineHole();
        mineHole._holeStateInfo = holeState;
        WSMineHoleTypeContainer mineTypeContainer = Game.getGame()._wsMineTypeContainer;
        WSMineHoleType holeType = mineTypeContainer.GetPrototype(holeState.typeId);
        if (holeType == null)
        {
            Debuger.Log("类型id " + holeState.typeId);
            // An unknown type id falls back to the mine's Normal-quality type, the same default
            // SetMine uses for holes absent from the state list.
            holeType = mineTypeContainer.GetPrototypeByType((MineralType)mineId, MineQuality.Normal);
        }
        mineHole._holeTypeInfo = holeType;
        WSMineHoleInfoContainer mineHoleInfoContainer = Game.getGame()._wsMineHoleInfoContainer;
        // Base data is looked up by hole id and stored as returned, without a null check.
        WSMineHoleInfo holeInfo = mineHoleInfoContainer.GetPrototype(holeState.id);
        mineHole._holeBaseInfo = holeInfo;
        return mineHole;
    }


    /// <summary> 计算资源点 </summary>
    public int CalculatePoint(int minute, int point)
    {
        //11分钟  每1分钟10资源点
        return minute * point;
    }

    /// <summary> 总额外加成 </summary>
    public int CalculateExtraPoint(int minute, Vector2 extraPoint)
    {
        //11分钟  每2分钟加10资源点
        int times = minute / (int)extraPoint.x;
        // Only whole intervals count: 11 minutes with (2, 10) gives 11 / 2 = 5 intervals and 50
        // points.
        int total = times * (int)extraPoint.y;
        return total;
    }

    /// <summary> 总产量 </summary>
    public int CalculateOutPut(int minute, Vector2 output)
    {
        //n分钟  产量每m分钟产量j个
        int times = minute / (int)output.x;
        // Same integer rule: 25 minutes at 10 items per 6 minutes gives 4 intervals and 40 items.
        int total = times * (int)output.y;
        return total;
    }

    /// <summary> 计算游戏时长  传入禀时 </summary>
    public int CalculateTimeLast(long begin)
    {
        // begin is in milliseconds since 1970, the same unit as getTimeTag, so both convert the
        // same way; the result is whole minutes elapsed, truncated, so 90 seconds gives 1.
        DateTime beginDate = WSTools.DateTimeSince1970AddMilliseconds(begin);
        long currentTime = Game.getGame().getTimeTag(); //毫秒
        DateTime currentDate = WSTools.DateTimeSince1970AddMilliseconds(currentTime);
        TimeSpan last = currentDate - beginDate;
        int lastMinute = (int)last.TotalMinutes;
        return lastMinute;
    }
}
