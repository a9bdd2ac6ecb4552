/*
 * Builds read-only lookup tables from XML text assets: each LoadData parses the asset, walks the
 * child elements of the root "list" element and turns each one into an info object, read field by
 * field through WSXmlTools. LoadData returns null when the asset is null or the text does not
 * parse, so callers must check for null before using the container. Lookups scan the list in order
 * and return the first match or null. Some info objects fetch related rows from other containers
 * held by Game.getGame(), so those containers must be loaded before the related getters are read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using ixteTro;


/// <summary>
/// 英雄开荒物品信息
/// </summary>
public class WSFiefItemInfo
{
    public int _id;
    public string _name;
    public string _icon;
    /// <summary>
    /// Filled by casting the int stored under "quality" to the enum, with no range check, so any
    /// number in the data becomes an enum value.
    /// </summary>
    public WSFiefQuality _quality;
    public int _openLevel;
    public int _position;
    public int _baseOutput;
    /// <summary>
    /// Read from the "lvOutputAdd" entry, not one named after the field.
    /// </summary>
    public int _levelOutputAdd;
    public int _baseStorage;
    /// <summary>
    /// Read from the "lvStorageAdd" entry.
    /// </summary>
    public int _levelStorageAdd;
    /// <summary>
    /// Read from the "minGainTime" entry.
    /// </summary>
    public int _minTime;
}

/// <summary>
/// 英雄开荒物品container
/// </summary>
public class WSFiefItemContainer
{
    /// <summary>
    /// Kept in file order; ids are not checked for duplicates, and GetPrototype returns the first
    /// row with a given id.
    /// </summary>
    public List<WSFiefItemInfo> _prototypeList = new List<WSFiefItemInfo>();

    /// <summary>
    /// Linear scan, so each call costs time in proportion to the number of rows; returns null when
    /// no row has the id.
    /// </summary>
    public WSFiefItemInfo GetPrototype(int id)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._id == id)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Reads every child of "list" into one WSFiefItemInfo; a null asset or a parse exception
    /// (logged with its text) gives null rather than an empty container.
    /// </summary>
    public static WSFiefItemContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                // LoadXml throws on malformed text, which the catch below turns into a logged
                // error and a null result.
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSFiefItemContainer wsContainer = new WSFiefItemContainer();

        // The document's root element must be named "list"; the loop below enumerates its children
        // and casts each one to XmlElement.
        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSFiefItemInfo wsFiefItemInfo = new WSFiefItemInfo();

            wsFiefItemInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            wsFiefItemInfo._name = WSXmlTools.XmlGetStr(iObj, "name");
            wsFiefItemInfo._icon = WSXmlTools.XmlGetStr(iObj, "icon");
            wsFiefItemInfo._quality = (WSFiefQuality)WSXmlTools.XmlGetInt(iObj, "quality");
            wsFiefItemInfo._openLevel = WSXmlTools.XmlGetInt(iObj, "openLevel");
            wsFiefItemInfo._position = WSXmlTools.XmlGetInt(iObj, "position");
            wsFiefItemInfo._baseOutput = WSXmlTools.XmlGetInt(iObj, "baseOutput");
            wsFiefItemInfo._levelOutputAdd = WSXmlTools.XmlGetInt(iObj, "lvOutputAdd");
            wsFiefItemInfo._baseStorage = WSXmlTools.XmlGetInt(iObj, "baseStorage");
            wsFiefItemInfo._levelStorageAdd = WSXmlTools.XmlGetInt(iObj, "lvStorageAdd");
            wsFiefItemInfo._minTime = WSXmlTools.XmlGetInt(iObj, "minGainTime");
            
            wsContainer._prototypeList.Add(wsFiefItemInfo);
        }
        return wsContainer;
    }
}


/// <summary>
/// 英雄开荒物品升级信息
/// </summary>
public class WSFiefItemUpgradeInfo
{
    public int _id;
    public WSFiefQuality _quality;
    public int _level;
    public WSFiefUpgradeCosttype _costType;
    public int _costNum;
}

/// <summary>
/// 英雄开荒物品升级container
/// </summary>
public class WSFiefItemUpgradeContainer
{
    /// <summary>
    /// One row per quality and level pair; nothing stops the data from repeating a pair, and
    /// lookups use the first one.
    /// </summary>
    public List<WSFiefItemUpgradeInfo> _prototypeList = new List<WSFiefItemUpgradeInfo>();

    /// <summary>
    /// Both quality and level must match; for example, quality 2 at level 3 finds only the row with
    /// quality 2 and level 3, and null comes back when the pair is absent.
    /// </summary>
    public WSFiefItemUpgradeInfo GetPrototype(WSFiefQuality quality, int level)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._quality == quality && _prototypeList[i]._level == level)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Starts from 0 and keeps the largest level seen for the quality. For levels 1, 2 and 3 it
    /// returns 3; with no rows for the quality, or only levels at or below 0, it returns 0.
    /// </summary>
    public int GetMaxLevelByQuality(WSFiefQuality quality)
    {
        int maxLevel = 0;
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._quality == quality
                && _prototypeList[i]._level > maxLevel)
            {
                maxLevel = _prototypeList[i]._level;
            }
        }

        return maxLevel;
    }

    /// <summary>
    /// Same load pattern as the item table: null for a missing asset or bad XML, otherwise one row
    /// per child of "list".
    /// </summary>
    public static WSFiefItemUpgradeContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSFiefItemUpgradeContainer wsContainer = new WSFiefItemUpgradeContainer();

        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSFiefItemUpgradeInfo wsFiefItemUpgradeInfo = new WSFiefItemUpgradeInfo();

            wsFiefItemUpgradeInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            wsFiefItemUpgradeInfo._quality = (WSFiefQuality)WSXmlTools.XmlGetInt(iObj, "quality");
            wsFiefItemUpgradeInfo._level = WSXmlTools.XmlGetInt(iObj, "level");
            // The int under "costType" is cast to the enum with no range check.
            wsFiefItemUpgradeInfo._costType = (WSFiefUpgradeCosttype)WSXmlTools.XmlGetInt(iObj, "costType");
            wsFiefItemUpgradeInfo._costNum = WSXmlTools.XmlGetInt(iObj, "costNum");

            wsContainer._prototypeList.Add(wsFiefItemUpgradeInfo);
        }
        return wsContainer;
    }
}




/// <summary>
/// 行侠仗义npc信息
/// </summary>
public class WSFiefNpcInfo
{
    public int _id;
    public string _name;
    public string _icon;
    /// <summary>
    /// Empty after LoadData; only InitGuardList fills it, so call that once the stage unit
    /// container is loaded.
    /// </summary>
    public List<WSStageUnitInfo> _guardList = new List<WSStageUnitInfo>();
    /// <summary>
    /// Clears the list before refilling it, so repeated calls rebuild it without duplicates. It
    /// keeps every stage unit whose _stageID equals this NPC's _id, in the order of the global
    /// list.
    /// </summary>
    public void InitGuardList()
    {
        _guardList.Clear();
        // Reads the global stage unit container, which must already be loaded when this runs.
        foreach (WSStageUnitInfo tempStageUnit in Game.getGame()._wsStageUnitContainer._prototypeList)
        {
            if (tempStageUnit._stageID == _id)
            {
                _guardList.Add(tempStageUnit);
            }
        }
    }

    /// <summary>
    /// Maps each guard's _generalID to a general NPC prototype and returns a new list each call.
    /// Guards whose general is not found are dropped, so the result can be shorter than _guardList.
    /// </summary>
    public List<WSGeneralNpcInfo> GetGuardList()
    {
        List<WSGeneralNpcInfo> list = new List<WSGeneralNpcInfo>();
        foreach (WSStageUnitInfo item in _guardList)
        {
            WSGeneralNpcInfo generalInfo = Game.getGame()._wsGeneralNpcContainer.GetPrototype(item._generalID);
            if (generalInfo != null)
            {
                list.Add(generalInfo);
            }

        }
        return list;
    }
}

public class WSFiefNpcInfoContainer
{
    /// <summary>
    /// Filled by LoadData with id, name and icon only; each entry's guard list stays empty until
    /// InitGuardList is called on it.
    /// </summary>
    public List<WSFiefNpcInfo> _prototypeList = new List<WSFiefNpcInfo>();

    public WSFiefNpcInfo GetPrototype(int id)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._id == id)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Only the id, name and icon of each element are read; guards come from the stage unit table
    /// through InitGuardList.
    /// </summary>
    public static WSFiefNpcInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSFiefNpcInfoContainer wsContainer = new WSFiefNpcInfoContainer();

        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSFiefNpcInfo wsFiefInfo = new WSFiefNpcInfo();

            wsFiefInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            wsFiefInfo._name = WSXmlTools.XmlGetStr(iObj, "name");
            wsFiefInfo._icon = WSXmlTools.XmlGetStr(iObj, "icon");
            wsContainer._prototypeList.Add(wsFiefInfo);
        }
        return wsContainer;
    }
}


/// <summary>
/// 新手教学武将信息
/// </summary>
public class WSFirstBattleGeneralInfo
{
    public int _id;
    public FirstBattleGeneralType _type;
    public int _dataId;
    public OfficerQualityLevel _qLevel;
    /// <summary>
    /// Built from the two parts of the "formation" position, each cast to int.
    /// </summary>
    public BattleFormation _formation;
    public int _attack;
    public int _hp;
    public TeamType _moveType;
    public int _moveTypeHarm;
    /// <summary>
    /// True only when the stored number is above 0; 1 gives true, while 0 or a negative number
    /// gives false.
    /// </summary>
    public bool _invisible;
    public int _speed;
    public int _baseMorale;
    public int _attackMorale;
    public int _beAttackMorale;
    public int _needMorale;
    public int _skillTalk;
    public int _skillId;
    public int _defenseAttack;
    public int _defenseMagic;

    /// <summary>
    /// Looks up the skill container on every read rather than storing the result, so it reflects
    /// whatever that container holds at the time of the call.
    /// </summary>
    public WSFirstBattleSkillInfo _skillInfo
    {
        get
        {
            return Game.getGame()._wsFirstBattleSkillContainer.GetPrototype(_skillId);
        }
    }
}

/// <summary>
/// 新手教学武将container
/// </summary>
public class WSFirstBattleGeneralContainer
{
    /// <summary>
    /// Rows whose type is SELF go here; rows of any other type go to _enemyList.
    /// </summary>
    public List<WSFirstBattleGeneralInfo> _selfList = new List<WSFirstBattleGeneralInfo>();
    public List<WSFirstBattleGeneralInfo> _enemyList = new List<WSFirstBattleGeneralInfo>();

    public static WSFirstBattleGeneralContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSFirstBattleGeneralContainer wsContainer = new WSFirstBattleGeneralContainer();

        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSFirstBattleGeneralInfo wsInfo = new WSFirstBattleGeneralInfo();

            wsInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            wsInfo._type = (FirstBattleGeneralType)WSXmlTools.XmlGetInt(iObj, "type");
            wsInfo._dataId = WSXmlTools.XmlGetInt(iObj, "dataId");
            wsInfo._qLevel = (OfficerQualityLevel)WSXmlTools.XmlGetInt(iObj, "qLevel");
            Vector2 tempFormation= WSXmlTools.XmlGetPos(iObj, "formation");
            // The casts drop the fraction toward zero; a position of (2.7, 1.0) becomes formation
            // (2, 1).
            wsInfo._formation = new BattleFormation((int)tempFormation.x, (int)tempFormation.y);
            wsInfo._attack = WSXmlTools.XmlGetInt(iObj, "attack");
            wsInfo._hp = WSXmlTools.XmlGetInt(iObj, "hp");
            wsInfo._moveType = (TeamType)WSXmlTools.XmlGetInt(iObj, "moveType");
            wsInfo._moveTypeHarm = WSXmlTools.XmlGetInt(iObj, "moveTypeHarm");
            int invisible = WSXmlTools.XmlGetInt(iObj, "invisible");
            wsInfo._invisible = invisible > 0 ? true : false;
            wsInfo._speed = WSXmlTools.XmlGetInt(iObj, "speed");
            wsInfo._baseMorale = WSXmlTools.XmlGetInt(iObj, "baseMorale");
            // The attack morale comes from "getMorale" and the be-attacked morale from "otMorale",
            // not from names matching the fields.
            wsInfo._attackMorale = WSXmlTools.XmlGetInt(iObj, "getMorale");
            wsInfo._beAttackMorale = WSXmlTools.XmlGetInt(iObj, "otMorale");
            wsInfo._needMorale = WSXmlTools.XmlGetInt(iObj, "needMorale");
            wsInfo._skillTalk = WSXmlTools.XmlGetInt(iObj, "skillTalk");
            wsInfo._skillId = WSXmlTools.XmlGetInt(iObj, "skill");
            wsInfo._defenseAttack = WSXmlTools.XmlGetInt(iObj, "defenseAttack");
            wsInfo._defenseMagic = WSXmlTools.XmlGetInt(iObj, "defenseMagic");

            // Any type other than SELF, including values outside the enum, lands in the enemy
            // list.
            if (wsInfo._type == FirstBattleGeneralType.SELF)
            {
                wsContainer._selfList.Add(wsInfo);
            }
            else
            {
                wsContainer._enemyList.Add(wsInfo);
            }
        }
        return wsContainer;
    }
}

/// <summary>
/// 新手教学信息
/// </summary>
public class WSFirstBattleInfo
{
    public int _beginTalk;
    public int _comboTalk;
    public int _comboSkillId;
    public int _comboSkillBuffId;
    public int _comboHarm;
    public int _comboMorale;
    public int _endTalk;

    /// <summary>
    /// Resolved through the combo skill container each time it is read, using _comboSkillId.
    /// </summary>
    public WSComboSkillInfo ComboSkillInfo
    {
        get
        {
            return Game.getGame()._wsComboSkillInfoContainer.GetPrototype(_comboSkillId);
        }
    }
}

/// <summary>
/// 新手教学container
/// </summary>
public class WSFirstBattleContainer
{
    public List<WSFirstBattleInfo> _prototypeList = new List<WSFirstBattleInfo>();

    /// <summary>
    /// Only the first row is used; any further rows in the data are loaded but never returned here.
    /// Null comes back when the list is empty.
    /// </summary>
    public WSFirstBattleInfo GetPrototype()
    {
        if (_prototypeList.Count>0)
        {
            return _prototypeList[0];
        }
        return null;
    }

    public static WSFirstBattleContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSFirstBattleContainer wsContainer = new WSFirstBattleContainer();

        XmlElement root = xmldoc["list"];

        // Every child becomes a row, but GetPrototype reads only the first one.
        foreach (XmlElement iObj in root)
        {
            WSFirstBattleInfo wsFirstBattleInfo = new WSFirstBattleInfo();

            wsFirstBattleInfo._beginTalk = WSXmlTools.XmlGetInt(iObj, "beginTalk");
            wsFirstBattleInfo._comboTalk = WSXmlTools.XmlGetInt(iObj, "comboTalk");
            wsFirstBattleInfo._comboSkillId = WSXmlTools.XmlGetInt(iObj, "comboSkill");
            wsFirstBattleInfo._comboSkillBuffId = WSXmlTools.XmlGetInt(iObj, "comboSkillBuff");
            wsFirstBattleInfo._comboHarm = WSXmlTools.XmlGetInt(iObj, "comboHarm");
            wsFirstBattleInfo._comboMorale = WSXmlTools.XmlGetInt(iObj, "comboMorale");
            // This entry name starts with a capital E, unlike the other entries read here.
            wsFirstBattleInfo._endTalk = WSXmlTools.XmlGetInt(iObj, "EndTalk");

            wsContainer._prototypeList.Add(wsFirstBattleInfo);
        }
        return wsContainer;
    }
}


/// <summary>
/// 新手游戏技能信息
/// </summary>
public class WSFirstBattleSkillInfo
{
    public int _id;
    public WSFirstBattleSkillType _type;
    /// <summary>
    /// Filled alongside _valueList from separate arrays; nothing checks that the two have the same
    /// length.
    /// </summary>
    public List<int> _timeList = new List<int>();
    public List<int> _valueList = new List<int>();
}

/// <summary>
/// 新手游戏技能container
/// </summary>
public class WSFirstBattleSkillContainer
{
    public List<WSFirstBattleSkillInfo> _prototypeList = new List<WSFirstBattleSkillInfo>();

    public WSFirstBattleSkillInfo GetPrototype(int id)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._id == id)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    public static WSFirstBattleSkillContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSFirstBattleSkillContainer wsContainer = new WSFirstBattleSkillContainer();

        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSFirstBattleSkillInfo wsInfo = new WSFirstBattleSkillInfo();

            wsInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            // The skill type comes from the "target" entry.
            wsInfo._type = (WSFirstBattleSkillType)WSXmlTools.XmlGetInt(iObj, "target");
            // Each number from the "time" array is appended in order, so index i of _timeList
            // lines up with index i of _valueList only if the data lists them in step.
            foreach (int time in WSXmlTools.XmlGetIntArray(iObj, "time"))
            {
                wsInfo._timeList.Add(time);
            }
            foreach (int value in WSXmlTools.XmlGetIntArray(iObj, "value"))
            {
                wsInfo._valueList.Add(value);
            }

            wsContainer._prototypeList.Add(wsInfo);
        }
        return wsContainer;
    }

}

/// <summary>
/// 功能介绍提示（第一次进入某模块提示） 信息
/// </summary>
public class WSFuncIntroInfo
{
    public int _id;
    public string _title;
    public int _talkId;
    public int _openLevel;
}

/// <summary>
/// 功能介绍提示（第一次进入某模块提示） container
/// </summary>
public class WSFuncIntroInfoContainer
{
    /// <summary>
    /// One row per function intro, looked up by _id with a linear scan.
    /// </summary>
    public List<WSFuncIntroInfo> _prototypeList = new List<WSFuncIntroInfo>();

    public WSFuncIntroInfo GetPrototype(int id)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._id == id)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Same pattern as the other loaders: null for a missing asset or unparsable text, otherwise
    /// one WSFuncIntroInfo per child of "list".
    /// </summary>
    public static WSFuncIntroInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSFuncIntroInfoContainer wsContainer = new WSFuncIntroInfoContainer();

        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSFuncIntroInfo wsInfo = new WSFuncIntroInfo();

            wsInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            wsInfo._title = WSXmlTools.XmlGetStr(iObj, "title");
            // The underscore names "talk_id" and "open_level" differ from the camel-case names
            // used by the other tables.
            wsInfo._talkId = WSXmlTools.XmlGetInt(iObj, "talk_id");
            wsInfo._openLevel = WSXmlTools.XmlGetInt(iObj, "open_level");

            wsContainer._prototypeList.Add(wsInfo);
        }
        return wsContainer;
    }
}
