/*
 * Loads title rows from an XML text asset and answers lookups by title ID. LoadData returns null
 * when the asset is missing or the XML fails to parse; otherwise each child of the list root
 * becomes a WSTitleInfo appended in table order. GetTypeByID and GetTitleInfoByID both scan
 * _titlels linearly and return the first row whose _id matches, so with duplicate IDs the earlier
 * row wins.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// 称号表
/// </summary>
public class WSTitleInfo
{
    public int _id;                // 称号ID
    public string _name;           // 称号名称
    public WSTitleType _type;      // 称号类型
    public int _conditionID;       // 条件ID
    public List<int> _talentIds = new List<int>();  // 对应天赋ID
    public string _texName;        // 同类天赋筛选
    public bool _progress;         // 天赋简介描述是否有进度显示 “16/4” 代表路数已过4 的16个难度
}

public class WSTitleInfoContainer
{
    public List<WSTitleInfo> _titlels = new List<WSTitleInfo>();

    static public WSTitleInfoContainer LoadData(TextAsset textAsset)
    {
        WSTitleInfoContainer container = new WSTitleInfoContainer();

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
            WSTitleInfo titleInfo = new WSTitleInfo();
            titleInfo._id = WSXmlTools.XmlGetInt(ele, "id");
            titleInfo._name = WSXmlTools.XmlGetStr(ele, "name");
            // The integer is cast directly to WSTitleType, and C# keeps values that have no named
            // member.
            titleInfo._type = (WSTitleType)WSXmlTools.XmlGetInt(ele, "type");
            titleInfo._conditionID = WSXmlTools.XmlGetInt(ele, "conditionId");

            int[] talentIds = WSXmlTools.XmlGetIntArray(ele, "talentIds");

            // Entries of -1 are dropped, so an array {3, -1, -1} leaves _talentIds holding only 3.
            foreach (int id in talentIds)
            {
                if (id != -1)
                {
                    titleInfo._talentIds.Add(id);
                }
            }

            titleInfo._texName = WSXmlTools.XmlGetStr(ele, "texName");
            titleInfo._progress = WSXmlTools.XmlGetBool(ele, "progress");

            container._titlels.Add(titleInfo);
        }

        return container;
    }

    /// <summary>
    /// 返回对应 id 称号 的类型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public WSTitleType GetTypeByID(int id)
    {
        foreach (WSTitleInfo titleInfo in _titlels)
        {

            if (titleInfo._id == id)
            {
                return titleInfo._type;
            }
        }

        // No match yields INVALID rather than null, so callers can compare the type without a null
        // check.
        return WSTitleType.INVALID;
    }

    /// <summary>
    /// 返回对应 id 称号 信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public WSTitleInfo GetTitleInfoByID(int id)
    {
        foreach (WSTitleInfo titleInfo in _titlels)
        {

            if (titleInfo._id == id)
            {
                return titleInfo;
            }
        }

        // Null means no row has this ID.
        return null;
    }
}
