/*
 * Loads mine hole type rows from an XML list asset and finds them either by id or by mineral type
 * plus quality. Both lookups are linear scans that return the first match in file order, or null
 * on a miss. Enum fields are cast directly from integers, and the quality is read from the key
 * quality.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSMineHoleTypeContainer {
	public List<WSMineHoleType> _prototypeList = new List<WSMineHoleType>();
		
	public WSMineHoleType GetPrototype(int id) {
		foreach(WSMineHoleType pItem in _prototypeList) {
			if (pItem._id == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public WSMineHoleType GetPrototypeByType(MineralType mt, MineQuality mq) {
		foreach(WSMineHoleType pItem in _prototypeList) {
			// Both mineral type and quality must match. If two rows share the pair, the earlier
			// row is returned, so later duplicates are never reached.
			if (pItem._mineralType == mt && pItem._mineQuality == mq) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public static WSMineHoleTypeContainer LoadData(TextAsset textAsset)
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
		
		WSMineHoleTypeContainer container = new WSMineHoleTypeContainer();
		XmlElement root = xmlDocument["list"];
		foreach(XmlElement pPrototype in root)
		{
			WSMineHoleType prototype = new WSMineHoleType();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._icon = WSXmlTools.XmlGetStr(pPrototype, "icon");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._mineralType = (MineralType)WSXmlTools.XmlGetInt(pPrototype, "mineralType");
			prototype._mineQuality = (MineQuality)WSXmlTools.XmlGetInt(pPrototype, "quality");
			prototype._last = WSXmlTools.XmlGetInt(pPrototype, "last");
			prototype._point = WSXmlTools.XmlGetInt(pPrototype, "point");
			// extraPoint, output and guardOutput are read as two-number pairs into Vector2. The
			// field guardOutput has no leading underscore, unlike the fields around it.
			prototype._extraPoint = WSXmlTools.XmlGetPos(pPrototype, "extraPoint");
			prototype._output = WSXmlTools.XmlGetPos(pPrototype, "output");
			prototype.guardOutput = WSXmlTools.XmlGetPos(pPrototype, "guardOutput");
			prototype._forceAdd = WSXmlTools.XmlGetInt(pPrototype, "forceAdd");
			prototype._intellectAdd = WSXmlTools.XmlGetInt(pPrototype, "intellectAdd");
			prototype._troopsAdd = WSXmlTools.XmlGetInt(pPrototype, "troopsAdd");
			prototype._moraleAdd = WSXmlTools.XmlGetInt(pPrototype, "moraleAdd");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
