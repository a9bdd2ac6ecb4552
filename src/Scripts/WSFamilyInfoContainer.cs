/*
 * Parses an XML text asset into WSFamilyInfo entries, one for each child of the root list element,
 * kept in file order. A null asset or XML that fails to parse gives null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;


public class WSFamilyInfoContainer {
	public List<WSFamilyInfo> _prototypeList = new List<WSFamilyInfo>();

	public WSFamilyInfo GetPrototype(int id) {
		// Ids are 1-based positions, not stored ids: id 1 returns index 0, and id equal to Count
		// returns the last entry. Zero, negative or larger ids return null.
		if (id > 0 && id <= _prototypeList.Count) {
			return _prototypeList[id - 1];
		}
		
		return null;
	}
	
	public static WSFamilyInfoContainer LoadData(TextAsset textAsset)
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
		
		XmlElement root = xmlDocument["list"];
		
		WSFamilyInfoContainer container = new WSFamilyInfoContainer();
		WSFamilyInfo item;
		foreach(XmlElement element in root)
		{
			item = new WSFamilyInfo();
			
			item._family = WSXmlTools.XmlGetStr(element, "family");
			
			container._prototypeList.Add(item);
		}
	
		return container;
	}
}
