/*
 * Holds the client-side state of the legion mine cells and turns each cell's level into display
 * text. PGSocietyMineInfo.InitData builds one cell per WSSocietyMine prototype, reset to closed,
 * level 0 and not collecting. Each cell's getters find the position of _level in
 * _baseInfo._levelList and read the time and output lists at that same position, so those lists
 * are parallel. When the level is absent from the list, those getters fall back to 0 or an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ixteTro;
using UnityEngine;

/// <summary>军团矿洞 </summary>
public class PGSocietyMineCellInfo
{
    public int _id;
    public bool _isOpen;	//是否占领
    public int _level;
    public bool _isCollect;//是否在采集
    /// <summary>
    /// Start of collection in milliseconds, since GetCollectLeftSeconds adds minutes times 60,000
    /// to it.
    /// </summary>
    public long _collectBeginTime;
    public int _generalDataId;	//武将数据id（碎片类型）
    public WSSocietyMine _baseInfo;

    public PGSocietyMineCellInfo()
    { }

    public string GetModelPath()
    {
        // Stays empty for any mineral type other than Chip, Diamond or Gold.
        string path = string.Empty;
        MineralType type = _baseInfo._type;
        if (type == MineralType.Chip)
        {
            path = "package_mapMine/Prefab/mine_juntuandianjiangtai";
        }
        else if (type == MineralType.Diamond)
        {
            path = "package_mapMine/Prefab/mine_juntuanzuanshikuang";
        }
        else if (type == MineralType.Gold)
        {
            path = "package_mapMine/Prefab/mine_juntuanjinkuang";
        }
        return path;
    }

    /// <summary> 还剩多少秒 </summary>
    public int GetCollectLeftSeconds()
    {
        // Example: a 120-minute time entry gives an end time of begin plus 7,200,000 ms, and the
        // result is the whole seconds left until then; a level missing from the level list returns
        // 0.
        int _index = _baseInfo._levelList.IndexOf(_level);
        if (_index >= 0 && _index < _baseInfo._timeList.Count)
        {
            int minute = _baseInfo._timeList[_index];
            long endTime = _collectBeginTime + minute * 60 * 1000;
            return (int)Game.getGame().GetLeftTime(endTime).TotalSeconds;
        }
        return 0;
    }

    public string GetOutputName()
    {
        string name = string.Empty;
        if (_baseInfo._type == MineralType.Gold)
        {
            name = Language.Get("金币");
        }
        else if (_baseInfo._type == MineralType.Diamond)
        {
            name = Language.Get("钻石");
        }
        else if (_baseInfo._type == MineralType.Chip)
        {
            WSGeneralInfo gInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(_generalDataId);
            if (gInfo != null)
            {
                name = Language.Get("{0}碎片", gInfo._name);
            }
        }
        return name;
    }

    public string GetOutputDescripe()
    {
        string des = string.Empty;
        int _index = _baseInfo._levelList.IndexOf(_level);
        if (_index >= 0 && _index < _baseInfo._outputList.Count)
        {
            Vector2 outputInfo = _baseInfo._outputList[_index];
            // x is the interval in minutes and y the count per interval, as GetTotalOutputDescripe
            // divides the duration by x.
            des = Language.Get("{0}分钟{1}个", outputInfo.x, outputInfo.y);
        }
        return des;
    }

    public string GetTotalOutputDescripe()
    {
        string des = string.Empty;
        int _index = _baseInfo._levelList.IndexOf(_level);
        if (_index >= 0 && _index < _baseInfo._outputList.Count && _index < _baseInfo._timeList.Count)
        {
            Vector2 outputInfo = _baseInfo._outputList[_index];
            int minute = _baseInfo._timeList[_index]; //时长（分钟）
            // minute / outputInfo.x is float division because x is a float, so only the final
            // product is truncated: x = 10, y = 5 and 65 minutes give 5 * 6.5 = 32.5, shown as 32.
            des = Language.Get("{0}个", (int)(outputInfo.y * (minute / outputInfo.x)));
        }
        return des;
    }

    public string GetLeftTimeDescripe()
    {
        string des = string.Empty;
        int leftTime = GetCollectLeftSeconds();
        // Example: 5000 seconds left shows as 1 hour 23 minutes, since 5000 % 3600 = 1400 and 1400
        // / 60 = 23; leftover seconds are dropped.
        des = Language.Get("{0}小时{1}分钟", leftTime / 3600, (leftTime % 3600 / 60));
        return des;
    }

    public string GetNeedTimeDescripe()
    {
        string des = string.Empty;
        int _index = _baseInfo._levelList.IndexOf(_level);
        if (_index >= 0 && _index < _baseInfo._timeList.Count)
        {
            int minute = _baseInfo._timeList[_index]; //时长（分钟）
            // Example: a 150-minute entry shows as 2 hours 30 minutes.
            des = Language.Get("{0}小时{1}分钟", minute / 60, minute % 60);
        }
        return des;
    }
}

public class PGSocietyMineInfo
{
    public List<PGSocietyMineCellInfo> _cellList = new List<PGSocietyMineCellInfo>();

    public PGSocietyMineInfo()
    { }

    public PGSocietyMineCellInfo FindCell(int id)
    {
        foreach (PGSocietyMineCellInfo cell in _cellList)
        {
            if (cell._id == id)
            {
                return cell;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first cell of that mineral type in list order, skipping cells that have no base
    /// info.
    /// </summary>
    public PGSocietyMineCellInfo FindCell(MineralType type)
    {
        foreach (PGSocietyMineCellInfo cell in _cellList)
        {
            if (cell._baseInfo != null && type == cell._baseInfo._type)
            {
                return cell;
            }
        }
        return null;
    }

    /// <summary> 初始化几个矿洞基础数据 </summary>
    public void InitData()
    {
        List<WSSocietyMine> infoList = Game.getGame()._wsSocietyMineContainer._prototypeList;
        // Clearing first makes a repeated call rebuild the list instead of appending duplicate
        // cells.
        _cellList.Clear();
        foreach (WSSocietyMine info in infoList)
        {
            PGSocietyMineCellInfo cell = new PGSocietyMineCellInfo();
            cell._id = info._id;
            cell._isOpen = false;
            cell._level = 0;
            cell._isCollect = false;
            cell._collectBeginTime = 0;
            cell._generalDataId = 0;
            cell._baseInfo = info;
            _cellList.Add(cell);
        }
    }

    public int GetOccupyCount()
    {
        int count = 0;
        foreach (PGSocietyMineCellInfo cell in _cellList)
        {
            // A cell counts only when it is both open and collecting.
            if (cell._isOpen && cell._isCollect)
            {
                count++;
            }
        }
        return count;
    }

}
