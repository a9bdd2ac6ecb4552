/*
 * Loads log text templates from an XML list and returns the one whose id matches, or null when
 * none does.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyLog
{
    public int _id;
    public string _content;
}

public class WSSocietyLogContainer
{
    public List<WSSocietyLog> _prototypeList = new List<WSSocietyLog>();

    public WSSocietyLog GetPrototype(int id)
    {
        foreach (WSSocietyLog prototype in _prototypeList)
        {
            // Compares by id only. Entries are never merged or deduplicated on load, so when an id
            // repeats, the earlier entry in file order is the one returned.
            if (id == prototype._id)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyLogContainer LoadData(TextAsset textAsset)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                doc.LoadXml(textAsset.text);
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

        XmlElement list = doc["list"];
        WSSocietyLogContainer container = new WSSocietyLogContainer();
        foreach (XmlElement xmlElement in list)
        {
            // Each entry keeps just the id and the text; any other values on the element are
            // ignored.
            WSSocietyLog info = new WSSocietyLog();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            // The text comes from the logContent value, not from a key named content.
            info._content = WSXmlTools.XmlGetStr(xmlElement, "logContent");
            container._prototypeList.Add(info);
        }
        return container;
    }
}
