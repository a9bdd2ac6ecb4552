/*
 * Loads open level rows from an XML list asset, each pairing an open type with a level. It answers
 * lookups by id or by type, and each lookup returns the first match in file order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;
using ixteTro;

public class WSOpenLevelContainer {
	public List<WSOpenLevelInfo> _prototypeList = new List<WSOpenLevelInfo>();
	
	public WSOpenLevelInfo GetPrototype(int id) {
		foreach(WSOpenLevelInfo pItem in _prototypeList) {
			if (pItem._id == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public int GetLimitLevelByType(WSOpenType type)
	{
		// Returns the level of the first row with that type. A type with no row returns 0, which a
		// caller cannot tell apart from a row whose openLevel is 0.
		foreach(WSOpenLevelInfo pItem in _prototypeList) {
			if (pItem._type == type) {
				return pItem._openLevel;
			}
		}
		
		return 0;
	}
	
	public static WSOpenLevelContainer LoadData(TextAsset textAsset)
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

		WSOpenLevelContainer container = new WSOpenLevelContainer();
		XmlElement root = xmlDocument["list"];
		foreach(XmlElement pPrototype in root)
		{
			WSOpenLevelInfo prototype = new WSOpenLevelInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._type = (WSOpenType)WSXmlTools.XmlGetInt(pPrototype, "type");
			prototype._openLevel = WSXmlTools.XmlGetInt(pPrototype, "openLevel");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
