using ixteTro;

/// <summary>
/// One jade table of the lobby: its two seats (Yu and Xi), the composing state and the
/// ready countdown. Times are server times in ms since 1970.
/// </summary>
public class PGJadeTableInfo
{
    /// <summary>
    /// What one seat shows to this player (and what clicking it does).
    /// </summary>
    public enum PGJadeTablePlayerState
    {
        Error,
        Empty,
        Self_Sit_Not_Ready,
        Self_Sit_Ready,
        Self_Compose,
        My_Table_Other_Sit_Not_Ready,
        My_Table_Other_Sit_Ready,
        My_Table_Other_Compose,
        Other_Table_Other_Sit_Not_Ready,
        Other_Table_Other_Sit_Ready,
        Other_Table_Other_Compose,
    }

    /// <summary>
    /// Seconds a seated player has to get ready before being kicked.
    /// </summary>
    public const int READY_SECONDS = 60;

    public int _tableId;
    public string _tableName;
    public int _dataId;
    public WSJadeInfo _baseInfo;
    public bool _isInCompose;
    public long _composeFinishTime;
    public long _kickTime;
    public JadeTablePlayerInfo _playerYu;
    public JadeTablePlayerInfo _playerXi;

    public PGJadeTablePlayerState GetYuState()
    {
        return GetSeatState(_playerYu, _playerXi);
    }

    public PGJadeTablePlayerState GetXiState()
    {
        return GetSeatState(_playerXi, _playerYu);
    }

    private PGJadeTablePlayerState GetSeatState(JadeTablePlayerInfo seat, JadeTablePlayerInfo otherSeat)
    {
        if (seat == null)
        {
            return PGJadeTablePlayerState.Empty;
        }
        if (IsSelf(seat))
        {
            if (_isInCompose)
            {
                return PGJadeTablePlayerState.Self_Compose;
            }
            return seat.isReady ? PGJadeTablePlayerState.Self_Sit_Ready : PGJadeTablePlayerState.Self_Sit_Not_Ready;
        }
        if (IsSelf(otherSeat))
        {
            if (_isInCompose)
            {
                return PGJadeTablePlayerState.My_Table_Other_Compose;
            }
            return seat.isReady ? PGJadeTablePlayerState.My_Table_Other_Sit_Ready : PGJadeTablePlayerState.My_Table_Other_Sit_Not_Ready;
        }
        if (_isInCompose)
        {
            return PGJadeTablePlayerState.Other_Table_Other_Compose;
        }
        return seat.isReady ? PGJadeTablePlayerState.Other_Table_Other_Sit_Ready : PGJadeTablePlayerState.Other_Table_Other_Sit_Not_Ready;
    }

    private static bool IsSelf(JadeTablePlayerInfo player)
    {
        return player != null && Game.getGame()._playerInfo != null && player.roleId == Game.getGame()._playerInfo._roleId;
    }

    public bool IsInCompose()
    {
        return _isInCompose;
    }

    public int GetLeftTimeCompose()
    {
        return SecondsUntil(_composeFinishTime);
    }

    public int GetLeftTimeKick()
    {
        return SecondsUntil(_kickTime);
    }

    /// <summary>
    /// Whole seconds (rounded up) until a server time; 0 when it has passed or is unset.
    /// </summary>
    public static int SecondsUntil(long time)
    {
        if (time <= 0)
        {
            return 0;
        }
        long left = time - Game.getGame().getTimeTag();
        if (left <= 0)
        {
            return 0;
        }
        return (int)((left + 999) / 1000);
    }

    /// <summary>
    /// Starts the ready countdown after someone took a seat.
    /// </summary>
    public void SetKickTime()
    {
        _kickTime = Game.getGame().getTimeTag() + READY_SECONDS * 1000L;
    }

    /// <summary>
    /// The ready countdown shows while somebody sits and not both seats are ready.
    /// </summary>
    public bool IsKickShow()
    {
        if (_isInCompose || (_playerYu == null && _playerXi == null))
        {
            return false;
        }
        bool allReady = _playerYu != null && _playerYu.isReady && _playerXi != null && _playerXi.isReady;
        return !allReady && GetLeftTimeKick() > 0;
    }

    /// <summary>
    /// This player may call others to the table: he sits here, the other seat is free, no composing.
    /// </summary>
    public bool IsCall()
    {
        if (_isInCompose)
        {
            return false;
        }
        return (IsSelf(_playerYu) && _playerXi == null) || (IsSelf(_playerXi) && _playerYu == null);
    }

    /// <summary>
    /// The chat line inviting others to the free seat of this table.
    /// </summary>
    public string GetCallStr(int pageNum, int tableId)
    {
        string jadeName = _baseInfo != null ? _baseInfo._name : string.Empty;
        string seat = _playerYu == null ? Language.Get("玉") : Language.Get("玺");
        return Language.Get("第{0}页{1}({2}号桌)合成{3}，缺{4}，速来！", pageNum, _tableName, tableId, jadeName, seat);
    }

    /// <summary>
    /// When this player took the seat, its material leaves the bag.
    /// </summary>
    public void CheckUseMaterial(JadeTableSeatType seatType)
    {
        int itemId = GetSelfMaterial(seatType);
        if (itemId > 0 && Game.getGame()._playerInfo.GetItemCount(itemId) > 0)
        {
            Game.getGame()._playerInfo.RemovePlayerItem(itemId, 1, false);
        }
    }

    /// <summary>
    /// When this player left the seat (or lost it) before composing, the material comes back.
    /// </summary>
    public void CheckBackMaterial(JadeTableSeatType seatType)
    {
        int itemId = GetSelfMaterial(seatType);
        if (itemId > 0)
        {
            ItemInfo item = new ItemInfo();
            item.itemDataId = itemId;
            item.num = 1;
            Game.getGame()._playerInfo.AddPlayerItem(item);
        }
    }

    private int GetSelfMaterial(JadeTableSeatType seatType)
    {
        if (_baseInfo == null)
        {
            return 0;
        }
        if (seatType == JadeTableSeatType.Yu && IsSelf(_playerYu))
        {
            return _baseInfo._yuItemId;
        }
        if (seatType == JadeTableSeatType.Xi && IsSelf(_playerXi))
        {
            return _baseInfo._xiItemId;
        }
        return 0;
    }
}
