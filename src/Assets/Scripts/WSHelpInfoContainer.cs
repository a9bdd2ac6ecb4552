using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

/// <summary>
/// One entry of the help panel (p_help.xml): a kind of thing the player could do now, with its title
/// and what it brings. UIHelpPanel shows the entries whose condition holds, in list order.
/// </summary>
public class WSHelpInfo
{
    public int _id;
    public WSHelpType _helpType;
    public string _title;
    public string _effect;
    public int _order;      // place in the panel, smaller first
}

public class WSHelpInfoContainer
{
    public List<WSHelpInfo> _prototypeList = new List<WSHelpInfo>();

    /// <summary>
    /// After loading: puts the entries in panel order (by _order; equal orders keep the file's order).
    /// </summary>
    public void InitLocal()
    {
        _prototypeList = _prototypeList.OrderBy(info => info._order).ToList();
    }

    public static WSHelpInfoContainer LoadData(TextAsset textAsset)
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

        WSHelpInfoContainer container = new WSHelpInfoContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSHelpInfo info = new WSHelpInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._helpType = (WSHelpType)WSXmlTools.XmlGetInt(element, "type");
            info._title = WSXmlTools.XmlGetStr(element, "title");
            info._effect = WSXmlTools.XmlGetStr(element, "effect");
            info._order = WSXmlTools.XmlGetInt(element, "order");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
