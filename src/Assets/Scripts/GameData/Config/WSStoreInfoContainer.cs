/*
 * Parses store rows from an XML text asset and finds a store record by its store type.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;


public class WSStoreInfo
{
    public int _id = 0;
    public ixteTro.StoreType _type;
    public string _name;
}

public class WSStoreInfoContainer
{
    public List<WSStoreInfo> _prototypeList = new List<WSStoreInfo>();

    /// <summary>
    /// Returns the first record whose type matches, so when several rows share a type the later
    /// ones are never returned. Returns null when none match.
    /// </summary>
    public WSStoreInfo GetPrototypeWithStoreType(ixteTro.StoreType st)
    {
        foreach (WSStoreInfo info in _prototypeList)
        {
            if (st == info._type)
            {
                return info;
            }
        }
        return null;
    }

    public static WSStoreInfoContainer  LoadData(TextAsset textAsset)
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
        XmlElement root = xmlDocument["list"];
        // The container is created only after the text parses, so both failure paths allocate none
        // and return null.
        WSStoreInfoContainer container = new WSStoreInfoContainer();
        foreach (XmlElement element in root)
        {
            WSStoreInfo info = new WSStoreInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._type = (ixteTro.StoreType)WSXmlTools.XmlGetInt(element, "storeType");
            info._name = WSXmlTools.XmlGetStr(element, "storeName");
            container._prototypeList.Add(info);
        }

        return container;
    }

}
