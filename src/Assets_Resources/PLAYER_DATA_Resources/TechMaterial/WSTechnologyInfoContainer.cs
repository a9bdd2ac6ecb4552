/*
 * Loads per-army technology bonus rows from XML and finds them by army type, level, technology
 * type and star. LoadData returns null for a missing asset or bad XML, and otherwise appends one
 * WSTechnologyInfo per child of the list root. GetPrototype returns a single row for an exact
 * four-key match, while GetListByLevelArmytype collects every row for a level and army type across
 * all technology types and stars.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

// 兵书玉符
public class WSTechnologyInfo
{
    public int _id;
    public int _level;
    public ArmyType _armyType;
    public int _star;
    public PGTechnologyType _techType;
    public string _name;
    public string _icon;
    public int _forceAdd;
    public int _intellectAdd;
    public int _troopsAdd;
    public int _restrainAdd;
    public int _advanceAdd;

    public WSTechnologyInfo()
    {
    }
}

public class WSTechnologyInfoContainer
{
    public List<WSTechnologyInfo> _prototypeList = new List<WSTechnologyInfo>();

    public WSTechnologyInfoContainer()
    {

    }

    public WSTechnologyInfo GetPrototype(ArmyType armyType, int level, PGTechnologyType techType, int star)
    {
        foreach (WSTechnologyInfo info in _prototypeList)
        {
            // All four keys must match; the first such row in table order is returned, or null.
            if (info._armyType == armyType && info._level == level && info._techType == techType && info._star == star)
            {
                return info;
            }
        }

        return null;
    }

    public List<WSTechnologyInfo> GetListByLevelArmytype(int level, ArmyType armyType)
    {
        // A new list is built on each call; it is empty when nothing matches and holds rows in
        // table order.
        List<WSTechnologyInfo> list = new List<WSTechnologyInfo>();

        foreach (WSTechnologyInfo info in _prototypeList)
        {
            if (info._armyType == armyType && info._level == level)
            {
                list.Add(info);
            }
        }

        return list;
    }


    // 静态成员 外部通过这个静态函数进行加载
    static public WSTechnologyInfoContainer LoadData(TextAsset textAsset)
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

        WSTechnologyInfoContainer container = new WSTechnologyInfoContainer();
        XmlElement element = xmlDoc["list"];
        foreach (XmlElement ele in element)
        {
            WSTechnologyInfo temp = new WSTechnologyInfo();
            temp._id = WSXmlTools.XmlGetInt(ele, "id");
            // _level is read from the armyLevel attribute. The integer casts to ArmyType and
            // PGTechnologyType below keep whatever value the table holds.
            temp._level = WSXmlTools.XmlGetInt(ele, "armyLevel");
            temp._armyType = (ArmyType)WSXmlTools.XmlGetInt(ele, "armyType");
            temp._star = WSXmlTools.XmlGetInt(ele, "star");
            temp._techType = (PGTechnologyType)WSXmlTools.XmlGetInt(ele, "type");
            temp._forceAdd = WSXmlTools.XmlGetInt(ele, "forceReaction");
            temp._intellectAdd = WSXmlTools.XmlGetInt(ele, "intellectReaction");
            temp._troopsAdd = WSXmlTools.XmlGetInt(ele, "troopsReaction");
            temp._restrainAdd = WSXmlTools.XmlGetInt(ele, "restrainReaction");
            temp._advanceAdd = WSXmlTools.XmlGetInt(ele, "advancedReaction");

            container._prototypeList.Add(temp);
        }

        return container;

    }

}
