/*
 * Holds the per-star upgrade table for generals, read from an XML list whose child elements each
 * become one WSGeneralsStar. LoadData returns null when the asset is missing or the text does not
 * parse, logging the parse error. Otherwise it fills the list in file order and tracks the highest
 * star seen in _maxStar. GetPrototypeByStar then finds a star's record by linear scan.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// What raising a general to a star costs and gives (p_upgrade_star.xml, one record per star).
/// </summary>
public class WSGeneralsStar
{
    public int _star;
    public int _limitGeneralsLevel;     // general level needed to reach this star
    public int _costMoney;
    public int _costChipNum;            // chips of the general itself
    public int[] _costItemIds;          // other items, paired with _costItemNums
    public int[] _costItemNums;
    public float[] _attributes;         // percent added to force, intellect, troops
    public int _openTalentCount;        // star talents (WSGeneralInfo._starSkill) active at this star
}

public class WSGeneralsStarContainer
{
    public List<WSGeneralsStar> _prototypeList = new List<WSGeneralsStar>();
    /// <summary>
    /// Highest _star among the loaded records; it stays 0 when no record is loaded.
    /// </summary>
    public int _maxStar = 0;

    /// <summary>
    /// Returns the first record whose _star matches, or null when none has that star, so a star
    /// above _maxStar gives null.
    /// </summary>
    public WSGeneralsStar GetPrototypeByStar(int star)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._star == star)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    public static WSGeneralsStarContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDocument = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmlDocument.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            // A failed parse gives null just like a missing asset, so callers cannot tell the two
            // apart from the result.
            return null;
        }

        WSGeneralsStarContainer container = new WSGeneralsStarContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSGeneralsStar info = new WSGeneralsStar();
            info._star = WSXmlTools.XmlGetInt(element, "star");
            info._limitGeneralsLevel = WSXmlTools.XmlGetInt(element, "limitGeneralsLevel");
            info._costMoney = WSXmlTools.XmlGetInt(element, "costMoney");
            info._costChipNum = WSXmlTools.XmlGetInt(element, "costChipNum");
            info._costItemIds = WSXmlTools.XmlGetIntArray(element, "costItemIds");
            info._costItemNums = WSXmlTools.XmlGetIntArray(element, "costItemNums");
            info._attributes = WSXmlTools.XmlGetFloatArray(element, "attributes");
            info._openTalentCount = WSXmlTools.XmlGetInt(element, "openTalentCount");
            container._prototypeList.Add(info);

            // E.g. records for stars 1, 3 and 2 leave _maxStar at 3, whatever their order in the
            // file.
            if (info._star > container._maxStar)
            {
                container._maxStar = info._star;
            }
        }

        return container;
    }
}
