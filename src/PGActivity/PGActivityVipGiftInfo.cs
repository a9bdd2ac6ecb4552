/*
 * Holds a timed VIP gift shop: items gated by VIP level, each with a stock and a diamond price.
 * GetNearestVip picks the in-stock tier closest to the player's VIP level. IsCanBuy tests whether
 * any tier is both unlocked and affordable.
 */
using ixteTro;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PGActivityVipGiftInfo
{
    public long _startTime;

    public long _endTime;

    public List<VipLimitActivityAwardInfo> _cellList = new List<VipLimitActivityAwardInfo>();

    /// <summary>
    /// Scans in-stock tiers by distance from the player's VIP level; ties keep the earlier tier,
    /// and no stock at all gives 0. For example, VIP 5 with tiers 3 and 6 in stock returns 6.
    /// </summary>
    public int GetNearestVip()
    {
        int nearestVip = 0;

        int myVip = Game.getGame()._playerInfo._VIP;

        int minus = -1;

        foreach (VipLimitActivityAwardInfo cell in _cellList)
        {
            if (cell.buyNum < cell.num)
            {
                if (minus == -1 || Mathf.Abs(cell.vl - myVip) < minus)
                {
                    nearestVip = cell.vl;
                    minus = Mathf.Abs(cell.vl - myVip);
                }
            }
        }

        return nearestVip;
    }

    /// <summary>
    /// Returns the first tier with exactly this VIP level, or null.
    /// </summary>
    public VipLimitActivityAwardInfo FindInfo(int vip)
    {
        foreach (VipLimitActivityAwardInfo cell in _cellList)
        {
            if (cell.vl == vip)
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
        foreach (VipLimitActivityAwardInfo cell in _cellList)
        {
            // All three must hold: the player's VIP level is at least the tier's, stock remains,
            // and the player has enough diamonds.
            if (playerInfo._VIP >= cell.vl && cell.buyNum < cell.num && playerInfo._diamond >= cell.price)
            {
                return true;
            }
        }

        return false;
    }
}
