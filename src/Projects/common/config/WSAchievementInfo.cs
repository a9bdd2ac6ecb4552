/*
 * Loads achievement rows from an XML list and looks them up by id. LoadData reads id, iconName,
 * name, conditionId, dropId and the progress flag from each child of the list root and appends
 * them in document order. A missing asset yields null, and so does a parse error, which is also
 * logged. GetWSAchievementInfo scans the list linearly and returns the first matching row or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

///*********************************
/// 成就表格
///*********************************
public class WSAchievementInfo
{
    /// <summary>
    ///  数据库身份ID
    /// </summary>
    public int _id;
    /// <summary>
    /// 资源名称
    /// </summary>
    public string _iconName;
    /// <summary>
    /// 成就名称
    /// </summary>
    public string _name;
    /// <summary>
    /// 是否有进度条
    /// </summary>
    public bool _progress;
    /// <summary>
    /// 成就条件ID关联
    /// </summary>
    public int _conditionID;

    /// <summary>
    /// 达成后获得的奖励ID关联
    /// </summary>
    public int _dropId;
}

public class WSAchievementContainer
{
	public List<WSAchievementInfo> _achievementls = new List<WSAchievementInfo>();

    /// <summary>
    /// 加载数据
    /// </summary>
    /// <param name="textAsset"></param>
    /// <returns></returns>
    public static WSAchievementContainer LoadData(TextAsset textAsset)
    {
        WSAchievementContainer container = new WSAchievementContainer();
		XmlDocument xmlFile = new XmlDocument();
		// Clearing XmlResolver stops LoadXml from fetching external DTDs or entities.
		xmlFile.XmlResolver = null;
		try{
			if(null != textAsset)
			{
				xmlFile.LoadXml(textAsset.text);
			}
			else
			{
				return null;
			}
		}catch (Exception e)
		{
			Debuger.Log("Load Xml error :" + e.ToString());
			return null;
		}
       
        XmlElement xmlRoot = xmlFile["list"];
        
        // Each child of the root must be an element; a comment node between rows fails the
        // XmlElement cast and throws.
        foreach (XmlElement xmlElement in xmlRoot)
        {
            WSAchievementInfo info = new WSAchievementInfo();

            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._iconName = WSXmlTools.XmlGetStr(xmlElement, "iconName");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            info._conditionID = WSXmlTools.XmlGetInt(xmlElement, "conditionId");
            info._dropId = WSXmlTools.XmlGetInt(xmlElement, "dropId");
            info._progress = WSXmlTools.XmlGetBool(xmlElement, "progress");
         
            container._achievementls.Add(info);
        }

        return container;
    }

    /// <summary>
    /// 获取指定成就ID属性数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public WSAchievementInfo GetWSAchievementInfo(int id)
    {
        foreach (WSAchievementInfo info in _achievementls)
        {
            // The first match wins, so a duplicate id hides later rows.
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }    
}
