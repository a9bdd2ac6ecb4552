/*
 * Defines the stage record and two containers, one for common stages and one for elite stages,
 * which parse stage lists from XML text assets and look stages up by id. Each container's InitData
 * runs after the game's stage unit container is loaded. It fills every stage's _unitList with the
 * units whose _stageID equals the stage id. GetBossInfo reads those units and resolves each unit's
 * general through the game's NPC container, so it only yields a result once InitData has run.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class WSStageInfo
{
    public int _id = 0;
    public string _name;
    public string _icon;
    public string _decripe;
    public int _sceneID = 0;
    public int _instanceID = 0;
    public int _nextStageID = 0;
    /// <summary>
    /// The two-level and three-level stat fields are filled only by the common stage loader; elite
    /// stages keep 0 for all eight.
    /// </summary>
    public float _twoLevelSoul = 0;
    public float _twoLevelForce = 0;
    public float _twoLevelIntellect = 0;
    public float _twoLevelTroops = 0;
    public float _threeLevelSoul = 0;
    public float _threeLevelForce = 0;
    public float _threeLevelIntellect = 0;
    public float _threeLevelTroops = 0;
    public int _limitCount = 0;
    /// <summary>
    /// Read from the dropId entry by WSXmlTools; its format and empty handling belong to that
    /// helper.
    /// </summary>
    public int[] _dropID;
    public WSStageType _stageType;
    public int _power = 0;
    /// <summary>
    /// Filled by InitData of the owning container, not by LoadData, and empty until then.
    /// </summary>
    public List<WSStageUnitInfo> _unitList = new List<WSStageUnitInfo>();

    /// <summary>
    /// Picks the general of the last unit whose NPC record has a positive _bossEffectId, falling
    /// back to the first unit's general when none does. For effect ids 0, 5, 0, 3 across four units
    /// it returns the fourth unit's general. With no units it returns null.
    /// </summary>
    public WSGeneralNpcInfo GetBossInfo()
    {
        WSGeneralNpcInfo bossInfo = null;
        WSGeneralNpcInfo tempInfo;
        foreach (WSStageUnitInfo stageUnitInfo in _unitList)
        {
            tempInfo = Game.getGame()._wsGeneralNpcContainer.GetPrototype(stageUnitInfo._generalID);
            if (bossInfo == null || tempInfo._bossEffectId > 0)
            {
                bossInfo = tempInfo;
            }
        }
        return bossInfo;
    }
}

public class WSCommonStageContainer : WSStageInfoContainer
{
    public List<WSStageInfo> _prototypeList = new List<WSStageInfo>();

    /// <summary>
    /// Linear scan returning the first stage with that id, or null.
    /// </summary>
    public WSStageInfo GetPrototype( int id )
    {
        foreach( WSStageInfo info in _prototypeList )
        {
            if( info._id == id ) 
            {
                return info;
            }
        }
        return null;
    }

    public void InitData()
    {
        foreach (WSStageInfo stageInfo in _prototypeList)
        {
            // Cleared first so a repeated call rebuilds the list instead of appending the same
            // units again.
            stageInfo._unitList.Clear();
            // Scans the whole unit list once per stage, so the cost grows with stages times units.
            foreach (WSStageUnitInfo unitInfo in Game.getGame()._wsStageUnitContainer._prototypeList)
            {
                if (unitInfo._stageID == stageInfo._id)
                {
                    stageInfo._unitList.Add(unitInfo);
                }
            }
        }
    }


    /// <summary>
    /// Returns null for a missing asset or for text that fails to parse; parse errors are logged
    /// first.
    /// </summary>
    public static WSCommonStageContainer LoadData(TextAsset textAsset)
    {
        WSCommonStageContainer container = new WSCommonStageContainer();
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

        // Each child of the root list element becomes one stage record, appended in file order.
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSStageInfo info = new WSStageInfo();

            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._icon = WSXmlTools.XmlGetStr(element, "icon");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._decripe = WSXmlTools.XmlGetStr(element, "describe");
            info._sceneID = WSXmlTools.XmlGetInt(element, "sceneId");
            info._instanceID = WSXmlTools.XmlGetInt(element, "instanceId");
            info._nextStageID = WSXmlTools.XmlGetInt(element, "nextStageId");
            info._twoLevelSoul = WSXmlTools.XmlGetFloat(element, "twoLevelSoul");
            info._twoLevelForce = WSXmlTools.XmlGetFloat(element, "twoLevelForce");
            info._twoLevelIntellect = WSXmlTools.XmlGetFloat(element, "twoLevelIntellect");
            info._twoLevelTroops = WSXmlTools.XmlGetFloat(element, "twoLevelTroops");
            info._threeLevelSoul = WSXmlTools.XmlGetFloat(element, "threeLevelSoul");
            info._threeLevelForce = WSXmlTools.XmlGetFloat(element, "threeLevelForce");
            info._threeLevelIntellect = WSXmlTools.XmlGetFloat(element, "threeLevelIntellect");
            info._threeLevelTroops = WSXmlTools.XmlGetFloat(element, "threeLevelTroops");
            info._limitCount = WSXmlTools.XmlGetInt(element, "limitCount");
            info._dropID = WSXmlTools.XmlGetIntArray(element, "dropId");
            // The integer is cast straight to WSStageType; the cast does not check that the value
            // names a defined member.
            info._stageType = (WSStageType)WSXmlTools.XmlGetInt(element, "type");
            info._power = WSXmlTools.XmlGetInt(element, "power");
            container._prototypeList.Add(info);        
        }
        return container;

    }
}

public class WSEliteStageContainer : WSStageInfoContainer
{
    public List<WSStageInfo> _prototypeList = new List<WSStageInfo>();

    public WSStageInfo GetPrototype(int id)
    {
        foreach (WSStageInfo info in _prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Same unit linking as the common container's InitData, applied to the elite stages.
    /// </summary>
    public void InitData()
    {
        foreach (WSStageInfo stageInfo in _prototypeList)
        {
            stageInfo._unitList.Clear();
            foreach (WSStageUnitInfo unitInfo in Game.getGame()._wsStageUnitContainer._prototypeList)
            {
                if (unitInfo._stageID == stageInfo._id)
                {
                    stageInfo._unitList.Add(unitInfo);
                }
            }
        }
    }

    /// <summary>
    /// Builds elite stages from the same list layout as common stages but reads only ids, text,
    /// links, limit count, drops, type and power.
    /// </summary>
    public static WSEliteStageContainer LoadData(TextAsset textAsset)
    {
        WSEliteStageContainer container = new WSEliteStageContainer();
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
        foreach (XmlElement element in root)
        {
            WSStageInfo info = new WSStageInfo();

            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._icon = WSXmlTools.XmlGetStr(element, "icon");
            info._decripe = WSXmlTools.XmlGetStr(element, "describe");
            info._sceneID = WSXmlTools.XmlGetInt(element, "sceneId");
            info._instanceID = WSXmlTools.XmlGetInt(element, "instanceId");
            info._nextStageID = WSXmlTools.XmlGetInt(element, "nextStageId");
            info._limitCount = WSXmlTools.XmlGetInt(element, "limitCount");
            info._dropID = WSXmlTools.XmlGetIntArray(element, "dropId");
            info._stageType = (WSStageType)WSXmlTools.XmlGetInt(element, "type");
            info._power = WSXmlTools.XmlGetInt(element, "power");
            container._prototypeList.Add(info);
        }
        return container;

    }
}
