/*
 * Holds a timed gift shop: its end time and the items on sale, each with a stock, a bought count
 * and a diamond price. IsCanBuy decides whether anything can still be bought.
 */
using ixteTro;
using System;
using System.Collections.Generic;

public class PGActivityGiftInfo
{
    public long _startTime;

    public long _endTime;

    public List<LimitActivityAwardInfo> _cellList = new List<LimitActivityAwardInfo>();

    /// <summary>
    /// Returns the first cell with that id; an unknown id gives null.
    /// </summary>
    public LimitActivityAwardInfo FindInfo(int id)
    {
        foreach (LimitActivityAwardInfo cell in _cellList)
        {
            if (cell.id == id)
            {
                return cell;
            }
        }

        return null;
    }

    public TimeSpan GetLeftTime()
    {
        return Game.getGame().GetLeftTime(this._endTime);
    }

    public bool IsCanBuy()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        foreach (LimitActivityAwardInfo cell in _cellList)
        {
            // An item qualifies when stock remains and the player holds at least its price in
            // diamonds. The first such item ends the scan.
            if (cell.buyNum < cell.num && playerInfo._diamond >= cell.price)
            {
                return true;
            }
        }

        return false;
    }
}
