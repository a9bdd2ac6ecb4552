/*
 * Loads rank reward bands from an XML list asset and maps a rank to the band whose min..max range
 * contains it. LoadData stores only the drop id. LoadFinish must be called afterwards, once the
 * game's drop container exists, to resolve each band's drop info.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;
using UnityEngine;


public class WSNormalPkDayRewardContainer {
	public List<WSNormalPkDayRewardInfo> _prototypeList = new List<WSNormalPkDayRewardInfo>();
	
	public WSNormalPkDayRewardInfo GetPrototype(int rank) {
		foreach(WSNormalPkDayRewardInfo pItem in _prototypeList) {
			// Bounds are inclusive. With bands 1-3 and 4-10, rank 3 gets the first and rank 4 the
			// second. Overlapping bands resolve to the earlier row, and a rank in no band returns
			// null.
			if (rank >= pItem._min && rank <= pItem._max) {
				return pItem;
			}
		}
		
		return null;
	}
	
	public static WSNormalPkDayRewardContainer LoadData(TextAsset textAsset)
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

		WSNormalPkDayRewardContainer container = new WSNormalPkDayRewardContainer();
		XmlElement root = xmlDocument["list"];
		foreach(XmlElement pPrototype in root)
		{
			WSNormalPkDayRewardInfo prototype = new WSNormalPkDayRewardInfo();
			
			prototype._id = WSXmlTools.XmlGetInt(pPrototype, "id");
			prototype._stage = WSXmlTools.XmlGetInt(pPrototype, "stage");
			prototype._min = WSXmlTools.XmlGetInt(pPrototype, "min");
			prototype._max = WSXmlTools.XmlGetInt(pPrototype, "max");
			prototype._dropId = WSXmlTools.XmlGetInt(pPrototype, "dropId");

			container._prototypeList.Add(prototype);
		}

		return container;
	}
	
	public void LoadFinish() {
		foreach(WSNormalPkDayRewardInfo pItem in _prototypeList) {
			pItem.InitData();
		}
	}
}
