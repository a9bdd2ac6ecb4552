/*
 * Holds strengthen master tiers loaded from XML. Each tier covers an inclusive range of levels and
 * carries flat bonuses to force, intellect, troops and morale. GetPrototype finds the tier that
 * holds a level, and GetNext finds the tier that begins just past it. InitMaxLevel stores the
 * largest tier _level and must run after LoadData.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSEquipStrengthenMasterInfo
{
    public int _id;
    public int _level;
    public int _minLevel;
    public int _maxLevel;
    public int _addForce;
    public int _addIntellect;
    public int _addTroops;
    public int _addMorale;
}
public class WSEquipStrengthenMasterContainer
{
    /// <summary>
    /// Largest tier _level. It stays 0 until InitMaxLevel runs.
    /// </summary>
    public int _maxLevel;
    public List<WSEquipStrengthenMasterInfo> _prototypeList = new List<WSEquipStrengthenMasterInfo>();

    /// <summary>
    /// Returns the first tier whose inclusive range holds level. A level in a gap or outside every
    /// range gives null.
    /// </summary>
    public WSEquipStrengthenMasterInfo GetPrototype(int level)
    {
        foreach (WSEquipStrengthenMasterInfo eInfo in _prototypeList)
        {
            if (level >= eInfo._minLevel && level <= eInfo._maxLevel)
            {
                return eInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the current tier, then the tier whose _minLevel is exactly its _maxLevel + 1. For
    /// level 12 in tier 10-19, that is the tier starting at 20. Returns null when level has no tier
    /// or the next range does not follow on directly.
    /// </summary>
    public WSEquipStrengthenMasterInfo GetNext(int level)
    {
        WSEquipStrengthenMasterInfo bInfo = GetPrototype(level);
        if (bInfo == null)
            return null;
        foreach (WSEquipStrengthenMasterInfo eInfo in _prototypeList)
        {
            if (eInfo._minLevel == bInfo._maxLevel + 1)
                return eInfo;
        }
        return null;
    }

    /// <summary>
    /// Compares tier _level, not range bounds, starting from 0. An empty list gives 0.
    /// </summary>
    public void InitMaxLevel()
    {
        _maxLevel = 0;
        foreach (WSEquipStrengthenMasterInfo eInfo in _prototypeList)
        {
            if (eInfo._level > _maxLevel)
            {
                _maxLevel = eInfo._level;
            }
        }
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse. The container is built only
    /// after the parse succeeds.
    /// </summary>
    public static WSEquipStrengthenMasterContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }
        XmlElement Root = (XmlElement)xmlDoc["list"];
        WSEquipStrengthenMasterContainer _WSEquipUpgradeContainer = new WSEquipStrengthenMasterContainer();
        WSEquipStrengthenMasterInfo _EquipInfo;
        foreach (XmlElement Item in Root)
        {
            _EquipInfo = new WSEquipStrengthenMasterInfo();
            _EquipInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _EquipInfo._level = WSXmlTools.XmlGetInt(Item, "level");
            _EquipInfo._minLevel = WSXmlTools.XmlGetInt(Item, "minLevel");
            _EquipInfo._maxLevel = WSXmlTools.XmlGetInt(Item, "maxLevel");
            _EquipInfo._addForce = WSXmlTools.XmlGetInt(Item, "addForce");
            _EquipInfo._addIntellect = WSXmlTools.XmlGetInt(Item, "addIntellect");
            _EquipInfo._addTroops = WSXmlTools.XmlGetInt(Item, "addTroops");
            _EquipInfo._addMorale = WSXmlTools.XmlGetInt(Item, "addMorale");
            _WSEquipUpgradeContainer._prototypeList.Add(_EquipInfo);
        }

        return _WSEquipUpgradeContainer;
    }
    #endregion
}
