/*
 * Holds per-level equipment upgrade experience values loaded from XML, one column per quality from
 * green to orange. GetPrototype finds a row by exact level. InitMaxLevel must be called after
 * LoadData to set the highest level.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSEquipUpgradeInfo
{
    public int _id;
    public int _level;
    public int _soul;
    public int _greenValue;
    public int _blueValue;
    public int _purpleValue;
    public int _orangeValue;
}
public class WSEquipUpgradeInfoContainer
{
    public int _maxLevel;
    public List<WSEquipUpgradeInfo> _prototypeList = new List<WSEquipUpgradeInfo>();

    /// <summary>
    /// Returns the first row whose _level equals level, or null.
    /// </summary>
    public WSEquipUpgradeInfo GetPrototype(int level)
    {
        foreach (WSEquipUpgradeInfo eInfo in _prototypeList)
        {
            if (eInfo._level == level)
            {
                return eInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the maximum in a local variable and assigns _maxLevel once at the end. The floor is 0,
    /// so an empty list gives 0.
    /// </summary>
    public void InitMaxLevel()
    {
        int max = 0;
        foreach (WSEquipUpgradeInfo eInfo in _prototypeList)
        {
            if (eInfo._level > max)
            {
                max = eInfo._level;
            }
        }
        _maxLevel = max;
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse. Otherwise each child element
    /// adds one row.
    /// </summary>
    public static WSEquipUpgradeInfoContainer LoadData(TextAsset textAsset)
    {
        WSEquipUpgradeInfoContainer wSEquipUpgradeContainer = new WSEquipUpgradeInfoContainer();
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
        WSEquipUpgradeInfo _EquipInfo;
        foreach (XmlElement Item in Root)
        {
            _EquipInfo = new WSEquipUpgradeInfo();
            _EquipInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _EquipInfo._level = WSXmlTools.XmlGetInt(Item, "level");
            // The XML attributes greenExp to orangeExp fill the _greenValue to _orangeValue
            // fields.
            _EquipInfo._greenValue = WSXmlTools.XmlGetInt(Item, "greenExp");
            _EquipInfo._blueValue = WSXmlTools.XmlGetInt(Item, "blueExp");
            _EquipInfo._purpleValue = WSXmlTools.XmlGetInt(Item, "purpleExp");
            _EquipInfo._orangeValue = WSXmlTools.XmlGetInt(Item, "orangeExp");
            wSEquipUpgradeContainer._prototypeList.Add(_EquipInfo);
        }

        return wSEquipUpgradeContainer;
    }
    #endregion
}
