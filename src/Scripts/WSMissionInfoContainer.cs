/*
 * Loads main mission rows from an XML list asset and offers two linear lookups: by a mission's own
 * id, and by the id its _next points at. Both return the first match in file order, or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSMissionInfoContainer {
	public List<WSMainMissionInfo> _prototypeList = new List<WSMainMissionInfo>();
	
	public WSMainMissionInfo GetPrototype(int id) {
		foreach(WSMainMissionInfo pItem in _prototypeList) {
			if (pItem._id == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public WSMainMissionInfo GetPrototypeByNext(int id) {
		foreach(WSMainMissionInfo pItem in _prototypeList) {
			// Finds the mission before a given one. If mission 1 has next 2, then
			// GetPrototypeByNext(2) returns mission 1. If several missions share a next id, the
			// earliest row wins.
			if (pItem._next == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public static WSMissionInfoContainer LoadData(TextAsset textAsset)
	{
		WSMissionInfoContainer container = new WSMissionInfoContainer();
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
			WSMainMissionInfo prototype = new WSMainMissionInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._intro = WSXmlTools.XmlGetStr(pPrototype, "intro");
			prototype._type = (WSMissionType)WSXmlTools.XmlGetInt(pPrototype, "type");
			// The key for _typeParam is type_param, with an underscore, unlike the other keys.
			prototype._typeParam = WSXmlTools.XmlGetInt(pPrototype, "type_param");
			prototype._talk1 = WSXmlTools.XmlGetInt(pPrototype, "talk1");
			prototype._talk2 = WSXmlTools.XmlGetInt(pPrototype, "talk2");
			prototype._talk3 = WSXmlTools.XmlGetInt(pPrototype, "talk3");
			prototype._talk4 = WSXmlTools.XmlGetInt(pPrototype, "talk4");
			prototype._next = WSXmlTools.XmlGetInt(pPrototype, "next");
			prototype._dropId = WSXmlTools.XmlGetInt(pPrototype, "dropId");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
