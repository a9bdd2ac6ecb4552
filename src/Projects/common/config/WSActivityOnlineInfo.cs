/*
 * Loads online reward rows, each an id, a minute count and a drop id, from an XML list, and finds
 * one by id. LoadData returns null on a missing asset or XML that fails to parse.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;





public class WSActivityOnlineInfo
{
    public int _id;
    public int _minute;
    public int _dropId;
}

public class WSActivityOnlineContainer
{

    public List<WSActivityOnlineInfo> _prototypeList = new List<WSActivityOnlineInfo>();
	
	/// <summary>
	/// Linear scan returning the first row with this id, or null.
	/// </summary>
	public WSActivityOnlineInfo GetPrototype(int id)
	{
		foreach(WSActivityOnlineInfo info in _prototypeList)
		{
			if (info._id == id)
			{
				return info;
			}
		}
		return null;
	}

	public static WSActivityOnlineContainer LoadData(TextAsset textAsset)
	{
        XmlDocument xmlFile = new XmlDocument();
        xmlFile.XmlResolver = null;
		try{
			if(null != textAsset)
			{
				xmlFile.LoadXml(textAsset.text);
			}
			else
			{
				return null;
			}
		}catch (Exception e)
		{
			Debuger.Log("Load Xml error :" + e.ToString());
			return null;
		}
        WSActivityOnlineContainer container = new WSActivityOnlineContainer();

		XmlElement xmlRoot = xmlFile["list"];

		foreach(XmlElement xmlElement in xmlRoot)
		{
            WSActivityOnlineInfo info = new WSActivityOnlineInfo();
			
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            // The minute count is read from the condition attribute.
            info._minute = WSXmlTools.XmlGetInt(xmlElement, "condition");
            info._dropId = WSXmlTools.XmlGetInt(xmlElement, "dropId");
			
			container._prototypeList.Add(info);
		}
		return container;
	}
}
