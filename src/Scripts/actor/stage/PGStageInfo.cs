/*
 * Per-player state for one stage: its prototype, a strength cost set by the owning instance,
 * counts and a star rating. GetNpcList maps each unit in the prototype's _unitList to its NPC
 * general prototype.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class PGStageInfo
{
    public bool _isCommon;
    public WSStageInfo _baseInfo;
    public int _costStrength;

    public int _curCount;
    public int _buyCount;
    public int _star;

    public PGStageInfo(bool isCommon)
    {
        _isCommon = isCommon;
    }

    public int _id { get { return _baseInfo._id; } }
    public string _name { get { return _baseInfo._name; } }

    /// <summary>
    /// Yields one entry per unit, in unit order; two units with the same general id produce two
    /// entries.
    /// </summary>
    public List<WSGeneralNpcInfo> GetNpcList()
    {
        List<WSGeneralNpcInfo> list = new List<WSGeneralNpcInfo>();
        foreach (WSStageUnitInfo info in _baseInfo._unitList)
        {
            WSGeneralNpcInfo infoTemp = Game.getGame()._wsGeneralNpcContainer.GetPrototype(info._generalID);
            list.Add(infoTemp);
        }
        return list;
    }
}
