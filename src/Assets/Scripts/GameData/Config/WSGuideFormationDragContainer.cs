using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using ixteTro;

/// <summary>
/// A stage's drag guide on the formation screen (p_guide_formation_drag.xml): the player is shown how to drag
/// a unit of _armyType onto one of the _dragPos cells, then to give it the team type _teamType
/// (fanTeamType: no team type asked).
/// </summary>
public class WSGuideFormationDragInfo
{
    public int _id;
    public int _stageId;
    public ArmyType _armyType;
    public List<Vector2> _dragPos = new List<Vector2>();    // formation cells x, y
    public TeamType _teamType;
    public string _dragText;
    public string _dragSound;

    /// <summary>
    /// Whether a unit of armyType at pos with team type teamType already does what the guide asks.
    /// </summary>
    public bool CheckCondition(Vector2 pos, ArmyType armyType, TeamType teamType)
    {
        if (armyType != _armyType || !_dragPos.Contains(pos))
        {
            return false;
        }
        return _teamType == TeamType.fanTeamType || _teamType == teamType;
    }
}

public class WSGuideFormationDragContainer
{
    public List<WSGuideFormationDragInfo> _prototypeList = new List<WSGuideFormationDragInfo>();

    public bool ContainStage(int stageId)
    {
        return GetPrototype(stageId) != null;
    }

    /// <summary>
    /// The drag guide of the stage stageId (one per stage), or null.
    /// </summary>
    public WSGuideFormationDragInfo GetPrototype(int stageId)
    {
        foreach (WSGuideFormationDragInfo info in _prototypeList)
        {
            if (info._stageId == stageId)
            {
                return info;
            }
        }
        return null;
    }

    public static WSGuideFormationDragContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDocument = new XmlDocument();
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
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        WSGuideFormationDragContainer container = new WSGuideFormationDragContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSGuideFormationDragInfo info = new WSGuideFormationDragInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._stageId = WSXmlTools.XmlGetInt(element, "stageId");
            info._armyType = (ArmyType)WSXmlTools.XmlGetInt(element, "armyType");
            info._dragPos = WSXmlTools.XmlGetPosList(element, "dragPos");
            info._teamType = (TeamType)WSXmlTools.XmlGetInt(element, "teamType");
            info._dragText = WSXmlTools.XmlGetStr(element, "dragText");
            info._dragSound = WSXmlTools.XmlGetStr(element, "dragSound");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
