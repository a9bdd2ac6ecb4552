/*
 * Holds famous level-up experience requirements loaded from XML, one row per level. They are found
 * by id, or by level with a fallback to the last row loaded.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSFamousUpgradeInfo
{
    public int _id;
    public int _level;
    public int _expNeed;
}
public class WSFamousUpgradeInfoContainer
{
    public List<WSFamousUpgradeInfo> _prototypeList = new List<WSFamousUpgradeInfo>();

    /// <summary>
    /// Returns the row whose _id equals id. On a miss, it logs a warning and returns null.
    /// </summary>
    public WSFamousUpgradeInfo GetPrototype(int id)
    {
        foreach (WSFamousUpgradeInfo famousUpgradeInfo in _prototypeList)
        {
            if (id == famousUpgradeInfo._id)
            {
                return famousUpgradeInfo;
            }
        }
        Debug.LogWarning("cannot find prototype : id = " + id.ToString());
        return null;
    }



    /// <summary>
    /// Returns _expNeed for the first row whose _level equals level. Otherwise it returns the last
    /// loaded row's value, so with rows for levels 1 to 50 in order, level 60 gets level 50's
    /// requirement. The list must not be empty, because the fallback indexes Count - 1.
    /// </summary>
    public int GetExpNeddByLevel(int level)
    {
        foreach (WSFamousUpgradeInfo famousUpgradeInfo in _prototypeList)
        {
            if (level == famousUpgradeInfo._level)
            {
                return famousUpgradeInfo._expNeed;
            }
        }
        return _prototypeList[_prototypeList.Count-1]._expNeed;
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse. Otherwise each child element
    /// adds one row.
    /// </summary>
    public static WSFamousUpgradeInfoContainer LoadData(TextAsset textAsset)
    {
        WSFamousUpgradeInfoContainer wSFamousResoureContainer = new WSFamousUpgradeInfoContainer();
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
            WSFamousUpgradeInfo _FamousResouceInfo = new WSFamousUpgradeInfo();
            _FamousResouceInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _FamousResouceInfo._level = WSXmlTools.XmlGetInt(Item, "level");
            _FamousResouceInfo._expNeed = WSXmlTools.XmlGetInt(Item, "expNeed");
            wSFamousResoureContainer._prototypeList.Add(_FamousResouceInfo);
        }

        return wSFamousResoureContainer; 
    }
    #endregion
}
