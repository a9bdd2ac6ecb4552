/*
 * Parses dialogue lines from an XML text asset and returns one group's lines in speaking order.
 * The records stay private, so GetTalkInfo is the only way to read them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSTalkInfo
{
    public int _id = 0;
    public int _group = 0;
    public int _order = 0;
    public int _speaker = 0;
    public WSTalkSide _side;
    public string _content;
    public string _sound;
}

public class WSTalkInfoContainer
{
    private List<WSTalkInfo> _prototypeList = new List<WSTalkInfo>();

    /// <summary>
    /// Builds the result by insertion: each matching line goes before the first kept line with a
    /// larger _order, otherwise at the end. Orders 3, 1, 2 in file order give [3], then [1, 3],
    /// then [1, 2, 3]. An unknown group yields an empty list.
    /// </summary>
    public List<WSTalkInfo> GetTalkInfo(int group)
    {
        List<WSTalkInfo> result = new List<WSTalkInfo>();
        bool isInsert = false;
        foreach (WSTalkInfo info in _prototypeList)
        {
            if (info._group == group)
            {
                isInsert = false;
                // The test is strictly less-than, so lines with equal orders keep their file
                // order. The scan makes the whole pass quadratic in the group's size.
                for (int i = 0;i<result.Count; i++)
                {
                    if (info._order < result[i]._order)
                    {
                        result.Insert(i, info);
                        isInsert = true;
                        break;
                    }
                }
                if (!isInsert)
                {
                    result.Add(info);
                }
            }
        }
        return result;
    }

    public static WSTalkInfoContainer LoadData(TextAsset textAsset)
    {
        WSTalkInfoContainer container = new WSTalkInfoContainer();
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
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
        catch (System.Exception ex)
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }

        // Each child of the root list element becomes one dialogue line, kept in file order.
        XmlElement root = xmlDocument["list"];
        WSTalkInfo info;
        foreach (XmlElement element in root)
        {
            info = new WSTalkInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._group = WSXmlTools.XmlGetInt(element, "group");
            info._order = WSXmlTools.XmlGetInt(element, "order");
            info._speaker = WSXmlTools.XmlGetInt(element, "speaker");
            info._side = (WSTalkSide)WSXmlTools.XmlGetInt(element, "side");
            info._content = WSXmlTools.XmlGetStr(element, "content");
            info._sound = WSXmlTools.XmlGetStr(element, "sound");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
