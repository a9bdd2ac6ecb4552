/*
 * Parses an XML text asset whose root list element holds one child per stage into WSPreludeInfo
 * records, and looks a record up by stage number. LoadData builds the whole list once, and
 * GetPrototype then scans it linearly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

// 前章
public class WSPreludeInfoContainer
{
    public List<WSPreludeInfo> _prototypeList = new List<WSPreludeInfo>();

    /// <summary>
    /// Returns the first record whose _stage equals stage, in file order, or null when none
    /// matches. A duplicated stageID therefore hides the later rows.
    /// </summary>
    public WSPreludeInfo GetPrototype(int stage)
    {
        foreach (WSPreludeInfo info1 in _prototypeList)
        {
            if (info1._stage == stage)
                return info1;
        }
        return null;
    }

    public static WSPreludeInfoContainer LoadData(TextAsset textAsset)
    {
        WSPreludeInfoContainer container1 = new WSPreludeInfoContainer();

        XmlDocument document1 = new XmlDocument();
        // Clearing the resolver stops XmlDocument from fetching external resources, such as a
        // referenced DTD, while it parses.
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

        // The root must be named list, and each of its children must be an element, because the
        // foreach casts every child node to XmlElement.
        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSPreludeInfo info2 = new WSPreludeInfo();
            info2._stage = WSXmlTools.XmlGetInt(element2, "stageID");
            info2._name = WSXmlTools.XmlGetStr(element2, "photo1");
            info2._illustration = WSXmlTools.XmlGetStr(element2, "photo2");
            info2._content = WSXmlTools.XmlGetStr(element2, "txt");
            info2._music = WSXmlTools.XmlGetStr(element2, "music");
            container1._prototypeList.Add(info2);
        }

        return container1;
    }
}
