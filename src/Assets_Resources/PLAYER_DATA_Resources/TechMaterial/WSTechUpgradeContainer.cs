/*
 * Loads technology upgrade costs from XML and looks them up by army level. LoadData returns null
 * for a missing asset or bad XML. Otherwise it appends one WSTechUpgradeInfo per child of the list
 * root, and the two cost getters scan that list in table order.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

// 科技升级表
public class WSTechUpgradeInfo
{
    public int _id;

    public int _armyLevel;

    public int _strengthenNum;

    public int _upgradeNum;

    public WSTechUpgradeInfo()
    {

    }

}

// 科技升级容器
public class WSTechUpgradeContainer
{
    public List<WSTechUpgradeInfo> _prototypeList = new List<WSTechUpgradeInfo>();


    public WSTechUpgradeContainer()
    {

    }

    /// <summary>
    /// 获取强化消耗（贡）
    /// </summary>
    /// <param name="armyLevel">兵员等级</param>
    public int GetStrengthenCost(int armyLevel)
    {
        // The first row with this army level supplies the strengthen cost; a level with no row
        // yields 0.
        foreach (WSTechUpgradeInfo info in _prototypeList)
        {
            if (info._armyLevel == armyLevel)
            {
                return info._strengthenNum;
            }
        }

        return 0;
    }

    /// <summary>
    /// 获取升级消耗（贡）
    /// </summary>
    /// <param name="armyLevel">兵员等级</param>
    public int GetUpgradeCost(int armyLevel)
    {
        // Same lookup as GetStrengthenCost but returns _upgradeNum, also 0 when no row matches.
        foreach (WSTechUpgradeInfo info in _prototypeList)
        {
            if (info._armyLevel == armyLevel)
            {
                return info._upgradeNum;
            }
        }

        return 0;
    }

    // 静态成员 外部通过这个静态函数进行加载
    static public WSTechUpgradeContainer LoadData(TextAsset textAsset)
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

        WSTechUpgradeContainer container = new WSTechUpgradeContainer();

        XmlElement element = xmlDoc["list"];
        foreach (XmlElement ele in element)
        {
            WSTechUpgradeInfo temp = new WSTechUpgradeInfo();
            temp._id = WSXmlTools.XmlGetInt(ele, "id");
            // armyLevel is the key both getters search on, so with duplicate levels only the first
            // row is ever read.
            temp._armyLevel = WSXmlTools.XmlGetInt(ele, "armyLevel");
            temp._strengthenNum = WSXmlTools.XmlGetInt(ele, "strengthenNum");
            temp._upgradeNum = WSXmlTools.XmlGetInt(ele, "upgradeNum");

            container._prototypeList.Add(temp);
        }

        return container;

    }


}
