/*
 * Loads rows of an integer type and three values from an XML list: value1 as an int, value2 as an
 * int array and value3 as a string. This code stores the values without interpreting them.
 * LoadData returns null on a missing asset or a parse error, and GetPrototype returns the first
 * row with the id or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

///*********************************
/// 成就通路
///*********************************
public class WSAchieveWayInfo
{
    public int _id;
    public int _type;
    public int _value1;
    public int[] _value2;
    public string _value3;
}

public class WSAchieveWayInfoContainer
{
    public List<WSAchieveWayInfo> _prototypeList = new List<WSAchieveWayInfo>();
    
    public WSAchieveWayInfo GetPrototype(int id)
    {
        foreach (WSAchieveWayInfo info in _prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    public static WSAchieveWayInfoContainer LoadData(TextAsset textAsset)
    {
        // The container is created before parsing, but the early returns discard it and give null.
        WSAchieveWayInfoContainer container = new WSAchieveWayInfoContainer();
        XmlDocument xmlFile = new XmlDocument();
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
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }
       
        XmlElement xmlRoot = xmlFile["list"];

        foreach (XmlElement xmlElement in xmlRoot)
        {
            WSAchieveWayInfo info = new WSAchieveWayInfo();

            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._type = WSXmlTools.XmlGetInt(xmlElement, "type");
            info._value1 = WSXmlTools.XmlGetInt(xmlElement, "value1");
            // value2 is parsed as a whole int array, unlike the single values beside it.
            info._value2 = WSXmlTools.XmlGetIntArray(xmlElement, "value2");
            info._value3 = WSXmlTools.XmlGetStr(xmlElement, "value3");

            container._prototypeList.Add(info);
            
        }
        return container;
    }
}
