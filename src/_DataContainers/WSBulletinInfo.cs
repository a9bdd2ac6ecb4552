/*
 * Bulletin message records loaded from XML with a linear id lookup, plus CBulletinInfo, which
 * pairs a loaded bulletin with a type and string parameters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class CBulletinInfo
{
    public WSBulletinInfo _baseInfo;
    public int _type;
    public List<string> _param = new List<string>();
}

public class WSBulletinInfo
{
	public int _id;
	public int _priority;
	public string _content;
}

public class WSBulletinInfoContainer
{
	public List<WSBulletinInfo> _prototypeList = new List<WSBulletinInfo>();
	
	/// <summary>
	/// Returns the first record with the id, or null.
	/// </summary>
	public WSBulletinInfo GetPrototype(int id)
	{
		foreach(WSBulletinInfo i in _prototypeList)
		{
			if(id == i._id)
			{
				return i;
			}
		}
		
		return null;
	}
	
	public static WSBulletinInfoContainer LoadData(TextAsset textAsset)
	{
		XmlDocument xmlDoc = new XmlDocument();
		try{
			// A null asset or a parse error returns null instead of an empty container.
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
		
		WSBulletinInfoContainer containner = new WSBulletinInfoContainer();

		foreach(XmlElement iter in xmlRoot)
		{
			WSBulletinInfo item = new WSBulletinInfo();
			item._id = WSXmlTools.XmlGetInt(iter, "id");
			item._content = WSXmlTools.XmlGetStr(iter, "bulletinContent");
			// Content is trimmed at load time so surrounding whitespace from the XML text does not
			// reach display.
			item._content = item._content.Trim();
			item._priority = WSXmlTools.XmlGetInt(iter, "priority");
			containner._prototypeList.Add(item);
		}
		return containner;
	}
}
