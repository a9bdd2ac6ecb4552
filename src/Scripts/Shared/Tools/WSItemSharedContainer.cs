/*
 * Parses an XML text asset into a list of item records and looks records up by id. LoadData builds
 * a new container with one record per child of the root "list" element, kept in document order.
 * GetPrototype then searches that list linearly.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;
using ixteTro;

public class WSItemSharedContainer {
	public List<WSItemShared> _prototypeList = new List<WSItemShared>();
	
	/// <summary>
	/// Returns the first record whose id matches, or null if none does; with duplicate ids, later
	/// entries are never returned.
	/// </summary>
	public WSItemShared GetPrototype(int uniqueId) {
		foreach(WSItemShared pItem in _prototypeList) {
			if(pItem._uniqueId == uniqueId) {
				return pItem;
			}
		}
		return null;
	}
	
	public static WSItemSharedContainer LoadData(TextAsset textAsset)
	{
		WSItemSharedContainer container = null;
		XmlDocument pXMLDocument = new XmlDocument();
		try
		{
			// A missing asset gives null without logging, the same result a parse failure gives
			// below.
			if(null!= textAsset)
				pXMLDocument.LoadXml(textAsset.text);
			else
				return null;
		}
		catch (Exception e)
		{
			Debuger.Log("Load Xml error :" + e.ToString());
			return container;
		}
		
		container = new WSItemSharedContainer();
		XmlElement root = pXMLDocument["list"];
		WSItemShared prototype;
		// Each direct child element becomes exactly one record, appended in document order.
		foreach(XmlElement pPrototype in root)
		{
			prototype = new WSItemShared();
			prototype._uniqueId = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._icon = WSXmlTools.XmlGetStr(pPrototype, "icon");
			prototype._intro = WSXmlTools.XmlGetStr(pPrototype, "intro");
			// Casting an int to an enum does not check that the value is a defined member, so any
			// number is accepted.
			prototype._iType = (ItemType)WSXmlTools.XmlGetInt(pPrototype, "itemType");
			prototype._achieveWay = WSXmlTools.XmlGetInt(pPrototype, "achievingWayId");
			prototype._sellValue = WSXmlTools.XmlGetInt(pPrototype, "sellValue");
			prototype._order = WSXmlTools.XmlGetInt(pPrototype, "order");

			container._prototypeList.Add(prototype);
		}
		
		return container;
	}
}
