/*
 * Loads technology level rows from XML into _prototypeList and looks them up by level. LoadData
 * returns null for a missing asset or bad XML. Otherwise it builds one WSTechInfo per child of the
 * list root, reading a name and an intro for each of the Gong, Qiang and Qi fields.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class WSTechInfoContainer
{
    public List<WSTechInfo> _prototypeList = new List<WSTechInfo>();

    public WSTechInfoContainer()
    {

    }

    public WSTechInfo GetPrototype(int level)
    {
        foreach (WSTechInfo info in _prototypeList)
        {
            // The first row with a matching level wins, and null means no row has it.
            if (info._level == level)
            {
                return info;
            }
        }

        return null;
    }

    public int GetMaxLevel()
    {
        // Returns the row count, which equals the highest level only when levels run from 1 to N
        // with one row each.
        return _prototypeList.Count;
    }

    // 静态成员 外部通过这个静态函数进行加载
    static public WSTechInfoContainer LoadData(TextAsset textAsset)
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

        WSTechInfoContainer container = new WSTechInfoContainer();

        XmlElement element = xmlDoc["list"];
        foreach (XmlElement ele in element)
        {
            WSTechInfo temp = new WSTechInfo();
            temp._id = WSXmlTools.XmlGetInt(ele, "id");
            temp._level = WSXmlTools.XmlGetInt(ele, "level");
            // The quality integer is cast directly to QualityType.
            temp._qualityType = (QualityType)WSXmlTools.XmlGetInt(ele, "quality");
            temp._nameGong = WSXmlTools.XmlGetStr(ele, "nameGong");
            temp._introGong = WSXmlTools.XmlGetStr(ele, "introGong");
            temp._nameQiang = WSXmlTools.XmlGetStr(ele, "nameQiang");
            temp._introQiang = WSXmlTools.XmlGetStr(ele, "introQiang");
            temp._nameQi = WSXmlTools.XmlGetStr(ele, "nameQi");
            temp._introQi = WSXmlTools.XmlGetStr(ele, "introQi");

            container._prototypeList.Add(temp);
        }

        return container;

    }


}
