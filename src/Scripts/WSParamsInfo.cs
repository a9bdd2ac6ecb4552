/*
 * Defines numeric game parameters keyed by id, and a container that loads them from an XML list
 * asset. IDType names specific ids, so callers can look rows up by enum rather than by raw number.
 * Each row carries a value and a percentValue.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;
using ixteTro;


public class WSParamsInfo {
	public enum IDType
	{
		PyramidUpgrade = 16,	//金字塔升级所要消耗的钱是id=16对应配置的value*当前等级的percentValue
		/// <summary>
		/// The enum value is the row id itself, so it must equal the id used in the XML.
		/// </summary>
		MineHoleLeaveCost = 20,
	} 
	
	public int _id;
	public int _value;
	public int _percentValue;
}

/// <summary>
/// WSInfo params container.
/// 提供游戏基础参数
/// </summary>
public class WSParamsInfoContainer {
	public List<WSParamsInfo> _prototypeList = new List<WSParamsInfo>();
	
	/// <summary>
	/// Gets the prototype with I d type.
	/// 根据类型查找参数
	/// </summary>
	/// <returns>The prototype with I d type.</returns>
	/// <param name="it">It.</param>
	public WSParamsInfo GetPrototypeWithIDType(WSParamsInfo.IDType it) {
		// Compares each row's id with the enum's integer value, so IDType.MineHoleLeaveCost finds
		// the row with id 20. If no row has that id, the result is null.
		for (int i = 0; i < _prototypeList.Count; i++)
		{
			WSParamsInfo pItem = _prototypeList[i];
			if (pItem._id == (int)it) {
				return pItem;
			}
		}
			
		return null;
	}
	
	public static WSParamsInfoContainer LoadData(TextAsset textAsset)
	{
		XmlDocument xmlDocument = new XmlDocument();
		try
		{
			if(null!= textAsset)
				xmlDocument.LoadXml(textAsset.text);
			else
				return null;
		}
		catch (Exception e)
		{
			Debuger.Log("Load Xml error :" + e.ToString());
			return null;
		}
		
		WSParamsInfoContainer container = new WSParamsInfoContainer();
		
		XmlElement root = xmlDocument["list"];
		WSParamsInfo prototype;
		foreach(XmlElement pPrototype in root)
		{
			prototype = new WSParamsInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._value = WSXmlTools.XmlGetInt(pPrototype, "value");
			prototype._percentValue = WSXmlTools.XmlGetInt(pPrototype, "percentValue");

			container._prototypeList.Add(prototype);
		}
		
		return container;
	}
}
