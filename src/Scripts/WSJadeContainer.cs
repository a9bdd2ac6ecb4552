/*
 * Loads jade definitions from an XML list asset, one WSJadeInfo for each child element in file
 * order, and answers linear lookups over them. GetNextPrototype steps to the next higher id and
 * wraps around to the start, and GetMaterialList collects the distinct yu and xi item ids.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSJadeInfo {
	public int _id;
	public string _name;
	public int _yuItemId;
	public int _xiItemId;
	public int _time;
	public string _tableNameColor;
	public string _tableBg;
	public string _tableBgBig;
	public string _composeEffect;
	public string _finishEffect;
}

public class WSJadeContainer {
	public List<WSJadeInfo> _prototypeList = new List<WSJadeInfo>();

	public WSJadeInfo GetPrototype(int id) {
		// With duplicate ids, the first entry in file order is returned. A miss logs a warning
		// before returning null.
		foreach(WSJadeInfo pItem in _prototypeList) {
			if (id == pItem._id) {
				return pItem;
			}
		}

		Debug.LogWarning("cannot find prototype : id = " + id);
		
		return null;
	}

	public WSJadeInfo GetNextPrototype(int curId) {
		// Returns the first entry in list order whose id is greater than curId. With ids 1,2,3 and
		// curId 2 it gives 3. With curId 3 nothing matches, so it wraps to the first entry, id 1.
		// An empty list gives null.
		foreach(WSJadeInfo pItem in _prototypeList) {
			if (pItem._id > curId) {
				return pItem;
			}
		}
		
		if (_prototypeList.Count > 0)
		{
			return _prototypeList[0];
		}

		return null;
	}

	public List<int> GetMaterialList() {
		List<int> materialList = new List<int>();
		
		// Keeps the order of first appearance. Rows (yu 5, xi 6) and (yu 6, xi 7) give [5, 6, 7],
		// because 6 is added only once.
		foreach(WSJadeInfo pItem in _prototypeList) {
			if (!materialList.Contains(pItem._yuItemId)) {
				materialList.Add(pItem._yuItemId);
			}
			
			if (!materialList.Contains(pItem._xiItemId)) {
				materialList.Add(pItem._xiItemId);
			}
		}
		
		return materialList;
	}
	
	public static WSJadeContainer LoadData(TextAsset textAsset)
	{
		WSJadeContainer container = new WSJadeContainer();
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
			WSJadeInfo prototype = new WSJadeInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._yuItemId = WSXmlTools.XmlGetInt(pPrototype, "yuItemId");
			prototype._xiItemId = WSXmlTools.XmlGetInt(pPrototype, "xiItemId");
			prototype._time = WSXmlTools.XmlGetInt(pPrototype, "time");
			prototype._tableNameColor = WSXmlTools.XmlGetStr(pPrototype, "tableNameColor");
			prototype._tableBg = WSXmlTools.XmlGetStr(pPrototype, "tableBg");
			prototype._tableBgBig = WSXmlTools.XmlGetStr(pPrototype, "tableBgBig");
			prototype._composeEffect = WSXmlTools.XmlGetStr(pPrototype, "composeEffect");
			prototype._finishEffect = WSXmlTools.XmlGetStr(pPrototype, "finishEffect");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
