/*
 * Parses rows that each carry a required level (needLevel) from an XML text asset. It finds the
 * first entry a given level has not yet reached. InitData must run after LoadData, because that
 * lookup depends on the list being sorted by required level.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class WSTargetOpenInfo
{
    public int _id = 0;
    public string _icon;
    public string _name;
    public string _intro;
    public int _openLevel = 0;
}

public class WSTargetOpenContainer 
{
    public List<WSTargetOpenInfo> _prototypeList = new List<WSTargetOpenInfo>();

    /// <summary>
    /// Returns the first entry whose _openLevel is strictly above level. With open levels 5, 10, 20
    /// and level 10 it returns the 20 entry, since 10 is not below 10. At level 20 or higher it
    /// returns null.
    /// </summary>
    public WSTargetOpenInfo GetPrototype( int level )
    {
        foreach( WSTargetOpenInfo info in _prototypeList )
        {
            if (level < info._openLevel) 
            {
                return info;
            }
        }
        return null;
    }

    public static WSTargetOpenContainer LoadData(TextAsset textAsset)
    {
        WSTargetOpenContainer container = new WSTargetOpenContainer();
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        try
        {
            if( null != textAsset )
            {
                xmlDocument.LoadXml( textAsset.text );
            }
            else
            {
                return null;
            }
        }
        catch( System.Exception ex )
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }
        
		XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSTargetOpenInfo info = new WSTargetOpenInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._icon = WSXmlTools.XmlGetStr(element, "icon");
            info._intro = WSXmlTools.XmlGetStr(element, "intro");
            info._openLevel = WSXmlTools.XmlGetInt(element, "needLevel");
            container._prototypeList.Add(info);        
        }       
        return container;
    }

    public void InitData()
    {
        // Sorts in place by ascending open level, which GetPrototype relies on.
        _prototypeList.Sort(SortByOpenLevel);
    }

    private int SortByOpenLevel(WSTargetOpenInfo a, WSTargetOpenInfo b)
    {
        return a._openLevel.CompareTo(b._openLevel);
    }
}
