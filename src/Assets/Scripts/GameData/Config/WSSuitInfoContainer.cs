/*
 * Parses equipment suit rows from an XML text asset. Each row holds a list of member equipment ids
 * and three talent ids read from twoEffectId, threeEffectId and fourEffectId. LoadLinkData runs
 * once the game's equipment container is loaded. It resolves the member ids into WSEquipInfo
 * records so each suit holds its equipment directly.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class WSSuitInfo
{
    public int _id = 0;
    public string _name;
    public string _intro;
    public int[] _equipIds;
    public int _twoTalentId = 0;
    public int _threeTalentId = 0;
    public int _fourTalentId = 0;
    /// <summary>
    /// Filled by LoadLinkData in the same order as _equipIds, so index i of each list refers to the
    /// same piece.
    /// </summary>
    public List<WSEquipInfo> _equipInfos = new List<WSEquipInfo>();
}

public class WSSuitInfoContainer 
{
    public List<WSSuitInfo> _prototypeList = new List<WSSuitInfo>();

    /// <summary>
    /// Linear scan returning the first suit with that id, or null.
    /// </summary>
    public WSSuitInfo GetPrototype( int id )
    {
        foreach( WSSuitInfo info in _prototypeList )
        {
            if( info._id == id ) 
            {
                return info;
            }
        }
        return null;
    }

    public static WSSuitInfoContainer LoadData(TextAsset textAsset)
    {
        WSSuitInfoContainer container = new WSSuitInfoContainer();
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
            WSSuitInfo info = new WSSuitInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._intro = WSXmlTools.XmlGetStr(element, "name");
            info._equipIds = WSXmlTools.XmlGetIntArray(element, "equipIds");
            info._twoTalentId = WSXmlTools.XmlGetInt(element, "twoEffectId");
            info._threeTalentId = WSXmlTools.XmlGetInt(element, "threeEffectId");
            info._fourTalentId = WSXmlTools.XmlGetInt(element, "fourEffectId");
            container._prototypeList.Add(info);        
        }       
        return container;
        
    }

    public void LoadLinkData()
    {
        WSEquipInfoContainer ec = Game.getGame()._wsEquipInfoContainer;
        WSEquipInfo info;
        foreach(WSSuitInfo suitInfo in _prototypeList)
        {
            // Cleared first so repeated calls rebuild the list instead of appending duplicates.
            suitInfo._equipInfos.Clear();
            foreach (int equipId in suitInfo._equipIds)
            {
                // Ids are resolved through the item-id lookup, so _equipIds holds item ids rather
                // than equipment record ids. Whatever the lookup returns, including null, is
                // added.
                info = ec.GetPrototypeByItmeId(equipId);
                suitInfo._equipInfos.Add(info);
            }
        }
    }
}
