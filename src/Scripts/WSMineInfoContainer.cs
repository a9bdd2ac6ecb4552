/*
 * Loads mine rows from an XML list asset, each with an array of hole ids read from the ids key. A
 * mine can be found by its own id or by one of its hole ids, and both lookups return the first
 * match in file order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;


public class WSMineInfoContainer {
	public List<WSMineInfo> _prototypeList = new List<WSMineInfo>();
		
	public WSMineInfo GetPrototype(int id) {
		foreach(WSMineInfo pItem in _prototypeList) {
			if (pItem._id == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public WSMineInfo GetPrototypeByHoleId(int holeId) {
		foreach(WSMineInfo pItem in _prototypeList) {
			// Scans every mine's hole ids in order. If a hole id appears in two mines, the earlier
			// mine is returned: holes [3,4] then [4,5] with holeId 4 gives the first mine.
			for (int i = 0; i < pItem._holeIds.Length; i++)
			{
				int id = pItem._holeIds[i];
				if (id == holeId) {
					return pItem;
				}
			}
		}

		return null;
	}
	
	public static WSMineInfoContainer LoadData(TextAsset textAsset)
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

		WSMineInfoContainer container = new WSMineInfoContainer();
		XmlElement root = xmlDocument["list"];
		foreach(XmlElement pPrototype in root)
		{
			WSMineInfo prototype = new WSMineInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._holeIds = WSXmlTools.XmlGetIntArray(pPrototype, "ids");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
