using System.Collections.Generic;
using ixteTro;

/// <summary>
/// The player's jade (合玺) state: counters, the lobby page shown, its tables and the records.
/// Times are server times in ms since 1970.
/// </summary>
public class PGJadeInfo
{
    /// <summary>
    /// Tables on one lobby page.
    /// </summary>
    public const int TABLE_COUNT_PER_PAGE = 4;

    /// <summary>
    /// Records kept per list.
    /// </summary>
    public const int RECORD_MAX = 50;

    public int _myScore;
    public int _curGetCount;
    public long _nextGetTime;
    public int _leftTotalComposeCount;
    public int _leftOnceComposeCount;
    public int _leftRobCount;
    public int _buyRobCount;
    public long _robCdTime;

    public int _curPageNum;
    public int _totalPageNum;
    public List<PGJadeTableInfo> _curTables = new List<PGJadeTableInfo>();

    public List<JadeRecordInfo> _selfRecordList = new List<JadeRecordInfo>();
    public List<JadeRecordInfo> _worldRecordList = new List<JadeRecordInfo>();

    public PGJadeComposeResult _myComposeResult;
    public JadeTableRobResultResponse _myRobResult;

    public PGJadeTableInfo GetTable(int tableId)
    {
        foreach (PGJadeTableInfo table in _curTables)
        {
            if (table._tableId == tableId)
            {
                return table;
            }
        }
        return null;
    }

    /// <summary>
    /// The lobby page that holds a table (the current page for no table).
    /// </summary>
    public int GetPageNum(int tableId)
    {
        if (tableId <= 0 || GetTable(tableId) != null)
        {
            return _curPageNum > 0 ? _curPageNum : 1;
        }
        return (tableId - 1) / TABLE_COUNT_PER_PAGE + 1;
    }

    /// <summary>
    /// Seconds left of the cool-down after a failed rob.
    /// </summary>
    public int GetLeftTimeRobCd()
    {
        return PGJadeTableInfo.SecondsUntil(_robCdTime);
    }

    /// <summary>
    /// The jade to compose alone: the first one whose two materials the player holds, else the first one.
    /// </summary>
    public WSJadeInfo GetCurJadeinfo()
    {
        WSJadeContainer container = Game.getGame()._wsJadeContainer;
        if (container == null || container._prototypeList.Count == 0)
        {
            return null;
        }
        PlayerInfo player = Game.getGame()._playerInfo;
        foreach (WSJadeInfo info in container._prototypeList)
        {
            if (player.GetItemCount(info._yuItemId) > 0 && player.GetItemCount(info._xiItemId) > 0)
            {
                return info;
            }
        }
        return container._prototypeList[0];
    }

    /// <summary>
    /// A new record: into the world list, and into the own list when this player took part.
    /// </summary>
    public void AddRecord(JadeRecordInfo record)
    {
        if (record == null)
        {
            return;
        }
        Insert(_worldRecordList, record);
        if (IsSelfRecord(record))
        {
            Insert(_selfRecordList, record);
        }
    }

    /// <summary>
    /// Newest records first.
    /// </summary>
    public void InitRecordSort()
    {
        if (_selfRecordList == null)
        {
            _selfRecordList = new List<JadeRecordInfo>();
        }
        if (_worldRecordList == null)
        {
            _worldRecordList = new List<JadeRecordInfo>();
        }
        _selfRecordList.Sort(SortByTime);
        _worldRecordList.Sort(SortByTime);
    }

    private static void Insert(List<JadeRecordInfo> list, JadeRecordInfo record)
    {
        list.Insert(0, record);
        if (list.Count > RECORD_MAX)
        {
            list.RemoveRange(RECORD_MAX, list.Count - RECORD_MAX);
        }
    }

    private static bool IsSelfRecord(JadeRecordInfo record)
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        if (player == null)
        {
            return false;
        }
        if (record.attackerId == player._roleId)
        {
            return true;
        }
        string name = player._nickName;
        return !string.IsNullOrEmpty(name) && (record.playerYu == name || record.playerXi == name);
    }

    private static int SortByTime(JadeRecordInfo a, JadeRecordInfo b)
    {
        return b.time.CompareTo(a.time);
    }
}
