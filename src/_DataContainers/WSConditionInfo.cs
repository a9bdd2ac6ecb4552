/*
 * Condition records loaded from XML, each a condition type with three integer values and an intro
 * text, found by linear id search. WSConditionProgressInfo pairs a progress type with a progress
 * amount.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSConditionProgressInfo
{
	public WSConditionProgressType _type;
	public int _progress;
}

public class WSConditionInfo
{
	public int _id;
	public WSConditionType _type;
	public int _value1;
	public int _value2;
	public int _value3;
	public string _intro;
}

public class WSConditionContainer
{
    public List<WSConditionInfo> _prototypeList = new List<WSConditionInfo>();
	
    /// <summary>
    /// Returns the first record with the id, so a later duplicate id is never reached; returns null
    /// when the id is absent.
    /// </summary>
    public WSConditionInfo GetPrototype(int id)
    {
        foreach (WSConditionInfo i in _prototypeList)
        {
            if (i._id == id)
            {
                return i;
            }
        }
		
        return null;
    }
	
    public static WSConditionContainer LoadData(TextAsset textAsset)
    {
		// On a null asset or unparsable XML the load logs and returns null. Otherwise each child
		// element under list becomes one condition, appended in file order.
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
		
		WSConditionContainer retContainer = new WSConditionContainer();
		
		XmlElement xmlRoot = xmlDoc["list"];
		
		foreach(XmlElement iter in xmlRoot)
		{
			WSConditionInfo prototype = new WSConditionInfo();
			prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._type = (WSConditionType)WSXmlTools.XmlGetInt(iter, "type");
			prototype._value1 = WSXmlTools.XmlGetInt(iter, "value1");
			prototype._value2 = WSXmlTools.XmlGetInt(iter, "value2");
			prototype._value3 = WSXmlTools.XmlGetInt(iter, "value3");
			prototype._intro = WSXmlTools.XmlGetStr(iter, "intro");
			retContainer._prototypeList.Add(prototype);
		}
		
		return retContainer;
    }
}
