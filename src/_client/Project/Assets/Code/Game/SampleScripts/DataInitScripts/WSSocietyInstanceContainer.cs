/*
 * Loads instance definitions from an XML list and finds them by id. Each entry keeps two parallel
 * arrays, item ids and their counts, where the same index links an item to its count. GetItemCount
 * looks an item up through that pairing. LoadData converts the hour value from the file into
 * milliseconds as it builds each entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyInstanceInfo
{
    public int _id;
    public string _name;
    public string _icon;
    public int _openLevel;
    public int _attackLimitLevel;
    public int _limitCount;
    public int[] _itemId;
    public int[] _itemCount;
    public long _extraAwardTime;		//额外奖励时间(毫秒)

    public int GetItemCount(int itemId)
    {
        // Finds the position of itemId in _itemId and reads _itemCount at that same position. For
        // example, with _itemId {501, 502} and _itemCount {3, 7}, item 502 is at index 1 and
        // yields 7.
        int itemIndex = 0;
        for (int i = 0; i < _itemId.Length; i++)
        {
            if (itemId == _itemId[i])
            {
                itemIndex = i;
                break;
            }
        }
        return _itemCount[itemIndex];
    }
}

public class WSSocietyInstanceContainer
{
    public List<WSSocietyInstanceInfo> _prototypeList = new List<WSSocietyInstanceInfo>();

    public WSSocietyInstanceInfo GetPrototype(int id)
    {
        foreach (WSSocietyInstanceInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietyInstanceContainer LoadData(TextAsset textAsset)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                doc.LoadXml(textAsset.text);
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

        WSSocietyInstanceContainer container = new WSSocietyInstanceContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietyInstanceInfo info = new WSSocietyInstanceInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._openLevel = WSXmlTools.XmlGetInt(xmlElement, "openLimit");
            info._attackLimitLevel = WSXmlTools.XmlGetInt(xmlElement, "attackLimit");
            info._limitCount = WSXmlTools.XmlGetInt(xmlElement, "limitCount");
            // allotItems and allotNums must list matching values in the same order, because
            // GetItemCount indexes both arrays with one position.
            info._itemId = WSXmlTools.XmlGetIntArray(xmlElement, "allotItems");
            info._itemCount = WSXmlTools.XmlGetIntArray(xmlElement, "allotNums");
            int hour = WSXmlTools.XmlGetInt(xmlElement, "limitTime");
            // Converts hours to milliseconds: limitTime 2 gives 2 * 3600 * 1000 = 7,200,000.
            info._extraAwardTime = hour * 3600 * 1000;
            container._prototypeList.Add(info);
        }

        return container;
    }
}
