/*
 * Parses tactics instance rows from an XML text asset and finds them by id. Each row names the
 * common stage it requires.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class WSTacticsInstance
{
    public int _id;
    public string _name;
    public string _icon;
    public string _describe;
    public int _needCommonStageId;
}

public class WSTacticsInstanceContainer
{
    public List<WSTacticsInstance> _prototypeList = new List<WSTacticsInstance>();

    /// <summary>
    /// Returns the first instance with that id, or null when none matches.
    /// </summary>
    public WSTacticsInstance GetPrototype(int id)
    {
        foreach (WSTacticsInstance info in _prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    public static WSTacticsInstanceContainer LoadData(TextAsset textAsset)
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
        catch (System.Exception ex)
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }
        // Allocated only after a successful parse; the two failure paths return null.
        WSTacticsInstanceContainer container = new WSTacticsInstanceContainer();
        XmlElement root = xmlDocument["list"];
        WSTacticsInstance info;
        foreach (XmlElement element in root)
        {
            info = new WSTacticsInstance();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._icon = WSXmlTools.XmlGetStr(element, "icon");
            // The description is taken from the txt entry and the required stage from
            // needcommonstage.
            info._describe = WSXmlTools.XmlGetStr(element, "txt");
            info._needCommonStageId = WSXmlTools.XmlGetInt(element, "needcommonstage");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
