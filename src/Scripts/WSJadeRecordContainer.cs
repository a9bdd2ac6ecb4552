/*
 * Loads jade record texts from an XML list asset and finds them by record type. The integer type
 * value is cast straight to WSJadeRecordType, so any number is accepted, even one that has no
 * named enum value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSJadeRecordInfo {
	public int _id;
	public WSJadeRecordType _type;
	public string _content;
}

public class WSJadeRecordContainer {
	public List<WSJadeRecordInfo> _prototypeList = new List<WSJadeRecordInfo>();
	
	public WSJadeRecordInfo GetPrototype(WSJadeRecordType type) {
		// Returns the first entry of the given type in file order, so a duplicate type hides later
		// rows. A miss logs a warning and returns null.
		foreach(WSJadeRecordInfo pItem in _prototypeList) {
			if (type == pItem._type) {
				return pItem;
			}
		}
		
		Debug.LogWarning("cannot find prototype : type = " + type);
		
		return null;
	}

	
	public static WSJadeRecordContainer LoadData(TextAsset textAsset)
	{
		WSJadeRecordContainer container = new WSJadeRecordContainer();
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
			WSJadeRecordInfo prototype = new WSJadeRecordInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._type = (WSJadeRecordType)WSXmlTools.XmlGetInt(pPrototype, "type");
			prototype._content = WSXmlTools.XmlGetStr(pPrototype, "content");
			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
