/*
 * Drop table definitions loaded from XML, plus the display items built from them. LoadData stores
 * parallel arrays of item ids, counts and weights for each drop. LoadFinished then turns each
 * drop's ids into DropItem entries through the game's item display lookup, so it runs after
 * LoadData. Lookups by drop id return the first match, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class DropItem
{
	public int id;

	public ixteTro.ItemType _itemType;

	public UIAtlas _atlas;

	public string background;

	public string icon;

	public string frame;

	public QualityType _quality;

	public int count;

	public WSItemShared _baseItem;

	public GeneralInfo _generalInfo;
}

public class WSDropInfo
{
	public int _id;
	public int[] _dropItemIds;
	public int[] _dropItemNums;
	public int[] _dropItemWeights;
	public int _isRepeat;
	public int _minDropNum;
	public int _maxDropNum;
	public int _sureDropItemId;

	/// <summary>
	/// Filled by InitBaseItemList and empty until LoadFinished runs; each rebuild clears it first.
	/// </summary>
	public List<DropItem> _baseItemList = new List<DropItem>();

	public void InitBaseItemList()
	{
		_baseItemList.Clear();
		
		// Starts at -1 so the first id is never skipped. Only an id equal to the one just before
		// it is dropped: ids 47,47,48 with counts 1,2,3 give 47×1 and 48×3, while 47,48,47 keeps
		// both 47 entries.
		int index = -1;
		for (int i = 0; i < _dropItemIds.Length; i++) 
		{
			int itemId = _dropItemIds[i];
			if(itemId == index)
			// 因为warehouse_drop表的key是(47,48,49,50,51)这种形式
			// 因此加此判断避免重复添加
				continue;
			index = itemId;
			DropItem item = Game.getGame().GetItemDisplayInfo(itemId);
			if(item == null)
			// 发现在客户端有序列号极大的掉落道具，而warehouse_drop配置里边这个id对应的item确实存在
			// 但是这里没取到，故加上这个判断
				continue;
			// Counts are read at the same index as the ids, so dropItemNums must be at least as
			// long as dropItemIds.
			item.count = _dropItemNums[i];
			_baseItemList.Add (item);
		}
	}
}

public class WSDropInfoContainer
{
    /// <summary>
    /// Private, so outside code reaches drops only through GetPrototype.
    /// </summary>
    private List<WSDropInfo> _prototypeList = new List<WSDropInfo>();

    public WSDropInfo GetPrototype(int id)
    {
        foreach (WSDropInfo i in _prototypeList)
        {
            if (i._id == id)
            {
                return i;
            }
        }

        return null;
    }
	
    public static WSDropInfoContainer LoadData(TextAsset textAsset)
    {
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
		
		WSDropInfoContainer retContainer = new WSDropInfoContainer();

		foreach(XmlElement iter in xmlRoot)
		{
			WSDropInfo item = new WSDropInfo();
			
			// The key comes from the dropId attribute, not id.
			item._id = WSXmlTools.XmlGetInt(iter, "dropId");
			item._dropItemIds = WSXmlTools.XmlGetIntArray(iter, "dropItemIds");
			item._dropItemNums = WSXmlTools.XmlGetIntArray(iter, "dropItemNums");
			item._dropItemWeights = WSXmlTools.XmlGetIntArray(iter, "dropItemWeights");
			item._isRepeat = WSXmlTools.XmlGetInt(iter, "isRepeat");
			item._minDropNum = WSXmlTools.XmlGetInt(iter, "minDropNum");
			item._maxDropNum = WSXmlTools.XmlGetInt(iter, "maxDropNum");
			item._sureDropItemId = WSXmlTools.XmlGetInt(iter, "sureDropItemId");
			
			retContainer._prototypeList.Add(item);
		}

		return retContainer;
    }

	public void LoadFinished()
	{
		foreach(WSDropInfo info in _prototypeList)
		{
			info.InitBaseItemList();
		}
	}
}
