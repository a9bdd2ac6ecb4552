/*
 * Holds fief records loaded from XML: name, icon, scene id, opening level and a percent bonus.
 * They are looked up by id.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSFiefInfo
{
    public int _id;
    public string _name;
    public string _icon;
    public int _sceneId;
    public int _openLevel;
    public float _addPercent;
}
public class WSFiefInfoContainer
{
    public List<WSFiefInfo> _prototypeList = new List<WSFiefInfo>();

    /// <summary>
    /// Returns the first fief whose _id equals id, or null.
    /// </summary>
    public WSFiefInfo GetPrototype(int id)
    {
        foreach (WSFiefInfo fInfo in _prototypeList)
        {
            if (fInfo._id == id)
            {
                return fInfo;
            }
        }
        return null;
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse, after logging. The container
    /// is created only once parsing has succeeded.
    /// </summary>
    public static WSFiefInfoContainer LoadData(TextAsset textAsset)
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
        WSFiefInfoContainer wSFiefItemInfoContainer = new WSFiefInfoContainer();
        XmlElement Root = (XmlElement)xmlDoc["list"];
        foreach (XmlElement Item in Root)
        {
            WSFiefInfo fief = new WSFiefInfo();
            fief._id = WSXmlTools.XmlGetInt(Item, "id");
            fief._name = WSXmlTools.XmlGetStr(Item, "name");
            fief._icon = WSXmlTools.XmlGetStr(Item, "icon");
            fief._sceneId = WSXmlTools.XmlGetInt(Item, "sceneId");
            fief._openLevel = WSXmlTools.XmlGetInt(Item, "openLevel");
            // addPercent is read as a float and stored as given, with no scaling.
            fief._addPercent = WSXmlTools.XmlGetFloat(Item, "addPercent");
            wSFiefItemInfoContainer._prototypeList.Add(fief);
        }

        return wSFiefItemInfoContainer;
    }
    #endregion
}
