/*
 * Parses boss effect records from an XML text asset, one record per child of the root "list"
 * element, and keeps them in a list that GetPrototype scans by id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSBossEffectInfoContainer
{
	public List<WSBossEffectInfo> _prototypeList = new List<WSBossEffectInfo>();

	/// <summary>
	/// Linear scan that returns the first record whose id matches, or null when none does; with
	/// duplicate ids, later entries are never returned.
	/// </summary>
	public WSBossEffectInfo GetPrototype(int id)
	{
		foreach(WSBossEffectInfo i in _prototypeList)
		{
			if(i._id == id)
			{
				return i;
			}
		}
		
		return null;
	}
	
	public static WSBossEffectInfoContainer LoadData(TextAsset textAsset)
	{
		WSBossEffectInfoContainer retContainer = new WSBossEffectInfoContainer();
		
		XmlDocument xmlDoc = new XmlDocument();
		// A missing asset or malformed XML yields null rather than an empty container, so callers
		// must check the result.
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

        XmlElement xmlRoot = xmlDoc["list"];

        foreach (XmlElement iter in xmlRoot)
        {
            WSBossEffectInfo prototype = new WSBossEffectInfo();
            prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._bloodBg = WSXmlTools.XmlGetStr(iter, "bloodBg");
			prototype._halo = WSXmlTools.XmlGetIntArray(iter, "halo");
			int wArmy = WSXmlTools.XmlGetInt(iter, "withArmy");
			// Only the value 1 sets the flag; 0 or any other number leaves it false.
			if (wArmy == 1)
				prototype._withArmy = true;
			else
				prototype._withArmy = false;
			retContainer._prototypeList.Add(prototype);

        }
        return retContainer;
	}
}
