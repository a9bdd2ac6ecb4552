/*
 * Loads a list of tip strings from an XML text asset. LoadData returns null when the asset is
 * missing or the XML fails to parse. Otherwise each child of the list root becomes one WSTipsInfo,
 * kept in table order in _prototypeList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSTipsInfo
{
    public string _tips;
}

public class WSTipsInfoContainer
{
    public List<WSTipsInfo> _prototypeList = new List<WSTipsInfo>();

    public WSTipsInfoContainer()
    {

    }

    static public WSTipsInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();

        try
        {
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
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
        // The root element must be named list, and each of its children is read as one row.
        XmlElement element = xmlDoc["list"];
        WSTipsInfoContainer container = new WSTipsInfoContainer();
       
        foreach (XmlElement ele in element)
        {   
            WSTipsInfo temp = new WSTipsInfo();
            temp._tips = WSXmlTools.XmlGetStr(ele, "tips");
            container._prototypeList.Add(temp);
        }
        return container;

    }
}
