/*
 * Loads buff visual-effect records from an XML text asset into an in-memory list and looks them up
 * by id. LoadData parses the asset and reads each child of the list root into a WSBuffEffectInfo,
 * casting numeric attributes to their enum types. GetPrototype scans the list linearly and returns
 * the first matching id, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSBuffEffectInfo
{
	public int _id;
	public WSBuffEffectStrType _strType;
	public string _str = string.Empty;
	public string _effectPath = string.Empty;
	public List<RoleNodeType> _effectNodeList = new List<RoleNodeType>();

    /// <summary>
    /// True when an effect path was configured. LoadData turns a missing path into an empty string,
    /// so the Equals call here always runs on a non-null value.
    /// </summary>
    public bool HasEffect
    {
        get
        {
            if (_effectPath.Equals(string.Empty))
                return false;
            else
                return true;
        }
    }
}

public class WSBuffEffectContainer
{
	public List<WSBuffEffectInfo> _prototypeList = new List<WSBuffEffectInfo>();
	
	public WSBuffEffectInfo GetPrototype(int id)
	{
		foreach(WSBuffEffectInfo i in _prototypeList)
		{
			if(id == i._id)
			{
				return i;
			}
		}

		return null;
	}
	
	public static WSBuffEffectContainer LoadData(TextAsset textAsset)
	{
		WSBuffEffectContainer retContainer = new WSBuffEffectContainer();
		
		XmlDocument xmlDoc = new XmlDocument();
		try{
			// A missing asset or malformed XML is logged and returns null rather than an empty
			// container, so callers must check for null.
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
            WSBuffEffectInfo prototype = new WSBuffEffectInfo();
            prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._strType = (WSBuffEffectStrType)WSXmlTools.XmlGetInt(iter, "effectStrType");
			prototype._str = WSXmlTools.XmlGetStr(iter, "effectStr");
			if(prototype._str == null)
			{
				prototype._str = string.Empty;
			}
			
			prototype._effectPath = WSXmlTools.XmlGetStr(iter, "effectPath");
			if(prototype._effectPath == null)
			{
				prototype._effectPath = string.Empty;
			}
			
			int[] efectNodes = WSXmlTools.XmlGetIntArray(iter, "effectNodes");
			// Each integer in effectNodes is cast to RoleNodeType and appended in the order it
			// appears in the attribute.
			foreach(int i in efectNodes)
			{
				RoleNodeType roleNodeType = (RoleNodeType)i;
				prototype._effectNodeList.Add(roleNodeType);
			}
			
            retContainer._prototypeList.Add(prototype);
        }
        
        return retContainer;
	}
}
