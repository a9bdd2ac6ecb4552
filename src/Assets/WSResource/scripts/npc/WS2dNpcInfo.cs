/*
 * Builds a lookup of 2D NPC records (id, name, model source) from an XML text asset. LoadData
 * parses the asset and returns a filled container, or null when the asset is missing or not valid
 * XML; GetNpc then scans the loaded list.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WS2dNpcInfo
{
    public int _id;
    public string _name;
    public string _source;
}

public class WS2dNpcInfoContainer
{
    public List<WS2dNpcInfo> _prototypeList = new List<WS2dNpcInfo>();

    /// <summary>
    /// Linear scan in load order, so if two records share an id the first one loaded wins; returns
    /// null when no record matches.
    /// </summary>
    public WS2dNpcInfo GetNpc(int id)
    {
        foreach (WS2dNpcInfo info in _prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    public static WS2dNpcInfoContainer LoadData(TextAsset textAsset)
    {
        WS2dNpcInfoContainer container = new WS2dNpcInfoContainer();
        XmlDocument xmlFile = new XmlDocument();
        // With no resolver, the parser fetches no external DTDs or entities, so only the asset's
        // own text is read.
        xmlFile.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                xmlFile.LoadXml(textAsset.text);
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

        // The root element must be named list. Any other root makes this null, and the loop below
        // then throws.
        XmlElement xmlRoot = xmlFile["list"];

        // Each child of list is cast to XmlElement, so a comment or text node among the children
        // would fail the cast.
        foreach (XmlElement xmlElement in xmlRoot)
        {
            WS2dNpcInfo info = new WS2dNpcInfo();

            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._source = WSXmlTools.XmlGetStr(xmlElement, "model");

            container._prototypeList.Add(info);
        }
        return container;
    }
}
