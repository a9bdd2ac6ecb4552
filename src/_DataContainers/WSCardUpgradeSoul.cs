/*
 * Per-level soul costs for upgrading a card, read from XML. The total and maximum methods scan
 * every row, so row order does not affect them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSCardUpgradeSoul
{
	public int _lv;
	public int _soul;
}

public class WSCardUpgradeSoulContainer
{
	public List<WSCardUpgradeSoul> _prototypeList = new List<WSCardUpgradeSoul>();
	
	public WSCardUpgradeSoul GetPrototype(int lv)
	{
		foreach(WSCardUpgradeSoul i in _prototypeList)
		{
			if(lv == i._lv)
			{
				return i;
			}
		}

		// A missing level logs a warning and returns null.
		UnityEngine.Debug.LogWarning("cannot find prototype : lv = " + lv);
		return null;
	}
	
	//到当前lv共需多少魂魄
	public int GetSoulCount(int lv)
	{
		// Sums _soul over every row whose level is at or below lv. For example, rows 1:10, 2:20,
		// 3:30 with lv 2 give 30, and lv 0 gives 0.
		int counter = 0;
		
		foreach(WSCardUpgradeSoul i in _prototypeList)
		{
			if(lv >= i._lv)
			{
				counter += i._soul;
			}
		}
		
		return counter;
	}

	public int GetMaxLevel()
	{
		// Starts at 1, so an empty table, or one with only levels below 1, reports a maximum of 1.
		int max = 1;
		foreach(WSCardUpgradeSoul i in _prototypeList)
		{
			if(i._lv > max)
			{
				max = i._lv;
			}
		}

		return max;
	}
	
	public static WSCardUpgradeSoulContainer LoadData(TextAsset textAsset)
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
		
		WSCardUpgradeSoulContainer retContainer = new WSCardUpgradeSoulContainer();
		
		XmlElement xmlRoot = xmlDoc["list"];
		
		foreach(XmlElement iter in xmlRoot)
		{
			WSCardUpgradeSoul prototype = new WSCardUpgradeSoul();
			prototype._lv = WSXmlTools.XmlGetInt(iter, "level");
			prototype._soul = WSXmlTools.XmlGetInt(iter, "soul");
			retContainer._prototypeList.Add(prototype);
		}
		return retContainer;
	}
}
