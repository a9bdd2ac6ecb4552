/*
 * Loads card rank-upgrade rows from XML and looks one up by card quality and rank. LoadData
 * returns null for a missing asset or unparsable XML. Otherwise it appends one WSUpgradeRank per
 * child of the list root into the private _prototypeList, which is read only through GetPrototype.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

// 升阶
public class WSUpgradeRank
{
    public int _id; //Id

    public int _cardQuality;   //卡牌品阶

    public int _rank;  //卡牌阶数

    public int _soul; //突破消耗卡牌灵魂

    public int _addition; //武将进阶属性加成万分比
}


public class WSUpgradeRankContainer
{
    private List<WSUpgradeRank> _prototypeList = new List<WSUpgradeRank>();

    public WSUpgradeRankContainer()
    {

    }

    public WSUpgradeRank GetPrototype(int quality, int rank)
    {
        foreach (WSUpgradeRank info in _prototypeList)
        {
            // The first row matching both quality and rank wins.
            if (info._cardQuality == quality && info._rank == rank)
            {
                return info;
            }
        }
        // A miss is logged with the requested quality and rank before null is returned, so callers
        // must handle null.
        Debuger.Log("upRank NULL LLLLLL" + quality + " " + rank);
        return null;
    }

    // 静态成员 外部通过这个静态函数进行加载
    static public WSUpgradeRankContainer LoadData(TextAsset textAsset)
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

        WSUpgradeRankContainer container = new WSUpgradeRankContainer();

        XmlElement element = xmlDoc["list"];
        foreach (XmlElement ele in element)
        {
            WSUpgradeRank temp = new WSUpgradeRank();
            temp._id = WSXmlTools.XmlGetInt(ele, "id");
            temp._cardQuality = WSXmlTools.XmlGetInt(ele, "cardQuality");
            temp._rank = WSXmlTools.XmlGetInt(ele, "rank");
            temp._soul = WSXmlTools.XmlGetInt(ele, "soul");
            temp._addition = WSXmlTools.XmlGetInt(ele, "addition");
            container._prototypeList.Add(temp);
        }

        return container;
    }
}
