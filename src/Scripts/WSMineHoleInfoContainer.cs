/*
 * Loads mine hole rows from an XML list asset, one entry for each child element, and finds them by
 * id with a linear scan. A null asset or XML that fails to parse yields null instead of a
 * container.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSMineHoleInfoContainer {
	public List<WSMineHoleInfo> _prototypeList = new List<WSMineHoleInfo>();
		
	public WSMineHoleInfo GetPrototype(int id) {
		// For duplicate ids, the first match in file order wins. An unknown id returns null
		// without logging.
		foreach(WSMineHoleInfo pItem in _prototypeList) {
			if (pItem._id == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public static WSMineHoleInfoContainer LoadData(TextAsset textAsset)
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

		WSMineHoleInfoContainer container = new WSMineHoleInfoContainer();
		XmlElement root = xmlDocument["list"];
		foreach(XmlElement pPrototype in root)
		{
			WSMineHoleInfo prototype = new WSMineHoleInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._pos = WSXmlTools.XmlGetFloatArray(pPrototype, "pos");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
