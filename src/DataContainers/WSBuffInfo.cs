/*
 * Holds buff definitions read from XML and resolves them by id. LoadData maps each child of the
 * list root to a WSBuffInfo, taking duration, buff type and value from the generic param3, param1
 * and param4 attributes. The effect id links a buff to the separately loaded buff effect
 * container.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

using ixteTro;

public class WSBuffInfo
{
	public int _id;
	public string _name;
	public string _iconName;
	public int _time;
	public float _kMath;
	public float _bMath;
	public BuffType _buffType;
	public int _effectId;
	public int _value;

	/// <summary>
	/// Looked up again on every read, not cached. It returns null when no effect record has
	/// _effectId, and the buff effect container must be loaded before this is read.
	/// </summary>
	public WSBuffEffectInfo BuffEffectInfo
	{
		get
		{
			return Game.getGame()._wsBuffEffectContainer.GetPrototype(_effectId);
		}
	}
}

public class WSBuffInfoContainer
{
	public List<WSBuffInfo> _prototypeList = new List<WSBuffInfo>();
	
	public WSBuffInfo GetPrototype(int id)
	{
		foreach(WSBuffInfo i in _prototypeList)
		{
			if(id == i._id)
			{
				return i;
			}
		}

		// A miss logs a warning, except for id 3001, whose absence returns null silently.
		if(id != 3001)
			UnityEngine.Debug.LogWarning("cannot find prototype : id = " + id);
		return null;
	}
	
	public static WSBuffInfoContainer LoadData(TextAsset textAsset)
	{
		WSBuffInfoContainer retContainer = new WSBuffInfoContainer();
		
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

        XmlElement xmlRoot = xmlDoc["list"];
		
        foreach (XmlElement iter in xmlRoot)
        {
            WSBuffInfo prototype = new WSBuffInfo();
			prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._name = WSXmlTools.XmlGetStr(iter, "name");
			prototype._iconName = WSXmlTools.XmlGetStr(iter, "icon");
			prototype._time = WSXmlTools.XmlGetInt(iter, "param3");
			prototype._kMath = WSXmlTools.XmlGetFloat(iter, "k_math");
			prototype._bMath = WSXmlTools.XmlGetFloat(iter, "b_math");
			prototype._buffType = (BuffType)WSXmlTools.XmlGetInt(iter, "param1");
			prototype._effectId = WSXmlTools.XmlGetInt(iter, "effectId");
			prototype._value = WSXmlTools.XmlGetInt(iter, "param4");
			retContainer._prototypeList.Add(prototype);
        }
        
        return retContainer;
	}
}
