/*
 * Loads seed rows and links each one to two shared items: the seed item itself and the item it
 * yields. LoadData reads the seed's own fields. LoadParentData then copies the inherited
 * WSItemShared fields from the item with _itemId, overwriting the name and icon read from the
 * file. InitGainItem stores the item for _gainItemId so the result properties can show it. Both
 * follow-up calls need the global shared item container to be loaded first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSSeedInfo : WSItemShared
{
    public int _id;
    public int _itemId;
    public string _frame;
    public string _background;
    public WSSeedType _type;
    public int _time;
    public int _result;
    public int _gainItemId;

    /// <summary>
    /// Set only by InitGainItem, and null until then.
    /// </summary>
    public WSItemShared _gainItemInfo;

    /// <summary>
    /// Gives the gain item's icon, or an empty string while _gainItemInfo is null.
    /// </summary>
    public string _resultSpriteName
    {
        get
        {
            string spritePath = string.Empty;
            if (_gainItemInfo != null)
            {
                spritePath = _gainItemInfo._icon;
            }
            return spritePath;
        }
    }

    /// <summary>
    /// Follows the same pattern for the gain item's name.
    /// </summary>
    public string _resultName
    {
        get
        {
            string name = string.Empty;
            if (_gainItemInfo != null)
            {
                name = _gainItemInfo._name;
            }
            return name;
        }
    }
}

public class WSSeedInfoContainer
{
    public List<WSSeedInfo> _prototypeList = new List<WSSeedInfo>();

    public WSSeedInfo GetPrototype(int id)
    {
        foreach (WSSeedInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    /// <summary>
    /// Searches by _itemId instead of _id. The first matching row wins, and the result is null when
    /// none matches.
    /// </summary>
    public WSSeedInfo GetPrototypeByItemId(int id)
    {
        foreach (WSSeedInfo info1 in _prototypeList)
        {
            if (info1._itemId == id)
                return info1;
        }
        return null;
    }

    public static WSSeedInfoContainer LoadData(TextAsset textAsset)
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

        WSSeedInfoContainer container = new WSSeedInfoContainer();

        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSSeedInfo info2 = new WSSeedInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._itemId = WSXmlTools.XmlGetInt(element2, "itemId");

            // 同WSItemSharedInfo的基本属性
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            info2._icon = WSXmlTools.XmlGetStr(element2, "icon");

            info2._frame = WSXmlTools.XmlGetStr(element2, "frame");
            info2._background = WSXmlTools.XmlGetStr(element2, "background");
            // Cast with no range check, so an unknown type number is stored unchanged.
            info2._type = (WSSeedType)WSXmlTools.XmlGetInt(element2, "type");
            info2._time = WSXmlTools.XmlGetInt(element2, "time");
            info2._result = WSXmlTools.XmlGetInt(element2, "result");
            info2._gainItemId = WSXmlTools.XmlGetInt(element2, "gainItemId");


            container._prototypeList.Add(info2);
        }

        return container;
    }

    /// <summary>
    /// Each _itemId must resolve, because the looked-up item is used without a null check. Running
    /// this replaces the _name and _icon values that LoadData took from the row.
    /// </summary>
    public void LoadParentData()
    {
        WSItemSharedContainer container1 = Game.getGame()._wsItemSharedContainer;
        foreach (WSSeedInfo info1 in this._prototypeList)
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

    /// <summary>
    /// Independent of LoadParentData, so the two can run in either order once the shared item
    /// container is loaded.
    /// </summary>
    public void InitGainItem()
    {
        WSItemSharedContainer container1 = Game.getGame()._wsItemSharedContainer;
        foreach (WSSeedInfo seedInfo in _prototypeList)
        {
            seedInfo._gainItemInfo = container1.GetPrototype(seedInfo._gainItemId);
        }
    }
}
