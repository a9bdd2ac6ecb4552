/*
 * Holds recommended equipment sets loaded from XML. Each set is keyed by general type and an
 * inclusive level range, and stores one item id per slot. GetRecommendId picks the id for a slot.
 * GetRecommend finds the set that covers a level. GetRecommendList builds the sets below, at and
 * just above a level. GetTypeList flattens every slot id for a general type.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSEquipRecommendInfo
{
    public int _id;
    public int _minLevel;
    public int _maxLevel;
    public GeneralType _generalType;
    public int _weaponId;
    public int _helmetId;
    public int _clothingId;
    public int _tokenId;
    /// <summary>
    /// Armor reads _helmetId and Cloak reads _clothingId. Any slot outside the four cases returns
    /// 0.
    /// </summary>
    public int GetRecommendId(WSEquipType equipType)
    {
        int result = 0;
        switch (equipType)
        {
            case WSEquipType.Weapon:
                result = _weaponId;
                break;
            case WSEquipType.Armor:
                result = _helmetId;
                break;
            case WSEquipType.Cloak:
                result = _clothingId;
                break;
            case WSEquipType.Token:
                result = _tokenId;
                break;
        }
        return result;
    }
}
public class WSEquipRecommendContainer
{
    public List<WSEquipRecommendInfo> _prototypeList = new List<WSEquipRecommendInfo>();

    /// <summary>
    /// Runs three passes over the sets of gType. The first adds every set whose _maxLevel is below
    /// level, in load order. The second adds every set whose range contains level. The third adds
    /// at most one more set: the one with the smallest _minLevel above level. With ranges 1-10,
    /// 11-20, 21-30 and 31-40 and level 15, the result is 1-10, 11-20, 21-30, and 31-40 is left
    /// out.
    /// </summary>
    public List<WSEquipRecommendInfo> GetRecommendList(int level, GeneralType gType)
    {
        List<WSEquipRecommendInfo> list = new List<WSEquipRecommendInfo>();
        foreach (WSEquipRecommendInfo eInfo in _prototypeList)
        {
            if (gType == eInfo._generalType && eInfo._maxLevel < level)
            {
                list.Add(eInfo);
            }
        }
        foreach (WSEquipRecommendInfo eInfo in _prototypeList)
        {
            if (gType == eInfo._generalType && eInfo._minLevel <= level && level <= eInfo._maxLevel)
            {
                list.Add(eInfo);
            }
        }

        // bInfo keeps the nearest set starting above level. Because the comparison is strict, a
        // tie keeps whichever of the tied sets was loaded first.
        WSEquipRecommendInfo bInfo = null;
        foreach (WSEquipRecommendInfo eInfo in _prototypeList)
        {
            if (gType == eInfo._generalType && level < eInfo._minLevel)
            {
                if (bInfo == null)
                {
                    bInfo = eInfo;
                }
                else
                {
                    if (eInfo._minLevel < bInfo._minLevel)
                    {
                        bInfo = eInfo;
                    }
                }
            }
        }
        if (bInfo != null)
        {
            list.Add(bInfo);
        }

        return list;
    }
    /// <summary>
    /// Returns the first set of gType whose inclusive range [_minLevel, _maxLevel] holds level, or
    /// null.
    /// </summary>
    public WSEquipRecommendInfo GetRecommend(int level, GeneralType gType)
    {
        foreach (WSEquipRecommendInfo eInfo in _prototypeList)
        {
            if (gType == eInfo._generalType && eInfo._minLevel <= level && level <= eInfo._maxLevel)
            {
                return eInfo;
            }
        }
        return null;
    }

    #region LoadData
    /// <summary>
    /// Returns null for a null asset or for XML that fails to parse. Each child of the root "list"
    /// element becomes one set.
    /// </summary>
    public static WSEquipRecommendContainer LoadData(TextAsset textAsset)
    {
        WSEquipRecommendContainer wSEquipRecommendContainer = new WSEquipRecommendContainer();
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
        WSEquipRecommendInfo _EquipInfo;
        foreach (XmlElement Item in Root)
        {
            _EquipInfo = new WSEquipRecommendInfo();
            _EquipInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            _EquipInfo._minLevel = WSXmlTools.XmlGetInt(Item, "minLevel");
            _EquipInfo._maxLevel = WSXmlTools.XmlGetInt(Item, "maxLevel");
            _EquipInfo._generalType = (GeneralType)WSXmlTools.XmlGetInt(Item, "generalType");
            _EquipInfo._weaponId = WSXmlTools.XmlGetInt(Item, "weaponId");
            _EquipInfo._helmetId = WSXmlTools.XmlGetInt(Item, "helmetId");
            _EquipInfo._clothingId = WSXmlTools.XmlGetInt(Item, "clothingId");
            _EquipInfo._tokenId = WSXmlTools.XmlGetInt(Item, "tokenId");
            wSEquipRecommendContainer._prototypeList.Add(_EquipInfo);
        }

        return wSEquipRecommendContainer;
    }
    #endregion

    /// <summary>
    /// Adds four ids per matching set, in the order weapon, helmet, clothing, token, so three
    /// matching sets give 12 entries. Zero and repeated ids are kept as stored.
    /// </summary>
    public List<int> GetTypeList(GeneralType type)
    {
        List<int> list = new List<int>();
        WSEquipRecommendInfo info = null;
        for (int i = 0; i < _prototypeList.Count; ++i)
        {
            info = _prototypeList[i];
            if (type == info._generalType)
            {
                list.Add(info._weaponId);
                list.Add(info._helmetId);
                list.Add(info._clothingId);
                list.Add(info._tokenId);
            }
        }
        return list;
    }

}
