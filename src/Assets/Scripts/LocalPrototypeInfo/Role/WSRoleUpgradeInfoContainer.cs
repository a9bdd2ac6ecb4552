/*
 * Loads the role level table from an XML list, one row per level, giving its experience, strength
 * cap, and card and equipment level caps. Lookups scan the rows by _level. For an unknown level,
 * GetPrototype logs an error and falls back to the first row, while the single-value getters
 * return 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSRoleUpgradeInfo
{
    public int _level;                                                              // 角色等级

    public int _exp;                                                                // 经验

    /// <summary>
    /// Read from the powermax element.
    /// </summary>
    public int _maxStrength;
    public int _cardLevelMax;
    public int _equipLevelMax;
}

public class WSRoleUpgradeContainer
{
    public List<WSRoleUpgradeInfo> _prototypeList = new List<WSRoleUpgradeInfo>();

    /// <summary>
    /// The fallback is the first row in file order, not the lowest level. With an empty list, the
    /// index access throws ArgumentOutOfRangeException.
    /// </summary>
    public WSRoleUpgradeInfo GetPrototype(int level)
    {
        foreach (WSRoleUpgradeInfo info1 in _prototypeList)
        {
            if (info1._level == level)
                return info1;
        }

        Debuger.LogError("角色等级有误 level=" + level);

        return _prototypeList[0];
    }

    /// <summary>
    /// Returns the exp of the matching row, or 0 for a level that is not in the table.
    /// </summary>
    public int GetMaxExp(int level)
    {
        foreach (WSRoleUpgradeInfo info1 in _prototypeList)
        {
            if (info1._level == level)
                return info1._exp;
        }
        return 0;
    }

    public int GetMaxStrength(int level)
    {
        foreach (WSRoleUpgradeInfo info1 in _prototypeList)
        {
            if (info1._level == level)
                return info1._maxStrength;
        }
        return 0;
    }

    /// <summary>
    /// Starts from 1, so an empty list, or a table holding only level 1, gives 1. For levels 1 to
    /// 60 in any order it returns 60.
    /// </summary>
    public int GetMaxLevel()
    {
        int max = 1;
        foreach (WSRoleUpgradeInfo curInfo in _prototypeList)
        {
            if (curInfo._level > max)
            {
                max = curInfo._level;
            }
        }

        return max;
    }



    public static WSRoleUpgradeContainer LoadData(TextAsset textAsset)
    {


        WSRoleUpgradeContainer container1 = new WSRoleUpgradeContainer();

        XmlDocument document1 = new XmlDocument();
        document1.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                document1.LoadXml(textAsset.text);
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

        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSRoleUpgradeInfo info2 = new WSRoleUpgradeInfo();
            info2._level = WSXmlTools.XmlGetInt(element2, "lv");
            info2._exp = WSXmlTools.XmlGetInt(element2, "exp");
            info2._maxStrength = WSXmlTools.XmlGetInt(element2, "powermax");
            info2._cardLevelMax = WSXmlTools.XmlGetInt(element2, "cardLevelMax");
            info2._equipLevelMax = WSXmlTools.XmlGetInt(element2, "equipLevelMax");
            container1._prototypeList.Add(info2);
        }

        return container1;
    }
}
