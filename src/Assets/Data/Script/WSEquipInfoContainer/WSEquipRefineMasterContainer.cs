/*
 * Holds refine master tiers loaded from XML. Each tier covers an inclusive range of levels and
 * grants a list of talent ids. GetPrototype finds the tier that holds a level, and GetNext finds
 * the tier that starts right after it. InitMaxLevel records the largest tier _level; it must be
 * called after LoadData, which leaves it at 0.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSEquipRefineMasterInfo
{
    public int _id;
    public int _level;
    public int _minLevel;
    public int _maxLevel;
    public List<int> _talents = new List<int>();
}
public class WSEquipRefineMasterContainer
{
    public int _maxLevel;
    public List<WSEquipRefineMasterInfo> _prototypeList = new List<WSEquipRefineMasterInfo>();

    /// <summary>
    /// Returns the first tier with _minLevel &lt;= level &lt;= _maxLevel. A level in a gap or
    /// beyond every range gives null.
    /// </summary>
    public WSEquipRefineMasterInfo GetPrototype(int level)
    {
        foreach (WSEquipRefineMasterInfo eInfo in _prototypeList)
        {
            if (level >= eInfo._minLevel && level <= eInfo._maxLevel)
            {
                return eInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// The next tier is the one whose _minLevel equals the current tier's _maxLevel + 1. For level
    /// 7 in tier 5-9, that is the tier starting at 10. Returns null if level is not covered or no
    /// tier starts right after.
    /// </summary>
    public WSEquipRefineMasterInfo GetNext(int level)
    {
        WSEquipRefineMasterInfo bInfo = GetPrototype(level);
        if (bInfo == null)
            return null;
        foreach (WSEquipRefineMasterInfo eInfo in _prototypeList)
        {
            if (eInfo._minLevel == bInfo._maxLevel + 1)
                return eInfo;
        }
        return null;
    }

    /// <summary>
    /// Takes the largest tier _level, not the range bound _maxLevel, starting from 0.
    /// </summary>
    public void InitMaxLevel()
    {
        _maxLevel = 0;
        foreach (WSEquipRefineMasterInfo eInfo in _prototypeList)
        {
            if (eInfo._level > _maxLevel)
            {
                _maxLevel = eInfo._level;
            }
        }
    }

    #region LoadData
    public static WSEquipRefineMasterContainer LoadData(TextAsset textAsset)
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
        WSEquipRefineMasterContainer _WSEquipUpgradeContainer = new WSEquipRefineMasterContainer();
        WSEquipRefineMasterInfo _EquipInfo;
        foreach (XmlElement Item in Root)
        {
            _EquipInfo = new WSEquipRefineMasterInfo();
            _EquipInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _EquipInfo._level = WSXmlTools.XmlGetInt(Item, "level");
            _EquipInfo._minLevel = WSXmlTools.XmlGetInt(Item, "minLevel");
            _EquipInfo._maxLevel = WSXmlTools.XmlGetInt(Item, "maxLevel");
            // Talent entries of -1 are skipped, so only real ids reach _talents.
            int[] talents = WSXmlTools.XmlGetIntArray(Item, "addTalents");
            for (int i = 0; i < talents.Length; ++i)
            {
                if (talents[i] != -1)
                {
                    _EquipInfo._talents.Add(talents[i]);
                }
            }
            _WSEquipUpgradeContainer._prototypeList.Add(_EquipInfo);
        }

        return _WSEquipUpgradeContainer;
    }
    #endregion
}
