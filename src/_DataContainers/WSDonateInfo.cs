/*
 * Donation tiers read from XML, each pairing a coin cost with the contribution it grants. The
 * container offers only the loaded list and no lookup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSDonateInfo
{
	public int _id;
	public int _coin;
	public int _donate;
}

public class WSDonateInfoContainer
{
	public List<WSDonateInfo> _prototypeList = new List<WSDonateInfo>();

	public static WSDonateInfoContainer LoadData(TextAsset textAsset)
	{
		XmlDocument xmlDoc = new XmlDocument();
		try{
			if(null != textAsset)
			{
				xmlDoc.LoadXml(textAsset.text);
			}
			
			else
			{
				return null;
			}
		}catch(Exception e){
			Debuger.Log("Load Xml error :" +  e.ToString());
			return null;
		}
		
		WSDonateInfoContainer retContainer = new WSDonateInfoContainer();
		
		XmlElement xmlRoot = xmlDoc["list"];
		
		foreach(XmlElement iter in xmlRoot)
		{
			WSDonateInfo prototype = new WSDonateInfo();
			prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			// The moneyCost and contirbuteValue attributes fill _coin and _donate, so the
			// attribute names must be kept exactly as spelled in the data.
			prototype._coin = WSXmlTools.XmlGetInt(iter, "moneyCost");
			prototype._donate = WSXmlTools.XmlGetInt(iter, "contirbuteValue");
			retContainer._prototypeList.Add(prototype);
		}
		
		return retContainer;
	}
}
