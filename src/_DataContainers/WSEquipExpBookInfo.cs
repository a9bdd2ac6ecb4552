/*
 * Equipment experience book items loaded from XML, each granting a fixed amount of exp, with
 * lookup by item id. LoadData sorts the list by exp, lowest first, before returning it.
 * LoadParentData later fills the shared item fields from the shared item container.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSEquipExpBookInfo : WSItemShared
{
	public int _id;
	public int _itemId;
	public string _background;
	public string _frame;
	public int _exp;
}

public class WSEquipExpBookContainer
{
	public List<WSEquipExpBookInfo> _prototypeList = new List<WSEquipExpBookInfo>();

	/// <summary>
	/// Returns the first book in sorted order with the item id, or null.
	/// </summary>
	public WSEquipExpBookInfo GetPrototypeByItemId(int itemId)
	{
		foreach(WSEquipExpBookInfo i in _prototypeList)
		{
			if(i._itemId == itemId)
			{
				return i;
			}
		}

		return null;
	}
		
	public static WSEquipExpBookContainer LoadData(TextAsset textAsset)
	{
		WSEquipExpBookContainer retContainer = new WSEquipExpBookContainer();
		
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
            WSEquipExpBookInfo prototype = new WSEquipExpBookInfo();
			prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._itemId = WSXmlTools.XmlGetInt(iter, "itemId");
			prototype._background = WSXmlTools.XmlGetStr(iter, "background");
			prototype._frame = WSXmlTools.XmlGetStr(iter, "frame");
			prototype._exp = WSXmlTools.XmlGetInt(iter, "exp");

			retContainer._prototypeList.Add(prototype);
        }
        
		// After load the list runs lowest exp first, so 500, 100, 300 becomes 100, 300, 500. Books
		// with equal exp may end up in any order because List.Sort is not stable.
		retContainer._prototypeList.Sort(SortByExp);

        return retContainer;
	}

	private static int SortByExp(WSEquipExpBookInfo a,WSEquipExpBookInfo b)
	{
		return a._exp.CompareTo(b._exp);
	}

	public void LoadParentData()
	{
		WSItemSharedContainer itemSharedContainer = Game.getGame()._wsItemSharedContainer;

		// Runs over the sorted list and needs a shared item for every _itemId, copying its fields
		// onto the book's inherited fields.
		foreach(WSEquipExpBookInfo info in _prototypeList)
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
