/*
 * Loads the activity list and the two fund configurations from XML. The static LoadData builds a
 * new container from one asset and casts each row's type integer to WSActivityType. LoadFundInfo
 * is an instance method that must then be called on that container with a second asset. It keeps
 * only rows typed Fund_Grow or Fund_Welfare. GetPrototype finds an activity by id or by type,
 * returning the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;





public class WSActivityInfo
{
    public int _id;
    public string _name;
    public WSActivityType _type;
    public string _title;
    public string _icon;
    public string _intro;
    public int _order;
    public string _prefab;
}

public class WSActivityFundInfo
{
    public int _id;
    public WSActivityType _type;
    public int _needDiamond;
    public int _totalDiamond;
    public int _needVip;
    public int[] _conditions;
    public int[] _awards;
}

public class WSActivityInfoContainer
{
    /// <summary>
    /// Both stay null until LoadFundInfo reads a row of the matching type.
    /// </summary>
    public WSActivityFundInfo _fundGrowInfo;
    public WSActivityFundInfo _fundWelfareInfo;

	public List<WSActivityInfo> _prototypeList = new List<WSActivityInfo>();
	
	public WSActivityInfo GetPrototype(int id)
	{
		foreach(WSActivityInfo info in _prototypeList)
		{
			if (info._id == id)
			{
				return info;
			}
		}
		return null;
	}

    /// <summary>
    /// When several activities share a type, only the first in XML order is returned.
    /// </summary>
    public WSActivityInfo GetPrototype(WSActivityType type)
    {
        foreach (WSActivityInfo info in _prototypeList)
        {
            if (info._type == type)
            {
                return info;
            }
        }
        return null;
    }

	public static WSActivityInfoContainer LoadData(TextAsset textAsset)
	{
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
        WSActivityInfoContainer container = new WSActivityInfoContainer();

		XmlElement xmlRoot = xmlFile["list"];

		foreach(XmlElement xmlElement in xmlRoot)
		{
			WSActivityInfo info = new WSActivityInfo();
			
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
			info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            // The cast is unchecked, so the XML type must use WSActivityType's numbers.
            info._type = (WSActivityType)WSXmlTools.XmlGetInt(xmlElement, "type");
            info._intro = WSXmlTools.XmlGetStr(xmlElement, "intro");
            info._order = WSXmlTools.XmlGetInt(xmlElement, "order");
            info._title = WSXmlTools.XmlGetStr(xmlElement, "title");
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._prefab = WSXmlTools.XmlGetStr(xmlElement, "prefabPath");
			
			container._prototypeList.Add(info);
		}
		return container;
	}

    /// <summary>
    /// Fails quietly: a null asset returns at once and leaves both fund fields as they were, and a
    /// parse error is only logged.
    /// </summary>
    public void LoadFundInfo(TextAsset textAsset)
    {
        XmlDocument xmlFile = new XmlDocument();
        xmlFile.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                xmlFile.LoadXml(textAsset.text);
            }
            else
            {
                return;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return;
        }

        XmlElement xmlRoot = xmlFile["list"];

        foreach (XmlElement xmlElement in xmlRoot)
        {
            WSActivityFundInfo info = new WSActivityFundInfo();

            info._id =                  WSXmlTools.XmlGetInt(xmlElement, "id");
            info._type = (WSActivityType)WSXmlTools.XmlGetInt(xmlElement, "type");
            // The XML names differ from the fields: limitVip fills _needVip and deductDiamond
            // fills _needDiamond.
            info._needVip =             WSXmlTools.XmlGetInt(xmlElement, "limitVip");
            info._needDiamond =         WSXmlTools.XmlGetInt(xmlElement, "deductDiamond");
            info._totalDiamond =        WSXmlTools.XmlGetInt(xmlElement, "totalDiamond");
            info._conditions =          WSXmlTools.XmlGetIntArray(xmlElement, "condition");
            info._awards =              WSXmlTools.XmlGetIntArray(xmlElement, "award");

            // If two rows share a fund type, the later one overwrites the earlier; rows of any
            // other type are read and then dropped.
            if (info._type == WSActivityType.Fund_Grow)
            {
                _fundGrowInfo = info;
            }
            else if (info._type == WSActivityType.Fund_Welfare)
            {
                _fundWelfareInfo = info;
            }
        }
    }
}
