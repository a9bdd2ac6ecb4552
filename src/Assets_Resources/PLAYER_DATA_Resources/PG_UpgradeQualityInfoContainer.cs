/*
 * Holds quality-upgrade cost rows loaded from XML, each keyed by a star value and a quality level.
 * LoadData returns null on a missing asset or a parse failure, and otherwise appends one
 * WSUpQualityInfo per child of the list root. GetPrototype finds the row for an exact star and
 * level pair, while GetCostItemNum adds up material costs across all levels up to the given one.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

// 升阶
public class WSUpQualityInfo
{
    public int _id; // Id

    public GeneralQuality _gStar;   // 对应星数

    public ixteTro.OfficerQualityLevel _qLevel;   // 对应品阶

    public int _costMoney;     //  消耗铜币

    public int _costItemId;    // 消耗武将升阶材料ID

    public int _costItemNum;   // 消耗武将升阶材料数目

    public int _returnItemNum; // 升阶后返还升阶材料数目

    public int _costChipNum;   // 消耗武将升阶专属材料数目

    public int _returnChipNum;  // 升阶后返还武将专属道具个数

    public int _needLevel;     // 等级要求

}

public class WSUpQualityInfoContainer
{
    public List<WSUpQualityInfo> _prototypeList = new List<WSUpQualityInfo>();

    public WSUpQualityInfoContainer()
    {

    }

    public WSUpQualityInfo GetPrototype(GeneralQuality star, ixteTro.OfficerQualityLevel qLevel)
    {
        foreach (WSUpQualityInfo info in _prototypeList)
        {
            // Both keys must match; the first matching row in table order is returned, or null if
            // none matches.
            if (info._gStar == star && info._qLevel == qLevel)
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the running total of _costItemNum for one star: rows with the same star and a level
    /// at or below qLevel are summed, compared by the enum's underlying value. With rows for levels
    /// 1, 2 and 3 costing 10, 20 and 30, qLevel 2 gives 30; no matching rows give 0.
    /// </summary>
    public int GetCostItemNum(GeneralQuality star, ixteTro.OfficerQualityLevel qLevel)
    {
        int num = 0;
        foreach (WSUpQualityInfo info in _prototypeList)
        {
            if (info._gStar == star && info._qLevel <= qLevel)
            {
                num += info._costItemNum;
            }
        }

        return num;
    }

    /// <summary>
    /// 静态成员 外部通过这个静态函数进行加载
    /// </summary>
    static public WSUpQualityInfoContainer LoadData(TextAsset textAsset)
    {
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

        WSUpQualityInfoContainer container = new WSUpQualityInfoContainer();

        XmlElement element = xmlDoc["list"];
        foreach (XmlElement ele in element)
        {
            WSUpQualityInfo temp = new WSUpQualityInfo();
            temp._id = WSXmlTools.XmlGetInt(ele, "id");
            // Both enums are cast from raw integers in the star and qualityLevel attributes.
            temp._gStar = (GeneralQuality)WSXmlTools.XmlGetInt(ele, "star");
            temp._qLevel = (ixteTro.OfficerQualityLevel)WSXmlTools.XmlGetInt(ele, "qualityLevel");
            temp._costMoney = WSXmlTools.XmlGetInt(ele, "costMoney");
            temp._costItemId = WSXmlTools.XmlGetInt(ele, "costItemId");
            temp._costItemNum = WSXmlTools.XmlGetInt(ele, "costItemNum");
            temp._returnItemNum = WSXmlTools.XmlGetInt(ele, "returnItemNum");
            temp._costChipNum = WSXmlTools.XmlGetInt(ele, "costChipNum");
            temp._returnChipNum = WSXmlTools.XmlGetInt(ele, "returnChipNum");
            temp._needLevel = WSXmlTools.XmlGetInt(ele, "needLevel");

            container._prototypeList.Add(temp);
        }

        return container;

    }
}
