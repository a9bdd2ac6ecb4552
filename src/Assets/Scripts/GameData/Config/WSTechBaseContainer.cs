/*
 * Parses technology base rows from an XML text asset and finds one by the combination of army
 * type, army level and technology type.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class WSTechBaseInfo
{
    public int _id = 0;
    public int _level = 0;
    public ArmyType _armyType;
    public PGTechnologyType _techType;
    public string _name;
    public string _icon;
}

public class WSTechBaseContainer
{
    public List<WSTechBaseInfo> _prototypeList = new List<WSTechBaseInfo>();

    /// <summary>
    /// All three keys must match. The first such row in file order is returned, or null when none
    /// matches.
    /// </summary>
    public WSTechBaseInfo GetPrototype(ArmyType armyType, int level, PGTechnologyType techType)
    {
        foreach (WSTechBaseInfo info in _prototypeList)
        {
            if (info._armyType == armyType && info._level == level && info._techType == techType)
            {
                return info;
            }
        }
        return null;
    }

    public static WSTechBaseContainer LoadData(TextAsset textAsset)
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
        // Allocated only after the text parses; a missing asset or a parse error returns null.
        WSTechBaseContainer container = new WSTechBaseContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSTechBaseInfo info = new WSTechBaseInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            // The level key is read from the armyLevel entry. The integer casts to ArmyType and
            // PGTechnologyType do not check that the values are defined members.
            info._level = WSXmlTools.XmlGetInt(element, "armyLevel");
            info._armyType = (ArmyType)WSXmlTools.XmlGetInt(element, "armyType");
            info._techType = (PGTechnologyType)WSXmlTools.XmlGetInt(element, "type");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._icon = WSXmlTools.XmlGetStr(element, "icon");
            container._prototypeList.Add(info);
        }
        return container;
    }

}
