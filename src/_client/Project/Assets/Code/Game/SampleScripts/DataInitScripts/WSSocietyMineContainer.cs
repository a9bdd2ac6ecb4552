/*
 * Loads mine definitions from an XML list, each with a type and three lists read from the file. It
 * finds a definition by id with a linear scan that returns the first match, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyMine
{
    public int _id;
    public string _name;
    /// <summary>
    /// Set by casting the file's integer, so values without a named MineralType member are kept as
    /// they are.
    /// </summary>
    public MineralType _type;
    /// <summary>
    /// These empty starting lists are replaced wholesale in LoadData by the lists WSXmlTools
    /// returns.
    /// </summary>
    public List<int> _levelList = new List<int>();
    public List<Vector2> _outputList = new List<Vector2>();
    public List<int> _timeList = new List<int>();
}

public class WSSocietyMineContainer
{
    public List<WSSocietyMine> _prototypeList = new List<WSSocietyMine>();
    public WSSocietyMine GetPrototype(int id)
    {
        foreach (WSSocietyMine prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyMineContainer LoadData(TextAsset textAsset)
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

        WSSocietyMineContainer container = new WSSocietyMineContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietyMine info = new WSSocietyMine();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._type = (MineralType)WSXmlTools.XmlGetInt(xmlElement, "type");
            // level, output and time are read independently, and nothing here checks that they
            // have the same length. Code that indexes them together depends on the file keeping
            // them aligned.
            info._levelList = WSXmlTools.XmlGetIntList(xmlElement, "level");
            info._outputList = WSXmlTools.XmlGetPosList(xmlElement, "output");
            info._timeList = WSXmlTools.XmlGetIntList(xmlElement, "time");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
