/*
 * Loads activity tips, each an id and a text, from an XML list and hands out one at random.
 * LoadData returns null for a missing asset or for XML that fails to parse.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;





public class WSActivityTipInfo
{
    public int _id;
    public string _tip;
}

public class WSActivityTipContainer
{
    public List<WSActivityTipInfo> _prototypeList = new List<WSActivityTipInfo>();

    public WSActivityTipInfo GetRandomTip()
    {
        // An empty list returns null here, because Range(0, 0) would yield 0 and indexing an empty
        // list would throw.
        if (_prototypeList.Count <= 0)
        {
            return null;
        }
        // The int overload excludes the upper bound, so with 3 tips the index is 0, 1 or 2, each
        // equally likely.
        int index = UnityEngine.Random.Range(0, _prototypeList.Count);

        return _prototypeList[index];
    }
	
	public static WSActivityTipContainer LoadData(TextAsset textAsset)
	{
        WSActivityTipContainer container = new WSActivityTipContainer();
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
		XmlElement xmlRoot = xmlFile["list"];

		foreach(XmlElement xmlElement in xmlRoot)
		{
            WSActivityTipInfo info = new WSActivityTipInfo();

            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._tip = WSXmlTools.XmlGetStr(xmlElement, "tip");
			
			container._prototypeList.Add(info);
		}
		return container;
	}
}
