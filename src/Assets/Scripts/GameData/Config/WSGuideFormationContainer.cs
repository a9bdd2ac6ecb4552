using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using ixteTro;

/// <summary>
/// One line of a stage's story guide on the formation screen (p_guide_formation.xml): either an enemy
/// side scene (the enemy generals shown) or an own side scene (one unit placed at a position), with its text.
/// </summary>
public class WSGuideFormationInfo
{
    public int _id;
    public int _stageId;
    public bool _isEnemySide;
    public List<int> _enemyGenerals = new List<int>();  // unit ids shown on the enemy side
    public ArmyType _selfArmyType;
    public Vector2 _selfPos;                            // formation cell x, y
    public TeamType _selfTeamType;
    public string _intro;
    public string _sound;
}

/// <summary>
/// The story guides of the formation screen, grouped by stage; a stage's lines keep the file's order.
/// </summary>
public class WSGuideFormationContainer
{
    public List<WSGuideFormationInfo> _prototypeList = new List<WSGuideFormationInfo>();

    public bool ContainStage(int stageId)
    {
        foreach (WSGuideFormationInfo info in _prototypeList)
        {
            if (info._stageId == stageId)
            {
                return true;
            }
        }
        return false;
    }

    public List<WSGuideFormationInfo> GetPrototypeList(int stageId)
    {
        List<WSGuideFormationInfo> list = new List<WSGuideFormationInfo>();
        foreach (WSGuideFormationInfo info in _prototypeList)
        {
            if (info._stageId == stageId)
            {
                list.Add(info);
            }
        }
        return list;
    }

    public static WSGuideFormationContainer LoadData(TextAsset textAsset)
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

        WSGuideFormationContainer container = new WSGuideFormationContainer();
        XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSGuideFormationInfo info = new WSGuideFormationInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._stageId = WSXmlTools.XmlGetInt(element, "stageId");
            info._isEnemySide = WSXmlTools.XmlGetBool(element, "isEnemySide");
            info._enemyGenerals = WSXmlTools.XmlGetIntList(element, "enemyGenerals");
            info._selfArmyType = (ArmyType)WSXmlTools.XmlGetInt(element, "selfArmyType");
            info._selfPos = WSXmlTools.XmlGetPos(element, "selfPos");
            info._selfTeamType = (TeamType)WSXmlTools.XmlGetInt(element, "selfTeamType");
            info._intro = WSXmlTools.XmlGetStr(element, "intro");
            info._sound = WSXmlTools.XmlGetStr(element, "sound");
            container._prototypeList.Add(info);
        }

        return container;
    }
}
