/*
 * Loads per-level settings from an XML list and finds the row for a given level. GetPrototype
 * matches on _level rather than list position, so rows may appear in any order. A level with no
 * row gives null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyInfo
{
    public int _level;
    public int _maxCount;
    public int _upgradeCost;
    public int _shopUpgradeCost;
    public float _shopDiscount;
    public int _workUpgradeCost;
}

public class WSSocietyInfoContainer
{
    public List<WSSocietyInfo> _prototypeList = new List<WSSocietyInfo>();
    public WSSocietyInfo GetPrototype(int level)
    {
        foreach (WSSocietyInfo prototype in _prototypeList)
        {
            // If two rows share a level, the first one in file order is returned.
            if (prototype._level == level)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                doc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception ex)
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }

        WSSocietyInfoContainer container = new WSSocietyInfoContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietyInfo info = new WSSocietyInfo();
            info._level = WSXmlTools.XmlGetInt(xmlElement, "level");
            // The XML keys are not the field names: countLimit, upCost, shopUpeCost (spelled that
            // way) and workUpCost fill _maxCount, _upgradeCost, _shopUpgradeCost and
            // _workUpgradeCost.
            info._maxCount = WSXmlTools.XmlGetInt(xmlElement, "countLimit");
            info._upgradeCost = WSXmlTools.XmlGetInt(xmlElement, "upCost");
            info._shopUpgradeCost = WSXmlTools.XmlGetInt(xmlElement, "shopUpeCost");
            info._workUpgradeCost = WSXmlTools.XmlGetInt(xmlElement, "workUpCost");
            // This is the only value read as a float; every other field is an integer.
            info._shopDiscount = WSXmlTools.XmlGetFloat(xmlElement, "shopDiscount");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
