/*
 * Holds the equipment prototypes read from an XML list and finds them by scanning the list in load
 * order. LoadData builds a new container with one WSEquipInfo per child element of the root "list"
 * element. LoadParentData must run afterwards, once the game's shared item container is loaded. It
 * copies the shared item fields onto each record, matched by _itemId. The single-record lookups
 * return the first match or null, and the suit query returns a list.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSEquipInfoContainer
{
    public List<WSEquipInfo> _prototypeList = new List<WSEquipInfo>();

    /// <summary>
    /// Returns the first prototype whose _id equals id, or null when none does. If ids repeat,
    /// records loaded later with the same id can never be returned.
    /// </summary>
    public WSEquipInfo GetPrototype(int id)
    {
        foreach (WSEquipInfo eInfo in _prototypeList)
        {
            if (eInfo._id == id)
            {
                return eInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Works the same way as GetPrototype but matches on _itemId, so the first record for that item
    /// wins.
    /// </summary>
    public WSEquipInfo GetPrototypeByItmeId(int itmeId)
    {
        foreach (WSEquipInfo eInfo in _prototypeList)
        {
            if (eInfo._itemId == itmeId)
            {
                return eInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Gathers every prototype with the given _suitId, in load order. When nothing matches, the
    /// result is an empty list, never null.
    /// </summary>
    public List<WSEquipInfo> GetSuitList(int id)
    {
        List<WSEquipInfo> list = new List<WSEquipInfo>();
        foreach (WSEquipInfo eInfo in _prototypeList)
        {
            if (eInfo._suitId == id)
            {
                list.Add(eInfo);
            }
        }
        return list;
    }

    #region LoadData
    /// <summary>
    /// Returns null when the asset is null, or when parsing throws (the exception text goes to
    /// Debuger.Log first). Otherwise every child element of the root becomes one record.
    /// </summary>
    public static WSEquipInfoContainer LoadData(TextAsset textAsset)
    {
        WSEquipInfoContainer wSEquipInfoContainer = new WSEquipInfoContainer();
        XmlDocument xmlDoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }
        XmlElement Root = (XmlElement)xmlDoc["list"];
        WSEquipInfo _EquipInfo;
        foreach (XmlElement Item in Root)
        {
            _EquipInfo = new WSEquipInfo();
            _EquipInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _EquipInfo._itemId = WSXmlTools.XmlGetInt(Item, "itemId");
            _EquipInfo._eType = (WSEquipType)WSXmlTools.XmlGetInt(Item, "equipType");
            _EquipInfo._equipQuality = (QualityType)WSXmlTools.XmlGetInt(Item, "equipQuality");
            _EquipInfo._force = WSXmlTools.XmlGetFloat(Item, "force");
            _EquipInfo._intellect = WSXmlTools.XmlGetFloat(Item, "intellect");
            _EquipInfo._troops = WSXmlTools.XmlGetFloat(Item, "troops");
            _EquipInfo._forceRevise = WSXmlTools.XmlGetFloat(Item, "forceRevise");
            _EquipInfo._intellectRevise = WSXmlTools.XmlGetFloat(Item, "intellectRevise");
            _EquipInfo._troopsRevise = WSXmlTools.XmlGetFloat(Item, "troopsRevise");
            // Entries of -1 in talentSkills are dropped, so [12, -1, -1] gives _talentSkills a
            // single entry, 12.
            int[] talents = WSXmlTools.XmlGetIntArray(Item, "talentSkills");
            for (int i = 0; i < talents.Length; ++i)
            {
                if (talents[i] != -1)
                {
                    _EquipInfo._talentSkills.Add(talents[i]);
                }
            }
            _EquipInfo._composeEquipId = WSXmlTools.XmlGetInt(Item, "composeEquipId");
            _EquipInfo._composeItemIds = WSXmlTools.XmlGetIntArray(Item, "composeItemIds");
            _EquipInfo._composeItemNums = WSXmlTools.XmlGetIntArray(Item, "composeItemNums");
            // The material id and count are each read as a single int from the "commonItemIds" and
            // "commonItemIdNums" attributes, unlike the compose arrays just above.
            _EquipInfo._composeMaterialItemId = WSXmlTools.XmlGetInt(Item, "commonItemIds");
            _EquipInfo._composeMaterialCount = WSXmlTools.XmlGetInt(Item, "commonItemIdNums");
            _EquipInfo._suitId = WSXmlTools.XmlGetInt(Item, "suitId");
            _EquipInfo._baseExp = WSXmlTools.XmlGetInt(Item, "baseExp");
            _EquipInfo._costMoney = WSXmlTools.XmlGetInt(Item, "costMoney");
            _EquipInfo._limitLevel = WSXmlTools.XmlGetInt(Item, "limitLevel");
            _EquipInfo._baseValue = WSXmlTools.XmlGetInt(Item, "baseValue");
            wSEquipInfoContainer._prototypeList.Add(_EquipInfo);
        }

        return wSEquipInfoContainer;
    }
    #endregion

    /// <summary>
    /// Copies name, icon, intro, type, achieve way, sell value, order and unique id from the
    /// matching shared item. Every _itemId needs a shared entry, because the lookup result is used
    /// without a null check.
    /// </summary>
    public void LoadParentData()
    {
        WSItemSharedContainer wSItemSharedContainer = Game.getGame()._wsItemSharedContainer;
        WSItemShared wIS;
        foreach (WSEquipInfo wEI in _prototypeList)
        {
            wIS = wSItemSharedContainer.GetPrototype(wEI._itemId);
            wEI._uniqueId = wIS._uniqueId;
            wEI._name = wIS._name;
            wEI._icon = wIS._icon;
            wEI._intro = wIS._intro;
            wEI._iType = wIS._iType;
            wEI._achieveWay = wIS._achieveWay;
            wEI._sellValue = wIS._sellValue;
            wEI._order = wIS._order;
        }
    }
}
