/*
 * Models army technology for three army types. PGTech owns one PGTechInfo each for pike, archer
 * and cavalry and combines them for reset cost and stone need. A PGTechInfo holds its level and
 * the units of that level. shouldUpgrade and GetMostStoneNeed treat the level as finished only
 * when every unit has reached 4 stars. Most bonus getters add the 4-star entries of every level
 * below the current one, then add each current unit's entry at its present star. Names, textures
 * and sprites are chosen by army type or by the quality in the current base info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using ixteTro;

/// <summary> 科技加成 </summary>
public class PGTechValue
{
    public float force;//武力加成
    public float intellect;//智力加成
    public float troops;//兵力加成

    public PGTechValue()
    { }
}

public class PGTech
{
    /// <summary>
    /// GetResetCost scales the reset price with this count.
    /// </summary>
    public int _resetCount;
    public PGTechInfo _pikeInfo = new PGTechInfo();
    public PGTechInfo _archerInfo = new PGTechInfo();
    public PGTechInfo _cavalryInfo = new PGTechInfo();

    public PGTech()
    { }

    public List<PGTechInfo> InfoList
    {
        get
        {
            // A new list is built on each read, always in the order pike, archer, cavalry; adding
            // or removing entries does not affect the fields.
            List<PGTechInfo> list = new List<PGTechInfo>();
            list.Add(_pikeInfo);
            list.Add(_archerInfo);
            list.Add(_cavalryInfo);
            return list;
        }
    }

    public int GetResetCost()
    {
        // Example: 0 resets cost 100, 3 resets cost 400, and 4 or more are capped at 500.
        int cost = 100 * (_resetCount + 1);
        if (cost > 500)
        {
            cost = 500;
        }
        return cost;
    }

    public int GetMostStoneNeed()
    {
        int pike = _pikeInfo.GetMostStoneNeed();
        int archer = _archerInfo.GetMostStoneNeed();
        int cavalry = _cavalryInfo.GetMostStoneNeed();
        // A type that is complete at the top level reports -1, so it only wins when all three
        // report -1.
        int most = Math.Max(pike, archer);
        most = Math.Max(most, cavalry);
        return most;
    }

    /// <summary> 兵种id 
    /// ARMY_TYPE_GONG      //弓兵
    /// ARMY_TYPE_QIANG  //枪兵
    /// ARMY_TYPE_QI		//骑兵
    /// </summary>
    public int GetTechnologyLevelByArmyType(ArmyType at)
    {
        switch (at)
        {
            case ArmyType.ARMY_TYPE_GONG: return _archerInfo._level;
            case ArmyType.ARMY_TYPE_QIANG: return _pikeInfo._level;
            case ArmyType.ARMY_TYPE_QI: return _cavalryInfo._level;
        }
        // Any other army type falls back to level 1.
        return 1;
    }
}

public class PGTechInfo
{
    public int _level;
    public ArmyType _armyType;
    public WSTechInfo _baseInfo;
    /// <summary>
    /// Units of the current level, each carrying its star; null slots are skipped by the bonus sums
    /// and count as unfinished in the upgrade checks.
    /// </summary>
    public List<WSTechnologyInfo> _unitList = new List<WSTechnologyInfo>();
    public List<WSTechBaseInfo> _baseList = new List<WSTechBaseInfo>();

    public PGTechInfo()
    { }

    public WSTechnologyInfo GetTechInfo(PGTechnologyType type)
    {
        foreach (WSTechnologyInfo info in _unitList)
        {
            // Returns the first unit of that type; null slots are skipped.
            if (info != null && info._techType == type)
            {
                return info;
            }
        }
        return null;
    }

    public WSTechBaseInfo GetBaseInfo(PGTechnologyType type)
    {
        foreach (WSTechBaseInfo info in _baseList)
        {
            if (info._techType == type)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary> 基础属性加总 方便显示 </summary>
    public PGTechValue GetAddValue()
    {
        PGTechValue value = new PGTechValue();
        //之前等级的增幅
        for (int i = 1; i < _level; i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4星 
                {
                    // Stored values are in hundredths: a _forceAdd of 250 adds 2.5.
                    value.force += info._forceAdd / 100.0f;
                    value.intellect += info._intellectAdd / 100.0f;
                    value.troops += info._troopsAdd / 100.0f;
                }
            }
        }
        //当前等级的增幅点
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info != null)
            {
                // One prototype, the entry for the unit's present star, gives its current
                // contribution; a unit at 2 stars adds only the 2-star entry.
                WSTechnologyInfo techInfo = Game.getGame()._wsTechnologyContainer.GetPrototype(_armyType, _level, info._techType, info._star);
                value.force += techInfo._forceAdd / 100.0f;
                value.intellect += techInfo._intellectAdd / 100.0f;
                value.troops += techInfo._troopsAdd / 100.0f;
            }
        }
        return value;
    }

    /// <summary> 武力总加成 </summary>
    public int GetAddForce()
    {
        // Same sum as the force part of GetAddValue but in raw integer units, not divided by 100.
        int value = 0;
        //之前等级的增幅
        for (int i = 1; i < _level; i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4星 
                {
                    value += info._forceAdd;
                }
            }
        }
        //当前等级的增幅点
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info != null)
            {
                WSTechnologyInfo techInfo = Game.getGame()._wsTechnologyContainer.GetPrototype(_armyType, _level, info._techType, info._star);
                value += techInfo._forceAdd;
            }
        }
        return value;
    }

    /// <summary> 智力总加成 </summary>
    public int GetAddIntellect()
    {
        // Same pattern for intellect, in raw integer units.
        int value = 0;
        //之前等级的增幅
        for (int i = 1; i < _level; i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4星 
                {
                    value += info._intellectAdd;
                }
            }
        }
        //当前等级的增幅点
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info != null)
            {
                WSTechnologyInfo techInfo = Game.getGame()._wsTechnologyContainer.GetPrototype(_armyType, _level, info._techType, info._star);
                value += techInfo._intellectAdd;
            }
        }
        return value;
    }

    /// <summary> 兵力总加成 </summary>
    public int GetAddTroops()
    {
        // Same pattern for troops, in raw integer units.
        int value = 0;
        //之前等级的增幅
        for (int i = 1; i < _level; i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4级满了 
                {
                    value += info._troopsAdd;
                }
            }
        }
        //当前等级的增幅点
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info != null)
            {
                WSTechnologyInfo techInfo = Game.getGame()._wsTechnologyContainer.GetPrototype(_armyType, _level, info._techType, info._star);
                value += techInfo._troopsAdd;
            }
        }
        return value;
    }

    /// <summary> 克制总加成 </summary>
    public int GetAddRestrain()
    {
        // Restrain follows the same pattern of lower levels plus current units.
        int value = 0;
        //之前等级的增幅
        for (int i = 1; i < _level; i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4级满了 
                {
                    value += info._restrainAdd;
                }
            }
        }
        //当前等级的增幅点
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info != null)
            {
                WSTechnologyInfo techInfo = Game.getGame()._wsTechnologyContainer.GetPrototype(_armyType, _level, info._techType, info._star);
                value += techInfo._restrainAdd;
            }
        }
        return value;
    }

    /// <summary> 当前全级克制总加成 </summary>
    public int GetAllRestrain()
    {
        int value = 0;
        // Sums the 4-star entries of every level up to the container's max level, regardless of
        // _level, giving the fully upgraded total.
        for (int i = 1; i <= Game.getGame()._wsTechInfoContainer.GetMaxLevel(); i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4级满了 
                {
                    value += info._restrainAdd;
                }
            }
        }
        return value;
    }

    /// <summary> 提升总加成 </summary>
    public int GetAddAdvance()
    {
        int value = 0;
        //之前等级的增幅
        for (int i = 1; i < _level; i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4级满了 
                {
                    value += info._advanceAdd;
                }
            }
        }
        //当前等级的增幅点
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info != null)
            {
                WSTechnologyInfo techInfo = Game.getGame()._wsTechnologyContainer.GetPrototype(_armyType, _level, info._techType, info._star);
                value += techInfo._advanceAdd;
            }
        }
        return value;
    }

    /// <summary> 当前全级提升总加成 </summary>
    public int GetAllAdvance()
    {
        int value = 0;
        // Same full-range sum as GetAllRestrain, for the advance bonus.
        for (int i = 1; i <= Game.getGame()._wsTechInfoContainer.GetMaxLevel(); i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            foreach (WSTechnologyInfo info in infoList)
            {
                if (info._star == 4)    //4级满了 
                {
                    value += info._advanceAdd;
                }
            }
        }
        return value;
    }

    /// <summary> 当前等级的名称 </summary>
    public string GetCurName()
    {
        string name = string.Empty;
        if (_baseInfo != null)
        {
            // Picks the name for this army type from the current base info; other army types or
            // missing base info give an empty string.
            switch (_armyType)
            {
                case ArmyType.ARMY_TYPE_QIANG: name = _baseInfo._nameQiang; break;
                case ArmyType.ARMY_TYPE_GONG: name = _baseInfo._nameGong; break;
                case ArmyType.ARMY_TYPE_QI: name = _baseInfo._nameQi; break;
            }
        }
        return name;
    }

    /// <summary> 下一级的名称 </summary>
    public string GetNextName()
    {
        string name = string.Empty;
        // When no prototype exists for level + 1, as at the top level, the name stays empty.
        WSTechInfo info = Game.getGame()._wsTechInfoContainer.GetPrototype(_level + 1);
        if (info != null)
        {
            switch (_armyType)
            {
                case ArmyType.ARMY_TYPE_QIANG: name = info._nameQiang; break;
                case ArmyType.ARMY_TYPE_GONG: name = info._nameGong; break;
                case ArmyType.ARMY_TYPE_QI: name = info._nameQi; break;
            }
        }
        return name;
    }


    public string GetTextureName()
    {
        string textureName = string.Empty;
        // The path depends on army type only; other types give an empty string.
        switch (_armyType)
        {
            case ArmyType.ARMY_TYPE_QIANG: textureName = "/package_image_army/qiangbing1"; break;
            case ArmyType.ARMY_TYPE_GONG: textureName = "/package_image_army/gongbing1"; break;
            case ArmyType.ARMY_TYPE_QI: textureName = "/package_image_army/qibing1"; break;
        }
        return textureName;
    }

    /// <summary> 科技达到可升级状态 四个单位都满级 </summary>
    public bool shouldUpgrade()
    {
        // An empty unit list leaves the flag true, so a level with no units counts as ready.
        bool flag = true;
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info == null || info._star < 4)
            {
                flag = false;
                break;
            }
        }
        return flag;
    }

    public float GetCollectProgress()
    {
        int star = 0;
        //之前等级
        for (int i = 1; i < _level; i++)
        {
            List<WSTechnologyInfo> infoList = Game.getGame()._wsTechnologyContainer.GetListByLevelArmytype(i, _armyType);
            // Every entry of a lower level adds one to the count, regardless of its star value.
            star += infoList.Count;
        }
        //当前等级
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info != null)
            {
                star += info._star;
            }
        }
        // Divides by one third of all technology prototypes, using integer division. Example: 120
        // prototypes give 40, so a count of 30 returns 0.75.
        return (star * 1.0f / (Game.getGame()._wsTechnologyContainer._prototypeList.Count / 3));
    }

    public bool IsAdvanceOpen()
    {
        // Level 2 and above return true; level 1 or below returns false.
        if (_level >= 2)
        {
            return true;
        }
        return false;
    }

    /// <summary> 达到下一级的需求数量 </summary>
    public int GetMostStoneNeed()
    {
        // Same completeness test as shouldUpgrade: every unit present and at 4 stars.
        bool canUpgrade = true;
        foreach (WSTechnologyInfo info in _unitList)
        {
            if (info == null || info._star < 4)
            {
                canUpgrade = false;
                break;
            }
        }
        if (canUpgrade)
        {
            // -1 marks a type that is complete at the top level, with no further upgrade cost.
            if (_level < Game.getGame()._wsTechInfoContainer.GetMaxLevel())
            {
                return Game.getGame()._wsTechUpgradeContainer.GetUpgradeCost(_level + 1); //升级需要
            }
            else
            {
                return -1;
            }
        }
        else
        {
            // While any unit is below 4 stars, the strengthen cost of the current level is
            // returned instead of the upgrade cost.
            return Game.getGame()._wsTechUpgradeContainer.GetStrengthenCost(_level);  //强化需要
        }
    }

    /// <summary> 科技背景类型 </summary>
    public string GetSpBackground()
    {
        string spName = string.Empty;
        // _baseInfo must be set before calling; a quality not listed gives an empty name.
        switch (_baseInfo._qualityType)
        {
            case QualityType.QUALITY_TYPE_GREEN: spName = "sp_kejia"; break;
            case QualityType.QUALITY_TYPE_BLUE: spName = "sp_kejib"; break;
            case QualityType.QUALITY_TYPE_PURPLE: spName = "sp_kejic"; break;
            case QualityType.QUALITY_TYPE_ORANGE: spName = "sp_kejid"; break;
            case QualityType.QUALITY_TYPE_RED: spName = "sp_kejie"; break;
        }
        return spName;
    }

    /// <summary> 科技类型 </summary>
    public string GetSpType()
    {
        string spName = string.Empty;
        switch (_baseInfo._qualityType)
        {
            case QualityType.QUALITY_TYPE_GREEN: spName = "sp_category_green"; break;
            case QualityType.QUALITY_TYPE_BLUE: spName = "sp_category_blue"; break;
            case QualityType.QUALITY_TYPE_PURPLE: spName = "sp_category_purple"; break;
            case QualityType.QUALITY_TYPE_ORANGE: spName = "sp_category_orange"; break;
            // Red reuses the orange category sprite.
            case QualityType.QUALITY_TYPE_RED: spName = "sp_category_orange"; break;
        }
        return spName;
    }
}
