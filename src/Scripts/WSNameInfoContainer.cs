/*
 * Loads names from an XML list asset into two lists by a sex value. F entries go to one list and M
 * entries to the other. Any other value puts the same object into both lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;


public class WSNameInfoContainer {
	public List<WSNameInfo> _prototypeListF = new List<WSNameInfo>();
	public List<WSNameInfo> _prototypeListM = new List<WSNameInfo>();
	
	public static WSNameInfoContainer LoadData(TextAsset textAsset)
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
		
		WSNameInfoContainer container = new WSNameInfoContainer();
		WSNameInfo item;
		foreach(XmlElement element in root)
		{
			item = new WSNameInfo();
			
			item._name = WSXmlTools.XmlGetStr(element, "name");
			string sex = WSXmlTools.XmlGetStr(element, "sex");
			// Equals is ordinal and case-sensitive. So f, m or an empty value take the else branch
			// and land in both lists.
			if(sex.Equals("F"))
			{
				container._prototypeListF.Add(item);
			}
			else if(sex.Equals("M"))
			{
				container._prototypeListM.Add (item);
			}
			else
			{
				container._prototypeListF.Add(item);
				container._prototypeListM.Add (item);
			}
		}
	
		return container;
	}
}
