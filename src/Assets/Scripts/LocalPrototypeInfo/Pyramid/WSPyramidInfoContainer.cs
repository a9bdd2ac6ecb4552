/*
 * Loads pyramid reward rows from an XML list; each row pairs a condition type and a requirement
 * with a drop id and an amount limit. Callers fetch a single row by _id or every row of one
 * condition type, and both lookups scan the list in file order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSPyramidInfo
{
    /// <summary>
    /// The numbering skips 3 to 8, so these values must match the numbers used in the type element.
    /// </summary>
    public enum ConditionType
    {
        Level = 1,                      // 指定等级
        Money = 2,                      // 花费金钱
        Special = 9,                    // 特殊活动
    }

    public int _id;
    public ConditionType _type;
    public int _requirement;
    public int _dropId;
    public int _amountLimit;
    public string _description;
}

public class WSPyramidInfoContainer
{
    public List<WSPyramidInfo> _prototypeList = new List<WSPyramidInfo>();

    public WSPyramidInfo GetPrototype(int id)
    {
        foreach (WSPyramidInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    /// <summary>
    /// Returns a new list holding all rows of type ct in file order, or an empty list when nothing
    /// matches. A row whose type number is undefined, such as 3, is kept as (ConditionType)3 and
    /// matches only a query for that value.
    /// </summary>
    public List<WSPyramidInfo> GetProtorypeListWithConditionType(WSPyramidInfo.ConditionType ct)
    {
        List<WSPyramidInfo> list1 = new List<WSPyramidInfo>();
        foreach (WSPyramidInfo info1 in _prototypeList)
        {
            if (info1._type == ct)
            {
                list1.Add(info1);
            }
        }
        return list1;
    }

    public static WSPyramidInfoContainer LoadData(TextAsset textAsset)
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

        WSPyramidInfoContainer container1 = new WSPyramidInfoContainer();

        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSPyramidInfo info2 = new WSPyramidInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");

            // The cast has no range check, so any int from the file is stored.
            info2._type = (WSPyramidInfo.ConditionType)WSXmlTools.XmlGetInt(element2, "type");
            info2._requirement = WSXmlTools.XmlGetInt(element2, "requirement");
            info2._dropId = WSXmlTools.XmlGetInt(element2, "dropId");
            info2._amountLimit = WSXmlTools.XmlGetInt(element2, "amountLimit");
            info2._description = WSXmlTools.XmlGetStr(element2, "description");

            container1._prototypeList.Add(info2);
        }

        return container1;
    }

}
