/*
 * Holds per-level refine costs loaded from XML. Each row has an item cost and a money cost for
 * blue, purple and orange quality. GetPrototype picks a row by exact level, and the row's getters
 * pick the column by quality. InitMaxLevel has to be called after LoadData, because LoadData
 * leaves _maxLevel at 0.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSEquipRefineInfo
{
    public int _id;
    public int _level;
    public int _blueItemCost;
    public int _purpleItemCost;
    public int _orangeItemCost;
    public int _blueMoneyCost;
    public int _purpleMoneyCost;
    public int _orangeMoneyCost;

    /// <summary>
    /// Returns the item cost for the given quality. Any quality other than blue, purple or orange
    /// gives 0.
    /// </summary>
    public int GetItemCost(QualityType q)
    {
        int result = 0;
        if (q == QualityType.QUALITY_TYPE_BLUE)
            result = _blueItemCost;
        else if (q == QualityType.QUALITY_TYPE_PURPLE)
            result = _purpleItemCost;
        else if (q == QualityType.QUALITY_TYPE_ORANGE)
            result = _orangeItemCost;
        return result;
    }

    /// <summary>
    /// Returns the money cost for the given quality, using the same choice of column as
    /// GetItemCost. Any other quality gives 0.
    /// </summary>
    public int GetMoneyCost(QualityType q)
    {
        int result = 0;
        if (q == QualityType.QUALITY_TYPE_BLUE)
            result = _blueMoneyCost;
        else if (q == QualityType.QUALITY_TYPE_PURPLE)
            result = _purpleMoneyCost;
        else if (q == QualityType.QUALITY_TYPE_ORANGE)
            result = _orangeMoneyCost;
        return result;
    }

}
public class WSEquipRefineInfoContainer
{
    /// <summary>
    /// Highest refine level, set only by InitMaxLevel.
    /// </summary>
    public int _maxLevel;
    public List<WSEquipRefineInfo> _prototypeList = new List<WSEquipRefineInfo>();

    /// <summary>
    /// Returns the first row whose _level equals level exactly, or null.
    /// </summary>
    public WSEquipRefineInfo GetPrototype(int level)
    {
        foreach (WSEquipRefineInfo eInfo in _prototypeList)
        {
            if (eInfo._level == level)
            {
                return eInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Starts at 0 and takes the largest _level, so an empty list or one with only negative levels
    /// leaves _maxLevel at 0.
    /// </summary>
    public void InitMaxLevel()
    {
        _maxLevel = 0;
        foreach (WSEquipRefineInfo eInfo in _prototypeList)
        {
            if (eInfo._level > _maxLevel)
            {
                _maxLevel = eInfo._level;
            }
        }
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse. The container is created only
    /// after the parse succeeds.
    /// </summary>
    public static WSEquipRefineInfoContainer LoadData(TextAsset textAsset)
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
        WSEquipRefineInfoContainer wSEquipUpgradeContainer = new WSEquipRefineInfoContainer();
        WSEquipRefineInfo _EquipInfo;
        foreach (XmlElement Item in Root)
        {
            _EquipInfo = new WSEquipRefineInfo();
            _EquipInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _EquipInfo._level = WSXmlTools.XmlGetInt(Item, "level");
            _EquipInfo._blueItemCost = WSXmlTools.XmlGetInt(Item, "blueNum");
            _EquipInfo._purpleItemCost = WSXmlTools.XmlGetInt(Item, "purpleNum");
            _EquipInfo._orangeItemCost = WSXmlTools.XmlGetInt(Item, "orangeNum");
            _EquipInfo._blueMoneyCost = WSXmlTools.XmlGetInt(Item, "blueCoin");
            // Purple money cost comes from the attribute spelled "purpCoin", not a
            // "purple"-prefixed name like the others.
            _EquipInfo._purpleMoneyCost = WSXmlTools.XmlGetInt(Item, "purpCoin");
            _EquipInfo._orangeMoneyCost = WSXmlTools.XmlGetInt(Item, "orangeCoin");
            wSEquipUpgradeContainer._prototypeList.Add(_EquipInfo);
        }

        return wSEquipUpgradeContainer;
    }
    #endregion
}
