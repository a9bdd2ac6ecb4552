/*
 * Loads equipment chip records from an XML text asset and then, through LoadParentData, completes
 * each one with fields from its shared item prototype and a link to the equipment it belongs to.
 * LoadData must run first, and LoadParentData only after the game's item and equipment containers
 * are filled, since it reads both through Game.getGame(). The frame sprite name of each chip comes
 * from the target equipment's quality and the chip's sort index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSEquipChipInfo : WSItemShared
{
	public int _id;
	public int _itemId;
	public int _equipId;
	public int _value;
	public int _index;
	public string _frame;

	public WSEquipInfo _targetEquipInfo;
}

public class WSEquipChipInfoContainer
{
	public List<WSEquipChipInfo> _prototypeList = new List<WSEquipChipInfo>();

	public WSEquipChipInfo GetPrototype(int id)
	{
		foreach(WSEquipChipInfo i in _prototypeList)
		{
			if(i._id == id)
			{
				return i;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same first-match scan as GetPrototype but keyed on the item id; returns null when no chip
	/// uses it.
	/// </summary>
	public WSEquipChipInfo GetPrototypeByItmeId(int itemId)
	{
		foreach(WSEquipChipInfo i in _prototypeList)
		{
			if(i._itemId == itemId)
			{
				return i;
			}
		}
		
		return null;
	}

	public WSEquipChipInfo GetPrototypeByEquipId(int id)
	{
		foreach(WSEquipChipInfo i in _prototypeList)
		{
			if(i._equipId == id)
			{
				return i;
			}
		}
		
		return null;
	}

	public static WSEquipChipInfoContainer LoadData(TextAsset textAsset)
	{
		WSEquipChipInfoContainer retContainer = new WSEquipChipInfoContainer();
		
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
            WSEquipChipInfo prototype = new WSEquipChipInfo();
			prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._itemId = WSXmlTools.XmlGetInt(iter, "itemId");
			prototype._equipId = WSXmlTools.XmlGetInt(iter, "equipId");
			// The "sort" attribute becomes the index that later picks the frame sprite suffix.
			prototype._index = WSXmlTools.XmlGetInt(iter, "sort");
			
			retContainer._prototypeList.Add(prototype);
        }
        
        return retContainer;
	}

	public void LoadParentData()
	{
		WSItemSharedContainer itemSharedContainer = Game.getGame()._wsItemSharedContainer;
		WSEquipInfoContainer equipInfoContainer = Game.getGame()._wsEquipInfoContainer;

		foreach(WSEquipChipInfo info in _prototypeList)
		{
			WSItemShared item = itemSharedContainer.GetPrototype(info._itemId);
			if(item == null)
			{
				Debuger.Log("null     " + info._itemId);
				// A chip with no matching item keeps only its XML values and gets no frame or
				// target equipment.
				continue;
			}
			info._uniqueId = item._uniqueId;
			info._name = item._name;
			info._icon = item._icon;
			info._intro = item._intro;
			info._iType = item._iType;
			info._achieveWay = item._achieveWay;
			info._sellValue = item._sellValue;
			info._order = item._order;
			info._targetEquipInfo = equipInfoContainer.GetPrototype(info._equipId);
			// Example: blue quality with index 3 gives "sp_piece_blue3", while index 1 gives
			// "sp_piece_blue".
			info._frame = GetPieceFrameName(info._targetEquipInfo._equipQuality, info._index);
		}
	}

	private string GetPieceFrameName(QualityType q,int index)
	{
		string str = string.Empty;
		
		switch(q)
		{
		case QualityType.QUALITY_TYPE_GREEN:
			str = "sp_piece_green";
			break;
		case QualityType.QUALITY_TYPE_BLUE:
			str = "sp_piece_blue";
			break;
		case QualityType.QUALITY_TYPE_PURPLE:
			str = "sp_piece_purple";
			break;
		case QualityType.QUALITY_TYPE_ORANGE:
			str = "sp_piece_orange";
			break;
		// Unlisted qualities keep the empty base name, so only the index suffix remains.
		default:
			break;
		}
		
		if (index != 1) {
			str = str + string.Empty + index;
		}
				
		return str;
	}
}
