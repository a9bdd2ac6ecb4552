/*
 * Loads contribution options from an XML list into entries that hold what each option costs and
 * what it adds, and finds them by id. LoadData is the only code here that fills _prototypeList.
 * GetPrototype scans it linearly and returns the first entry with a matching id, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyContribute
{
    public int _id;
    public string _name;
    public WSSocietyContributeType _type;
    public int _costMoney1;
    public int _costMoney2;
    public int _costDiamond;
    public int _addExp;
    public int _addMyContribute;
    public int _addSocietyContribute;
}

public class WSSocietyContributeContainer
{
    public List<WSSocietyContribute> _prototypeList = new List<WSSocietyContribute>();
    public WSSocietyContribute GetPrototype(int id)
    {
        foreach (WSSocietyContribute prototype in _prototypeList)
        {
            // Duplicate ids are allowed on load, and only the first one in file order is ever
            // found here.
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyContributeContainer LoadData(TextAsset textAsset)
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

        WSSocietyContributeContainer container = new WSSocietyContributeContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietyContribute info = new WSSocietyContribute();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            // The enum cast accepts any integer, so unknown type values are stored as they are.
            info._type =  (WSSocietyContributeType)WSXmlTools.XmlGetInt(xmlElement, "type");
            info._costMoney1 = WSXmlTools.XmlGetInt(xmlElement, "costMoney1");
            info._costMoney2 = WSXmlTools.XmlGetInt(xmlElement, "costMoney2");
            info._costDiamond = WSXmlTools.XmlGetInt(xmlElement, "costDiamond");
            // The XML names differ from the field names here. getTechExp feeds _addExp,
            // getMyContribute feeds _addMyContribute, and getSociatyContribute, spelled that way,
            // feeds _addSocietyContribute. Renaming either side breaks the mapping.
            info._addExp = WSXmlTools.XmlGetInt(xmlElement, "getTechExp");
            info._addMyContribute = WSXmlTools.XmlGetInt(xmlElement, "getMyContribute");
            info._addSocietyContribute = WSXmlTools.XmlGetInt(xmlElement, "getSociatyContribute");
            
            container._prototypeList.Add(info);
        }

        return container;
    }
}
