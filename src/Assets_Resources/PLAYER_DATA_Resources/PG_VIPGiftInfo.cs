/*
 * Loads VIP gift packs from XML and links each one to its drop package after all tables are
 * loaded. LoadData returns null for a missing asset or bad XML, and otherwise builds one
 * WSVIPGiftInfo per child of the list root with _dropInfo still empty. LoadFinished must run after
 * the game's drop container has been loaded, since it resolves each _dropId through that
 * container.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSVIPGiftInfo
{
    public int _id;             //id
    public int _vipLevel;       //VIP等级
    public int _dropId;         //掉落包ID
    public int _cost;           //消耗赤铜币数
    public int _buyLimitCount;  //购买限制次数
    public string _name;        //礼包名
    public string _describe;    //描述
    public string _icon;        //图标

    public WSDropInfo _dropInfo;    //掉落包
    /// <summary>
    /// Neither LoadData nor LoadFinished fills this in, so it starts at 0.
    /// </summary>
    public int _curBuyCount;        //该VIP礼包当前购买次数
}


public class WSVIPGiftInfoContainer
{
    public List<WSVIPGiftInfo> _prototypeList = new List<WSVIPGiftInfo>();

    public WSVIPGiftInfoContainer()
    {

    }

    /// <summary>
    /// Returns the first gift whose VIP level matches, or null. WSVIPInfoContainer.LoadFinished
    /// uses it to attach one gift to each VIP level.
    /// </summary>
    public WSVIPGiftInfo GetPrototypeByVipLevel(int level)
    {

        foreach (WSVIPGiftInfo info in _prototypeList)
        {
            if (info._vipLevel == level)
            {
                return info;
            }
        }

        return null;
    }

    // 静态成员 外部通过这个静态函数进行加载
    static public WSVIPGiftInfoContainer LoadData(TextAsset textAsset)
    {

        WSVIPGiftInfoContainer container = new WSVIPGiftInfoContainer();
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

        XmlElement element = xmlDoc["list"];
        foreach (XmlElement ele in element)
        {
            WSVIPGiftInfo info = new WSVIPGiftInfo();

            info._id = WSXmlTools.XmlGetInt(ele, "id");
            info._vipLevel = WSXmlTools.XmlGetInt(ele, "vipLevel");
            // The drop package ID is read from the vipGift attribute, and the cost is read from
            // diamondCount.
            info._dropId = WSXmlTools.XmlGetInt(ele, "vipGift");
            info._cost = WSXmlTools.XmlGetInt(ele, "diamondCount");
            info._buyLimitCount = WSXmlTools.XmlGetInt(ele, "buyCount");
            info._name = WSXmlTools.XmlGetStr(ele, "giftName");
            info._describe = WSXmlTools.XmlGetStr(ele, "giftDesc");
            info._icon = WSXmlTools.XmlGetStr(ele, "icon");

            container._prototypeList.Add(info);

        }

        return container;
    }

    // 在全部表加载完成后，整理数据
    public void LoadFinished()
    {
        WSDropInfoContainer dropContainer = Game.getGame()._wsDropInfoContainer;

        foreach (WSVIPGiftInfo info in _prototypeList)
        {
            // _dropInfo takes whatever the drop container returns for this ID, replacing any
            // earlier value.
            WSDropInfo dropInfo = dropContainer.GetPrototype(info._dropId);

            info._dropInfo = dropInfo;
        }
    }
}
