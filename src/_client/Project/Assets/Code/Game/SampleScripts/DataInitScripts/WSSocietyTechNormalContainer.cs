/*
 * Loads technology definitions from an XML list and finds one by id. Each definition carries four
 * per-level lists: levels, upgrade costs, values and description strings, which LoadData reads
 * separately from the file. GetPrototype scans in file order and returns the first entry with the
 * id, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyTechNormal
{
    public int _id;
    public string _name;
    public WSSocietyTechNormalType _type;
    public string _icon;
    /// <summary>
    /// The four lists start empty and are replaced in LoadData by the lists WSXmlTools returns.
    /// Callers that index them together rely on the file listing them in matching order and length.
    /// </summary>
    public List<int> _levelList = new List<int>();
    public List<int> _upgradeCostList = new List<int>();
    public List<int> _valueList = new List<int>();
    public List<string> _descripList = new List<string>();
}

public class WSSocietyTechNormalContainer
{
    public List<WSSocietyTechNormal> _prototypeList = new List<WSSocietyTechNormal>();
    public WSSocietyTechNormal GetPrototype(int id)
    {
        foreach (WSSocietyTechNormal prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyTechNormalContainer LoadData(TextAsset textAsset)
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

        WSSocietyTechNormalContainer container = new WSSocietyTechNormalContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietyTechNormal info = new WSSocietyTechNormal();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            // Enum cast of the file's integer; values with no named member are stored unchanged.
            info._type = (WSSocietyTechNormalType)WSXmlTools.XmlGetInt(xmlElement, "type");
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._levelList = WSXmlTools.XmlGetIntList(xmlElement, "level");
            info._upgradeCostList = WSXmlTools.XmlGetIntList(xmlElement, "upgradeCost");
            info._valueList = WSXmlTools.XmlGetIntList(xmlElement, "value");
            // The description list is read from the key descripe, spelled that way.
            info._descripList = WSXmlTools.XmlGetStrList(xmlElement, "descripe");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
