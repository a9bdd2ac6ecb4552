/*
 * Loads permission rows from an XML list, each with a string key and five boolean flags read from
 * R1 to R5. It finds a row by its key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyPermission
{
    public int _id;
    public string _name;
    public string _key;
    public bool _r5;
    public bool _r4;
    public bool _r3;
    public bool _r2;
    public bool _r1;
}

public class WSSocietyPermissionContainer
{
    public List<WSSocietyPermission> _prototypeList = new List<WSSocietyPermission>();
    public WSSocietyPermission GetPrototype(string key)
    {
        foreach (WSSocietyPermission prototype in _prototypeList)
        {
            // String.Equals is ordinal and case-sensitive, so the key must match the file exactly.
            // The first matching row in file order is returned, and null when none matches.
            if (prototype._key.Equals(key))
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyPermissionContainer LoadData(TextAsset textAsset)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                // A null asset or XML that fails to parse yields null rather than an empty
                // container, so callers must check the result; a parse error is also logged.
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

        WSSocietyPermissionContainer container = new WSSocietyPermissionContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietyPermission info = new WSSocietyPermission();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._key = WSXmlTools.XmlGetStr(xmlElement, "key");
            // Each flag comes from the upper-case XML name with the same number, R1 into _r1
            // through R5 into _r5. The read order does not matter.
            info._r1 = WSXmlTools.XmlGetBool(xmlElement, "R1");
            info._r2 = WSXmlTools.XmlGetBool(xmlElement, "R2");
            info._r3 = WSXmlTools.XmlGetBool(xmlElement, "R3");
            info._r4 = WSXmlTools.XmlGetBool(xmlElement, "R4");
            info._r5 = WSXmlTools.XmlGetBool(xmlElement, "R5");

            
            container._prototypeList.Add(info);
        }

        return container;
    }
}
