/*
 * Holds formation bonus rows, as the header describes them, and loads them from an XML list.
 * LoadData reads icon, name, the three attribute values, the restraint id and name, and the hammer
 * and top values from each child of the list root. It returns null when the asset is missing or
 * parsing fails. GetPrototype finds a row by id.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/*  ================================================
 *  @date               2013-05-17
 *  @des                阵法加成
 *  ================================================
 */

public class WSArmorInfo
{
    public int _id;
    public string _iconName;
    public string _name;
    /// <summary>
    /// 兵力属性
    /// </summary>
    public int _strength;
    /// <summary>
    /// 勇武属性
    /// </summary>
    public int _intelligence;
    /// <summary>
    /// 统率属性
    /// </summary>
    public int _troops;
    /// <summary>
    /// 兵种克制
    /// </summary>
    public int _restraint;
    /// <summary>
    /// 兵种克制名称
    /// </summary>
    public string _restraintName;
    /// <summary>
    /// 锤型阵加成
    /// </summary>
    public int _hammer;
    /// <summary>
    /// 顶阵加成之上地形加成
    /// </summary>
    public int _top;
}

public class WSArmorInfoContainer
{
    public List<WSArmorInfo> _prototypeList = new List<WSArmorInfo>();
	
	/// <summary>
	/// Linear scan that returns the first row with this id, or null.
	/// </summary>
	public WSArmorInfo GetPrototype(int id)
	{
		foreach(WSArmorInfo info in _prototypeList)
		{
			if (info._id == id)
			{
				return info;
			}
		}
		return null;
	}
	
	public static WSArmorInfoContainer LoadData(TextAsset textAsset)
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
        WSArmorInfoContainer container = new WSArmorInfoContainer();

		// The root must be an element named list; if it is absent, xmlRoot is null and the foreach
		// throws.
		XmlElement xmlRoot = xmlFile["list"];

		// Enumerating the root yields every child node, so a comment or text node between rows
		// fails the XmlElement cast.
		foreach(XmlElement xmlElement in xmlRoot)
		{
            WSArmorInfo info = new WSArmorInfo();
			
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            // The XML attribute is icon, not iconName.
            info._iconName = WSXmlTools.XmlGetStr(xmlElement, "icon");
			info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
			info._strength = WSXmlTools.XmlGetInt(xmlElement, "strength");
			info._intelligence = WSXmlTools.XmlGetInt(xmlElement, "intelligence");
			info._troops = WSXmlTools.XmlGetInt(xmlElement, "troops");
			info._restraint = WSXmlTools.XmlGetInt(xmlElement, "restraint");
			info._restraintName = WSXmlTools.XmlGetStr(xmlElement, "restraintName");
			info._hammer = WSXmlTools.XmlGetInt(xmlElement, "hammer");
			info._top = WSXmlTools.XmlGetInt(xmlElement, "top");
			
			container._prototypeList.Add(info);
		}
		return container;
	}
}
