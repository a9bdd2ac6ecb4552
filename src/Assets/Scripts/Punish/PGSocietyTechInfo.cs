/*
 * Keeps the legion's normal and war technologies, each holding a server level and experience plus
 * its prototype from the game containers. Init copies id, level and experience from a
 * SociatyTechInfo and looks the prototype up by id, so it must run before any getter. The
 * description, cost and talent getters map a level to data by its position in _levelList and read
 * the parallel list at that position. They use _level for the current state and _level + 1 for the
 * next. War technologies map levels to talent ids, which GetWarTalentList gathers across all war
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using ixteTro;

/// <summary> 军团科技 </summary>
public class PGSocietyTechInfo
{
    public List<PGSocietyTechNormalInfo> _normalList = new List<PGSocietyTechNormalInfo>();
    public List<PGSocietyTechWarInfo> _warList = new List<PGSocietyTechWarInfo>();

    public PGSocietyTechInfo()
    { }

    public PGSocietyTechNormalInfo FindNormal(int techId)
    {
        foreach (PGSocietyTechNormalInfo info in _normalList)
        {
            if (info._id == techId)
            {
                return info;
            }
        }
        return null;
    }

    public PGSocietyTechWarInfo FindWar(int techId)
    {
        foreach (PGSocietyTechWarInfo info in _warList)
        {
            if (info._id == techId)
            {
                return info;
            }
        }
        return null;
    }

    public List<CTalentInfo> GetWarTalentList()
    {
        List<CTalentInfo> infoList = new List<CTalentInfo>();
        foreach (PGSocietyTechWarInfo info in _warList)
        {
            // Entries whose current level has no talent return null and are left out, so the
            // result can be shorter than _warList.
            CTalentInfo talentInfo = info.GetCurTalent();
            if (talentInfo != null)
            {
                infoList.Add(talentInfo);
            }
        }
        return infoList;
    }
}

/// <summary> 一般科技 </summary>
public class PGSocietyTechNormalInfo
{
    public int _id;
    public int _level;
    public int _curExp;
    public WSSocietyTechNormal _baseInfo;

    public PGSocietyTechNormalInfo()
    { }

    public void Init(SociatyTechInfo info)
    {
        _id = info.id;
        _level = info.level;
        _curExp = info.curExp;
        // If the id has no prototype, _baseInfo stays null and the getters report max level, empty
        // text or 0.
        _baseInfo = Game.getGame()._wsSocietyTechNormalContainer.GetPrototype(_id);
    }

    /// <summary> 已到升级上限 </summary>
    public bool IsMaxLevel()
    {
        if (_baseInfo == null || _baseInfo._levelList.Count <= 0)
        {
            return true;
        }
        // The last entry is taken as the top level, which relies on _levelList being ascending;
        // with levels 1 to 10, level 10 and above report max.
        int max = _baseInfo._levelList[_baseInfo._levelList.Count - 1];
        if (_level >= max)
        {
            return true;
        }
        return false;
    }

    public int GetMaxExp()
    {
        if (_baseInfo != null)
        {
            // The cost is keyed by the next level, so at the top level no index is found and 0 is
            // returned.
            int index = _baseInfo._levelList.IndexOf(_level + 1);
            if (index >= 0 && index < _baseInfo._upgradeCostList.Count)
            {
                return _baseInfo._upgradeCostList[index];
            }
        }
        return 0;
    }

    /// <summary> 前半段 百分之50的经验是本人贡献 </summary>
    public bool IsBeforeHalfLevel()
    {
        if (_baseInfo == null || _baseInfo._levelList.Count <= 0)
        {
            return true;
        }
        int max = _baseInfo._levelList[_baseInfo._levelList.Count - 1];
        // max / 2 is integer division: a top level of 10 gives true for levels 0 to 4, and a top
        // level of 9 gives true for levels 0 to 3.
        if (_level < max / 2)
        {
            return true;
        }
        return false;
    }

    /// <summary> 当前描述 </summary>
    public string GetCurDescripe()
    {
        string describe = string.Empty;
        if (_baseInfo != null)
        {
            int index = _baseInfo._levelList.IndexOf(_level);
            if (index >= 0 && index < _baseInfo._descripList.Count)
            {
                describe = _baseInfo._descripList[index];
            }
        }
        return describe;
    }

    /// <summary> 下一级描述 </summary>
    public string GetNextDescripe()
    {
        string describe = string.Empty;
        if (_baseInfo != null)
        {
            // Uses _level + 1, so at the top level this returns an empty string.
            int index = _baseInfo._levelList.IndexOf(_level + 1);
            if (index >= 0 && index < _baseInfo._descripList.Count)
            {
                describe = _baseInfo._descripList[index];
            }
        }
        return describe;
    }
}

/// <summary> 战争科技 </summary>
public class PGSocietyTechWarInfo
{
    public int _id;
    public int _level;
    public int _curExp;
    public WSSocietyTechWar _baseInfo;

    public PGSocietyTechWarInfo()
    { }

    public void Init(SociatyTechInfo info)
    {
        _id = info.id;
        _level = info.level;
        _curExp = info.curExp;
        _baseInfo = Game.getGame()._wsSocietyTechWarContainer.GetPrototype(_id);
    }

    /// <summary> 已到升级上限 </summary>
    public bool IsMaxLevel()
    {
        if (_baseInfo == null || _baseInfo._levelList.Count <= 0)
        {
            return true;
        }
        // Same cap rule as the normal technology: the last level entry is the top level.
        int max = _baseInfo._levelList[_baseInfo._levelList.Count - 1];
        if (_level >= max)
        {
            return true;
        }
        return false;
    }

    public int GetMaxExp()
    {
        if (_baseInfo != null)
        {
            int index = _baseInfo._levelList.IndexOf(_level + 1);
            if (index >= 0 && index < _baseInfo._upgradeCostList.Count)
            {
                return _baseInfo._upgradeCostList[index];
            }
        }
        return 0;
    }

    /// <summary> 前半段 百分之50的经验是本人贡献 </summary>
    public bool IsBeforeHalfLevel()
    {
        if (_baseInfo == null || _baseInfo._levelList.Count <= 0)
        {
            return true;
        }
        int max = _baseInfo._levelList[_baseInfo._levelList.Count - 1];
        // Same integer halving as the normal technology, so odd top levels round the halfway point
        // down.
        if (_level < max / 2)
        {
            return true;
        }
        return false;
    }

    /// <summary> 当前描述 </summary>
    public string GetCurDescripe()
    {
        string describe = string.Empty;
        if (_baseInfo != null)
        {
            int index = _baseInfo._levelList.IndexOf(_level);
            if (index >= 0 && index < _baseInfo._talentList.Count)
            {
                // The level's talent id is resolved through the talent container to read its
                // description; an unknown talent id leaves the text empty.
                WSTalentInfo talentInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(_baseInfo._talentList[index]);
                if (talentInfo != null)
                {
                    describe = talentInfo._describe;
                }
            }
        }
        return describe;
    }

    /// <summary> 下一级描述 </summary>
    public string GetNextDescripe()
    {
        string describe = string.Empty;
        if (_baseInfo != null)
        {
            int index = _baseInfo._levelList.IndexOf(_level + 1);
            if (index >= 0 && index < _baseInfo._talentList.Count)
            {
                WSTalentInfo talentInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(_baseInfo._talentList[index]);
                if (talentInfo != null)
                {
                    describe = talentInfo._describe;
                }
            }
        }
        return describe;
    }

    public CTalentInfo GetCurTalent()
    {
        if (_baseInfo == null)
        {
            return null;
        }
        int index = _baseInfo._levelList.IndexOf(_level);
        if (index >= 0 && index < _baseInfo._talentList.Count)
        {
            // A new CTalentInfo is built on every call from the talent id at the current level's
            // position.
            return new CTalentInfo(_baseInfo._talentList[index], 0);
        }
        return null;
    }
}
