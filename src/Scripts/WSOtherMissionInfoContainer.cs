/*
 * Loads other mission rows from an XML list asset into WSOtherMissionInfo objects. It finds them
 * by id with a linear scan that returns the first match or null. Unlike the daily container, it
 * reads finish type, values, count and achieve ways, but not exp.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSOtherMissionInfoContainer {
	public List<WSOtherMissionInfo> _prototypeList = new List<WSOtherMissionInfo>();
	
	public WSOtherMissionInfo GetPrototype(int id) {
		foreach(WSOtherMissionInfo pItem in _prototypeList) {
			if (pItem._id == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public static WSOtherMissionInfoContainer LoadData(TextAsset textAsset)
	{
		WSOtherMissionInfoContainer container = new WSOtherMissionInfoContainer();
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

		XmlElement root = xmlDocument["list"];
		foreach(XmlElement pPrototype in root)
		{
			WSOtherMissionInfo prototype = new WSOtherMissionInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._icon = WSXmlTools.XmlGetStr(pPrototype, "icon");
			prototype._intro = WSXmlTools.XmlGetStr(pPrototype, "intro");
			prototype._finishType = (OtherMissionFinishType)WSXmlTools.XmlGetInt(pPrototype, "finishType");
			prototype._finishValue = WSXmlTools.XmlGetIntArray(pPrototype, "finishValue");
			prototype._finishNum = WSXmlTools.XmlGetInt(pPrototype, "finishNum");
			
			// The drop id array comes from the key dropId, in the singular, while the daily
			// container reads dropIds.
			prototype._dropIds = WSXmlTools.XmlGetIntArray(pPrototype, "dropId");
			prototype._achieveWays = WSXmlTools.XmlGetIntArray(pPrototype, "achieveWays");

			// page has a field default of -1, but this assignment replaces it with whatever
			// XmlGetInt returns for the row.
			prototype._page = WSXmlTools.XmlGetInt(pPrototype, "page");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
