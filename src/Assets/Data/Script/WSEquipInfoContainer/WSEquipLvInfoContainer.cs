/*
 * Maps an equipment level to a price, using id/level/price rows read from an XML list.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class WSEquipLvInfo
{
    public int _id;
    public int _lv;
    public int _price;
}
public class WSEquipLvInfoContainer
{
    private List<WSEquipLvInfo> _prototypeList = new List<WSEquipLvInfo>();

    #region LoadData
    /// <summary>
    /// Returns the price of the first row whose _lv equals level. A level with no row, or an empty
    /// list, gives the fixed value 5.
    /// </summary>
    public int GetPrice(int level)
    {
        foreach (WSEquipLvInfo lvInfo in _prototypeList)
        {
            if (lvInfo._lv == level)
            {
                return lvInfo._price;
            }
        }
        return 5;
    }

    //加载配置文件数据
    public static WSEquipLvInfoContainer LoadData(TextAsset textAsset)
    {
        // Returns null for a null asset or for XML that fails to parse, after logging the error.
        // Otherwise each child of the root "list" element adds one row.
        WSEquipLvInfoContainer wSEquipLvInfoContainer = new WSEquipLvInfoContainer();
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
        WSEquipLvInfo wSInfo;
        foreach (XmlElement Item in Root)
        {
            wSInfo = new WSEquipLvInfo();
            wSInfo._id = WSXmlTools.XmlGetInt(Item, "id");
            wSInfo._lv = WSXmlTools.XmlGetInt(Item, "level");
            wSInfo._price = WSXmlTools.XmlGetInt(Item, "price");
            wSEquipLvInfoContainer._prototypeList.Add(wSInfo);
        }

        return wSEquipLvInfoContainer;
    }
    #endregion
}
