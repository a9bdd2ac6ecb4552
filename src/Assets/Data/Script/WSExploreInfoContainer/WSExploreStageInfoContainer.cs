/*
 * Holds explore stage records loaded from XML: type, preceding stage id, drop id and drop HP
 * settings. They are looked up by id.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSExploreStageInfo
{
    public int _id;
    public WSExploreStageType _type;
    public int _beforeId;
    public int _dropId;
    public int _dropHpRate;
    public float _dropHpAdd;
}
public class WSExploreStageContainer
{
    public List<WSExploreStageInfo> _prototypeList = new List<WSExploreStageInfo>();

    /// <summary>
    /// Returns the first stage whose _id equals id, or null when none does.
    /// </summary>
    public WSExploreStageInfo GetPrototype(int id)
    {
        foreach (WSExploreStageInfo sInfo in _prototypeList)
        {
            if (sInfo._id == id)
            {
                return sInfo;
            }
        }
        return null;
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse, after logging. Each child of
    /// the root "list" element becomes one stage.
    /// </summary>
    public static WSExploreStageContainer LoadData(TextAsset textAsset)
    {
        WSExploreStageContainer wSExploreInfoContainer = new WSExploreStageContainer();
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
        XmlElement Root = (XmlElement)xmlDoc["list"];
        WSExploreStageInfo _ExploreEventInfo;
        foreach (XmlElement Item in Root)
        {
            _ExploreEventInfo = new WSExploreStageInfo();
            _ExploreEventInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            // The int attribute is cast straight to WSExploreStageType, with no check that the
            // value is one of its defined members.
            _ExploreEventInfo._type = (WSExploreStageType)WSXmlTools.XmlGetInt(Item, "type");
            _ExploreEventInfo._beforeId = WSXmlTools.XmlGetInt(Item, "beforeId");
            _ExploreEventInfo._dropId = WSXmlTools.XmlGetInt(Item, "dropId");
            _ExploreEventInfo._dropHpRate = WSXmlTools.XmlGetInt(Item, "dropHpRate");
            // dropHpAdd is read as a float, while dropHpRate above is read as an int.
            _ExploreEventInfo._dropHpAdd = WSXmlTools.XmlGetFloat(Item, "dropHpAdd");
            wSExploreInfoContainer._prototypeList.Add(_ExploreEventInfo);
        }

        return wSExploreInfoContainer;
    }
    #endregion
}
