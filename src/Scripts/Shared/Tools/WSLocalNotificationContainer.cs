/*
 * Loads scheduled-notification records from an XML text asset and finds one by id. LoadData
 * returns null for a missing asset or unparsable text. Otherwise it returns a new container with
 * one record per child of the root "list" element, in document order. GetPrototype searches that
 * list linearly.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSLocalNotificationContainer {
	public List<WSLocalNotification> _prototypeList = new List<WSLocalNotification>();

	/// <summary>
	/// Returns the first record with a matching id, or null; entries after the first with the same
	/// id are never returned.
	/// </summary>
	public WSLocalNotification GetPrototype(int id) {
		foreach(WSLocalNotification ln in _prototypeList) {
			if(id == ln._id) {
				return ln;
			}
		}
		
		return null;
	}
		
	public static WSLocalNotificationContainer LoadData(TextAsset textAsset)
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
			// A parse error is logged, and the caller sees only a null container.
			Debuger.Log("Load Xml error :" + e.ToString());
			return null;
		}

		XmlElement root = xmlDocument["list"];

		WSLocalNotificationContainer container = new WSLocalNotificationContainer();
		foreach(XmlElement element in root)
		{
			WSLocalNotification item = new WSLocalNotification();

			item._id = WSXmlTools.XmlGetInt(element, "id");
			item._type = WSXmlTools.XmlGetInt(element, "type");
			item._dayAfter = WSXmlTools.XmlGetInt(element, "dayAfter");
			item._hour = WSXmlTools.XmlGetInt(element, "hour");
			item._minute = WSXmlTools.XmlGetInt(element, "minute");
			item._needLevel = WSXmlTools.XmlGetInt(element, "needLevel");
			item._message = WSXmlTools.XmlGetStr(element, "message");

			container._prototypeList.Add(item);
		}

		return container;
	}
}
