/*
 * Loads daily mission rows from an XML list asset and finds them by id with a linear scan,
 * returning the first match or null. It fills only some of the inherited fields: finish type,
 * finish values and achieve ways keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;

public class WSMissionDailyInfoContainer {
	public List<WSMissionDailyInfo> _prototypeList = new List<WSMissionDailyInfo>();

	
	public WSMissionDailyInfo GetPrototype(int id) {
		foreach(WSMissionDailyInfo pItem in _prototypeList) {
			if (pItem._id == id) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public static WSMissionDailyInfoContainer LoadData(TextAsset textAsset)
	{
		WSMissionDailyInfoContainer container = new WSMissionDailyInfoContainer();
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
			WSMissionDailyInfo prototype = new WSMissionDailyInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._name = WSXmlTools.XmlGetStr(pPrototype, "name");
			prototype._icon = WSXmlTools.XmlGetStr(pPrototype, "icon");
			prototype._intro = WSXmlTools.XmlGetStr(pPrototype, "intro");
			prototype._dropIds = WSXmlTools.XmlGetIntArray(pPrototype, "dropIds");
			// The finish count comes from the key finishedCount, while the other mission container
			// reads finishNum. page defaults to -1 in the base class, but it is overwritten here
			// by whatever XmlGetInt returns.
			prototype._finishNum = WSXmlTools.XmlGetInt(pPrototype, "finishedCount");
			prototype._page = WSXmlTools.XmlGetInt(pPrototype, "page");
			prototype._exp = WSXmlTools.XmlGetInt(pPrototype, "exp");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
}
