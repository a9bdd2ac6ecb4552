/*
 * Loads activity-seven achievement rows from an XML list and links each row to its condition.
 * LoadData reads id, conditionId, dropId and order from every child of the list root. It returns
 * null when the asset is missing or the XML fails to parse. InitData must run afterwards, once the
 * game's condition container is filled, because _condition reads through _conditionInfo, which
 * stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WSActivitySevenAchieveInfo
{
    public int _id;
    ///// <summary>
    ///// 条件
    ///// </summary>
	public int _condition
    {
        get { return _conditionInfo._value1; }
    }
	
    public int _dropId;
    public int _order;

    public int _conditionId;
    public WSConditionInfo _conditionInfo;

}

public class WSActivitySevenAchieveContainer
{
    public List<WSActivitySevenAchieveInfo> _prototypeList = new List<WSActivitySevenAchieveInfo>();
	
	/// <summary>
	/// Linear scan that returns the first row whose _id matches, or null; with duplicate ids, later
	/// rows can never be found.
	/// </summary>
	public WSActivitySevenAchieveInfo GetPrototype(int id)
	{
		foreach(WSActivitySevenAchieveInfo info in _prototypeList)
		{
			if (info._id == id)
			{
				return info;
			}
		}
		return null;
	}

	
	public static WSActivitySevenAchieveContainer LoadData(TextAsset textAsset)
	{
        XmlDocument xmlFile = new XmlDocument();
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
        WSActivitySevenAchieveContainer container = new WSActivitySevenAchieveContainer();

		XmlElement xmlRoot = xmlFile["list"];

		foreach(XmlElement xmlElement in xmlRoot)
		{
            WSActivitySevenAchieveInfo info = new WSActivitySevenAchieveInfo();
			info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._conditionId = WSXmlTools.XmlGetInt(xmlElement, "conditionId");
            info._dropId = WSXmlTools.XmlGetInt(xmlElement, "dropId");
            info._order = WSXmlTools.XmlGetInt(xmlElement, "order");
            			
			container._prototypeList.Add(info);
		}
		return container;
	}

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData()
    {
        foreach (WSActivitySevenAchieveInfo info in _prototypeList)
        {
            // If this lookup yields null for a row, reading that row's _condition throws
            // NullReferenceException.
            info._conditionInfo = Game.getGame()._wsConditionContainer.GetPrototype(info._conditionId);
        }

    }
}
