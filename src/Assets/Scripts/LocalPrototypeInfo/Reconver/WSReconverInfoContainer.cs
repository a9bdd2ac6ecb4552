/*
 * Loads item-recovery rows that map an item id to a recovery type and value, then fills in each
 * row's inherited WSItemShared fields from the global shared item container. LoadData must run
 * first, and LoadParentData only after the shared item container is loaded. Rows are found by
 * their own _id or by _itemId, each a linear scan that returns the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The display fields inherited from WSItemShared stay at their defaults until LoadParentData
/// copies them in.
/// </summary>
public class WSReconverInfo : WSItemShared
{
    public int _id;
    public int _itemId;
    public WSReconverType _reconverType;
    public int _reconverValue;
}

public class WSReconverInfoContainer
{
    public List<WSReconverInfo> _prototypeList = new List<WSReconverInfo>();

    public WSReconverInfo GetPrototype(int id)
    {
        foreach (WSReconverInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    public WSReconverInfo GetPrototypeByItemId(int itemId)
    {
        foreach (WSReconverInfo info1 in _prototypeList)
        {
            if (info1._itemId == itemId)
                return info1;
        }
        return null;
    }

    public static WSReconverInfoContainer LoadData(TextAsset textAsset)
    {
        XmlDocument document1 = new XmlDocument();
        document1.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                document1.LoadXml(textAsset.text);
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

        XmlElement element1 = document1["list"];

        WSReconverInfoContainer container1 = new WSReconverInfoContainer();

        foreach (XmlElement element2 in element1)
        {
            WSReconverInfo info2 = new WSReconverInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._itemId = WSXmlTools.XmlGetInt(element2, "itemId");
            // The tag names here are recoverType and recoverValue, which differ from the field
            // names.
            info2._reconverType = (WSReconverType)WSXmlTools.XmlGetInt(element2, "recoverType");
            info2._reconverValue = WSXmlTools.XmlGetInt(element2, "recoverValue");
            container1._prototypeList.Add(info2);
        }

        return container1;
    }

    /// <summary>
    /// Each _itemId has to resolve in the shared item container, because the returned item is
    /// dereferenced without a null check. The copy overwrites the eight inherited fields every time
    /// it runs.
    /// </summary>
    public void LoadParentData()
    {
        WSItemSharedContainer container1 = Game.getGame()._wsItemSharedContainer;
        foreach (WSReconverInfo info1 in this._prototypeList)
        {
            WSItemShared itemShared = container1.GetPrototype(info1._itemId);
            info1._uniqueId = itemShared._uniqueId;
            info1._name = itemShared._name;
            info1._icon = itemShared._icon;
            info1._intro = itemShared._intro;
            info1._iType = itemShared._iType;
            info1._achieveWay = itemShared._achieveWay;
            info1._sellValue = itemShared._sellValue;
            info1._order = itemShared._order;
        }
    }
}
