using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A chapter of the common or elite stages (p_common_instance.xml, p_elite_instance.xml): the level it
/// opens at, the strength a fight costs, and its three star boxes (stars needed and the drop each gives).
/// </summary>
public class WSInstanceInfo
{
    public int _id;
    public string _name;            // "chapter空title": '空' marks the gap between chapter and title
    public int _limitLevel;
    public int _strength;
    public int _commonNeedNum;
    public int _commonDropID;
    public int _advanceNeedNum;
    public int _advanceDropID;
    public int _perfectNeedNum;
    public int _perfectDropID;

    /// <summary>
    /// The chapter's name as shown in texts: the name with its '空' marker shown as a space.
    /// </summary>
    public string GetChapterName()
    {
        if (string.IsNullOrEmpty(_name))
        {
            return string.Empty;
        }
        return _name.Replace("空", " ");
    }
}

public class WSInstanceInfoContainer
{
    public List<WSInstanceInfo> _prototypeList = new List<WSInstanceInfo>();

    public WSInstanceInfo GetPrototype(int id)
    {
        foreach (WSInstanceInfo info in _prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    public static WSInstanceInfoContainer LoadData(TextAsset textAsset)
    {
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
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSInstanceInfoContainer container = new WSInstanceInfoContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSInstanceInfo info = new WSInstanceInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._limitLevel = WSXmlTools.XmlGetInt(element, "limitLevel");
            info._strength = WSXmlTools.XmlGetInt(element, "strength");
            info._commonNeedNum = WSXmlTools.XmlGetInt(element, "commonNeedNum");
            info._commonDropID = WSXmlTools.XmlGetInt(element, "commonDropId");
            info._advanceNeedNum = WSXmlTools.XmlGetInt(element, "advanceNeedNum");
            info._advanceDropID = WSXmlTools.XmlGetInt(element, "advanceDropId");
            info._perfectNeedNum = WSXmlTools.XmlGetInt(element, "perfectNeedNum");
            info._perfectDropID = WSXmlTools.XmlGetInt(element, "perfectDropId");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
