using UnityEngine;
using ixteTro;
using System.Collections.Generic;

/// <summary>
/// An exchange activity: each cell trades itemCount of itemId for targetItemCount of
/// targetItemId, leftCount more times.
/// </summary>
public class PGActivityExchangeInfo {
    public int _id;
    public WSActivityInfo _baseInfo;
    public string _startTime;
    public string _endTime;
    public List<ActivityExchangeAwardInfo> _cellList = new List<ActivityExchangeAwardInfo>();

    public PGActivityExchangeInfo()
    {

    }

    /// <summary>
    /// Whether some exchange is left that the player has the items for.
    /// </summary>
    public bool HasAward()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        foreach (ActivityExchangeAwardInfo cell in _cellList)
        {
            if (cell.leftCount > 0 && player.GetItemCount(cell.itemId) >= cell.itemCount)
            {
                return true;
            }
        }
        return false;
    }
}
