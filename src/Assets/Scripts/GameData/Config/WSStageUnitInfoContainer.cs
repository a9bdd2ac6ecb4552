/*
 * Parses stage unit rows and offers lookups over them. Each row places one general in a stage with
 * a rotation, a formation position, a team type and a technology level. The common, elite and
 * tactics stage containers read this container's list when linking units to their stages, so it
 * has to be filled before their linking steps run.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class WSStageUnitInfo
{
    public int _id = 0;
    public int _stageID = 0;
    public int _generalID = 0;
    public int _rotate = 0;
    public BattleFormation _formation;
    public ixteTro.TeamType _teamType;
    public int _techLevel = 0;
}


public class WSStageUnitContainer
{
    public List<WSStageUnitInfo> _prototypeList = new List<WSStageUnitInfo>();

    public WSStageUnitInfo GetPrototype( int id )
    {
        foreach( WSStageUnitInfo info in _prototypeList )
        {
            if( info._id == id ) 
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns only the first unit for the stage in file order; GetPrototypeListByStageId returns
    /// all of them.
    /// </summary>
    public WSStageUnitInfo GetPrototypeByStageId( int stageId )
    {
        foreach( WSStageUnitInfo info in _prototypeList )
        {
            if( info._stageID == stageId ) 
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Also returns the first match only, even when one general appears in several stages.
    /// </summary>
    public WSStageUnitInfo GetPrototypeByGeneralId(int generalId)
    {
        foreach (WSStageUnitInfo info in _prototypeList)
        {
            if (info._generalID == generalId)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a new list on each call, in file order. The list is empty rather than null when the
    /// stage has no units.
    /// </summary>
    public List<WSStageUnitInfo> GetPrototypeListByStageId(int stageId)
    {
        List<WSStageUnitInfo> list = new List<WSStageUnitInfo>();
        foreach (WSStageUnitInfo info in _prototypeList)
        {
            if (info._stageID == stageId)
            {
                list.Add(info);
            }
        }
        return list;
    }

    public static WSStageUnitContainer LoadData(TextAsset textAsset)
    {
        WSStageUnitContainer container = new WSStageUnitContainer();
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
            WSStageUnitInfo info = new WSStageUnitInfo();
            
            info._id = WSXmlTools.XmlGetInt(element,"id");
            info._stageID = WSXmlTools.XmlGetInt(element, "stageId");
            info._generalID = WSXmlTools.XmlGetInt(element, "generalId");
            info._rotate = WSXmlTools.XmlGetInt(element, "rotate");
            // The position's components are cast to int, which truncates toward zero: a value read
            // as (2.7, 1.0) gives formation (2, 1).
            Vector2 vec = WSXmlTools.XmlGetPos(element, "formation");
            info._formation = new BattleFormation((int)vec.x, (int)vec.y);
            info._teamType = (ixteTro.TeamType)WSXmlTools.XmlGetInt(element, "teamType");
            // The technology level is read from the technologyShow entry.
            info._techLevel = WSXmlTools.XmlGetInt(element, "technologyShow");
            container._prototypeList.Add(info);        
        }       
        return container;
    }

}
