/*
 * Box and key item definitions loaded from XML, with lookups by definition id or by item id.
 * Shared item fields such as name, icon and sell value are not in this table. LoadParentData
 * copies them in from the shared item container, so it has to run after both tables are loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSCommonBoxInfo : WSItemShared
{
	/// <summary>
	/// Values match the integer boxType attribute that LoadData casts directly; other numbers are
	/// stored as unnamed enum values.
	/// </summary>
	public enum BoxType
	{
		Box = 1,
		Key = 2,
	}

	public int _id;
	public int _itemId;
	public BoxType _boxType;
	public int _relevanceId;
	public int _dropId;
}

public class WSCommonBoxInfoContainer
{
	public List<WSCommonBoxInfo> _prototypeList = new List<WSCommonBoxInfo>();
	public WSCommonBoxInfo GetPrototype(int id)
	{
		foreach(WSCommonBoxInfo i in _prototypeList)
		{
			if(i._id == id)
			{
				return i;
			}
		}

		return null;
	}

	/// <summary>
	/// Matches on _itemId rather than _id and returns the first hit, or null.
	/// </summary>
	public WSCommonBoxInfo GetPrototypeByItmeId(int itemId)
	{
		foreach(WSCommonBoxInfo i in _prototypeList)
		{
			if(i._itemId == itemId)
			{
				return i;
			}
		}
		
		return null;
	}

	public static WSCommonBoxInfoContainer LoadData(TextAsset textAsset)
	{
		WSCommonBoxInfoContainer retContainer = new WSCommonBoxInfoContainer();
		
		XmlDocument xmlDoc = new XmlDocument();
		try{
			if(null != textAsset)
			{
				xmlDoc.LoadXml(textAsset.text);
			}
			
			else
			{
				return null;
			}
		}catch(Exception e){
			Debuger.Log("Load Xml error :" +  e.ToString());
			return null;
		}

        XmlElement xmlRoot = xmlDoc["list"];
        
        foreach (XmlElement iter in xmlRoot)
        {
            WSCommonBoxInfo prototype = new WSCommonBoxInfo();
			prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._itemId = WSXmlTools.XmlGetInt(iter, "itemId");
			prototype._boxType = (WSCommonBoxInfo.BoxType)WSXmlTools.XmlGetInt(iter, "boxType");
			prototype._relevanceId = WSXmlTools.XmlGetInt(iter, "relevanceId");
			prototype._dropId = WSXmlTools.XmlGetInt(iter, "dropId");

			retContainer._prototypeList.Add(prototype);
        }
        
        return retContainer;
	}

	public void LoadParentData()
	{
		WSItemSharedContainer itemSharedContainer = Game.getGame()._wsItemSharedContainer;

		// Every box needs a matching shared item for its _itemId. Each run overwrites the
		// inherited fields again.
		foreach(WSCommonBoxInfo info in _prototypeList)
		{
			WSItemShared item = itemSharedContainer.GetPrototype(info._itemId);
			info._uniqueId = item._uniqueId;
			info._name = item._name;
			info._icon = item._icon;
			info._intro = item._intro;
			info._iType = item._iType;
			info._achieveWay = item._achieveWay;
			info._sellValue = item._sellValue;
			info._order = item._order;
		}
	}
}
