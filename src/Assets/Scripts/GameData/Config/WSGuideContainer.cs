/*
 * Reads the guide XML into a WSGuideContainer. Each child of the root list element becomes one
 * WSGuideInfo, appended in file order, and the inherited list keeps that order. A missing asset or
 * unparseable text gives null, and the parse error is logged.
 */
using UnityEngine;
using System;
using System.Xml;

/// <summary>
/// The guide table (p_guide_line.xml) as Game._wsGuideContainer: a WSGuideInfoContainer that loads itself.
/// </summary>
public class WSGuideContainer : WSGuideInfoContainer
{
    public static WSGuideContainer LoadData(TextAsset textAsset)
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
            return null;
        }

        WSGuideContainer container = new WSGuideContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSGuideInfo info = new WSGuideInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            // The stored integer is cast straight to WSGuideType.
            info._type = (WSGuideType)WSXmlTools.XmlGetInt(element, "type");
            info._needLevel = WSXmlTools.XmlGetInt(element, "needLevel");
            info._needGuide = WSXmlTools.XmlGetInt(element, "needGuide");
            info._needStage = WSXmlTools.XmlGetInt(element, "needStage");
            info._talkBegin = WSXmlTools.XmlGetStr(element, "talkBegin");
            info._talkBeginSound = WSXmlTools.XmlGetStr(element, "talkBeginSound");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
