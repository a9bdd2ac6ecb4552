/*
 * Tracks the legion shop's sell list, the player's and the legion's contribution, and the opened
 * import entries, and derives purchase limits from them. FindSellItem locates an entry by item id.
 * GetMaxBuyCount and UpdateAfterBuy then work from that entry's cost and remaining stock. The
 * import methods read the import prototype that lists a given item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using ixteTro;

/// <summary> 军团商店 </summary>
public class PGSocietyShopInfo
{
    /// <summary> 帮会贡献 </summary>
    public int _myContribute = 0;
    /// <summary> 帮会贡献 </summary>
    public long _societyContribute = 0;
    public List<SociatyShopInfo> _sellList = new List<SociatyShopInfo>();
    public List<int> _openImportList = new List<int>();

    public PGSocietyShopInfo()
    { }

    public SociatyShopInfo FindSellItem(int itemId)
    {
        foreach (SociatyShopInfo info in _sellList)
        {
            if (info.itemId == itemId)
            {
                return info;
            }
        }
        return null;
    }

    public int GetMaxBuyCount(SociatyShopInfo info)
    {
        // Example: 250 contribution at 60 per item allows 4, and the smaller of that and the
        // remaining stock is returned; costContribute must be nonzero.
        int maxByContribute = _myContribute / info.costContribute;
        if (info.leftCount > maxByContribute)
        {
            return maxByContribute;
        }
        return info.leftCount;
    }

    public void UpdateAfterBuy(int itemId, int buyCount)
    {
        SociatyShopInfo info = FindSellItem(itemId);
        if (info != null)
        {
            info.leftCount -= buyCount;
            // A sold-out entry leaves the list, but the local reference still supplies its cost
            // for the contribution deduction below.
            if (info.leftCount <= 0)
            {
                _sellList.Remove(info);
            }
            _myContribute -= info.costContribute * buyCount;
        }
    }

    public bool IsImportOpen(int dataId)
    {
        return _openImportList.Contains(dataId);
    }

    public int GetImportAreaId(int itemId)
    {
        WSSocietyShopImport _import = Game.getGame()._wsSocietyShopImportContainer.GetPrototypeByItemId(itemId);
        if (_import == null)
        {
            return 0;
        }
        return _import._id;
    }

    public int GetMaxImport(int itemId)
    {
        WSSocietyShopImport _import = Game.getGame()._wsSocietyShopImportContainer.GetPrototypeByItemId(itemId);
        if (_import == null)
        {
            return 0;
        }
        // The item's position in _itemList selects its cost in the parallel _costList; the legion
        // contribution divided by that cost, truncated, is the import limit.
        int _index = _import._itemList.IndexOf(itemId);
        if (_index >= 0 && _index < _import._costList.Count)
        {
            return (int)(_societyContribute / (_import._costList[_index]));
        }
        return 0;
    }
}
