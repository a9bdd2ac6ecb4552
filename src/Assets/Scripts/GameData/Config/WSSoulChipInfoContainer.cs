/*
 * Holds soul chip records parsed from an XML text asset and finds them by record id or by item id.
 * LoadData builds a fresh container from the asset. LoadParentData must then be called once the
 * game's shared item container is filled: it copies display, sale and ordering fields from each
 * chip's shared item onto the chip.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class WSSoulChipInfoContainer 
{
    /// <summary>
    /// Kept in XML order. Both lookups scan it front to back, so with duplicate ids the earliest
    /// record wins.
    /// </summary>
    public List<WSSoulChipInfo> _prototypeList = new List<WSSoulChipInfo>();

    public WSSoulChipInfo GetPrototype( int id )
    {
        foreach( WSSoulChipInfo info in _prototypeList )
        {
            if( info._id == id ) 
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches on _itemId rather than _id, and returns null when no chip carries that item id.
    /// </summary>
    public WSSoulChipInfo GetPrototypeByItmeId( int itemId )
    {
        foreach( WSSoulChipInfo info in _prototypeList )
        {
            if( info._itemId == itemId ) 
            {
                return info;
            }
        }
        return null;
    }
    
    public static WSSoulChipInfoContainer LoadData(TextAsset textAsset)
    {
        WSSoulChipInfoContainer container = new WSSoulChipInfoContainer();
        XmlDocument xmlDocument = new XmlDocument();
        // With no resolver, DTDs or external entities referenced by the XML text are not fetched.
        xmlDocument.XmlResolver = null;
        try
        {
            if( null != textAsset )
            {
                xmlDocument.LoadXml( textAsset.text );
            }
            else
            {
                // A missing asset and text that fails to parse both end in null rather than an
                // empty container, so callers must check for null.
                return null;
            }
        }
        catch( System.Exception ex )
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }
        
		// Each child element of the root element named list becomes one chip record.
		XmlElement root = xmlDocument["list"];
        foreach (XmlElement element in root)
        {
            WSSoulChipInfo info = new WSSoulChipInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._itemId = WSXmlTools.XmlGetInt(element, "itemId");
            info._soulChipType = WSXmlTools.XmlGetInt(element, "soulChipType");
            info._value = WSXmlTools.XmlGetInt(element, "value");
            
            container._prototypeList.Add(info);        
        }       
        return container;
    }

    public void LoadParentData()
    {
        // Every _itemId must resolve in the shared item container; a miss leaves share null and
        // the next assignment throws.
        WSItemSharedContainer sc = Game.getGame()._wsItemSharedContainer;
        WSItemShared share;
        foreach(WSSoulChipInfo soulChip in _prototypeList)
        {
            share = sc.GetPrototype(soulChip._itemId);
            soulChip._uniqueId = share._uniqueId;
            soulChip._name = share._name;
            soulChip._icon = share._icon;
            soulChip._intro = share._intro;
            soulChip._iType = share._iType;
            soulChip._achieveWay = share._achieveWay;
            soulChip._sellValue = share._sellValue;
            soulChip._order = share._order;
        }
    }
}
