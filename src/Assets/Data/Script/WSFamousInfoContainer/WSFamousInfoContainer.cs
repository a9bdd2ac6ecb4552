/*
 * Holds famous records loaded from XML, each tied to a general id with per-level force, intellect
 * and troops values. After LoadData, LoadFinished must run once the game's general container is
 * ready. It links each record to that general's base info. Lookups are by id, by general id, or by
 * famous type.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSFamousInfo
{
    public int _id;
    public int _generalId;
    public WSFamousType _type;
    public float _levelForce;
    public float _levelIntellect;
    public float _levelTroops;

    /// <summary>
    /// Filled only by LoadFinished, so it stays null until that runs.
    /// </summary>
    public WSGeneralInfo _baseGeneralInfo;
}
public class WSFamousInfoContainer
{
    public List<WSFamousInfo> _prototypeList = new List<WSFamousInfo>();

    /// <summary>
    /// Returns the first record with a matching _id. When none matches, it logs a warning through
    /// Debug.LogWarning and returns null.
    /// </summary>
    public WSFamousInfo GetPrototype(int id)
    {
        foreach (WSFamousInfo famousInfo in _prototypeList)
        {
            if (id == famousInfo._id)
            {
                return famousInfo;
            }
        }
        Debug.LogWarning("cannot find prototype : id = " + id.ToString());
        return null;
    }

    /// <summary>
    /// Returns the first record for generalId, or null. Unlike GetPrototype, it logs no warning on
    /// a miss.
    /// </summary>
    public WSFamousInfo GetPrototypeByGeneralId(int generalId)
    {
        foreach (WSFamousInfo famousInfo in _prototypeList)
        {
            if (generalId == famousInfo._generalId)
            {
                return famousInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Collects every record of type ft in load order. When none match, the result is an empty
    /// list.
    /// </summary>
    public List<WSFamousInfo> GetPrototypeListByFamousType(WSFamousType ft)
    {
        List<WSFamousInfo> famousInfos = new List<WSFamousInfo>();
        foreach (WSFamousInfo famousInfo in _prototypeList)
        {
            if (famousInfo._type == ft)
            {
                famousInfos.Add(famousInfo);
            }
        }
        return famousInfos;
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse. Each child of the root "list"
    /// element becomes one record.
    /// </summary>
    public static WSFamousInfoContainer LoadData(TextAsset textAsset)
    {
        WSFamousInfoContainer wSFamousInfoContainer = new WSFamousInfoContainer();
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
        foreach (XmlElement Item in Root)
        {
            WSFamousInfo _FamousInfo = new WSFamousInfo();
            _FamousInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _FamousInfo._generalId = WSXmlTools.XmlGetInt(Item, "generalId");
            _FamousInfo._type = (WSFamousType)WSXmlTools.XmlGetInt(Item, "type");
            _FamousInfo._levelForce = WSXmlTools.XmlGetFloat(Item, "levelForce");
            _FamousInfo._levelIntellect = WSXmlTools.XmlGetFloat(Item, "levelIntellect");
            _FamousInfo._levelTroops = WSXmlTools.XmlGetFloat(Item, "levelTroops");
            wSFamousInfoContainer._prototypeList.Add(_FamousInfo);
        }

        return wSFamousInfoContainer;
    }
    #endregion

    /// <summary>
    /// Stores whatever the general container returns for each _generalId. It depends on
    /// _wsGeneralInfoContainer being loaded first.
    /// </summary>
    public void LoadFinished()
    {
        WSGeneralInfoContainer gainer = Game.getGame()._wsGeneralInfoContainer;
        foreach (WSFamousInfo famousInfo in _prototypeList)
        {
            famousInfo._baseGeneralInfo = gainer.GetPrototype(famousInfo._generalId);
        }
    }
}
