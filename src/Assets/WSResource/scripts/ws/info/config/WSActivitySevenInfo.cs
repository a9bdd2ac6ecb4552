/*
 * Defines the per-day rows of the activity-seven data and loads them from an XML list. LoadData
 * turns each child of the list root into one WSActivitySevenInfo. It casts the loginAwardType and
 * halfType integers straight into their enums and copies the login drop ids into a list. It also
 * stores the half-price drop, count and prices, plus two mission id arrays and their names. It
 * returns null on a missing asset or a parse failure, and GetPrototype then finds a row by its
 * day.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/*  ================================================
 *  @date               2013-06-25
 *  @des                开服七天活动数据
 *  ================================================
 */

public enum WSActivitySevenLoginAwardType
{
    /// <summary>
    /// None is 0 and Gold is 1; the rest count up from there, so Diamond is 2, Game 3, Special 4,
    /// Normal 5 and Choose_One 6, and the XML loginAwardType must use these numbers.
    /// </summary>
    None=0,
    Gold=1,
    Diamond,
    Game,
    Special,
    Normal,
    Choose_One
}

public enum WSActivitySevenHalfType
{
    /// <summary>
    /// GIFT is 1, WeaponsProperty 2 and Server_Limit 3; the XML halfType integer maps onto these
    /// directly.
    /// </summary>
    None = 0,
    GIFT = 1,
    WeaponsProperty,
    Server_Limit
}
public class WSActivitySevenInfo
{
    public int _day;
    /// <summary>
    /// 开服七天奖励类型
    /// </summary>
    public WSActivitySevenLoginAwardType _loginAwardType;
    public List<int> _loginAwardDropId;
    /// <summary>
    /// 开服半价类型
    /// </summary>
    public WSActivitySevenHalfType _halfType;
    public int _halfDropId;
    public int _halfNum;
    public int _halfOldPrice;
	public int _halfCurPrice;
	
	
	
	
    public int[] _missionOneIds;
    public int[] _missionTwoIds;

    public string _missionOneName;
    public string _missionTwoName;
	
	
}

public class WSActivitySevenContainer
{
    public List<WSActivitySevenInfo> _prototypeList = new List<WSActivitySevenInfo>();
	
	/// <summary>
	/// Returns the first row for the given day in XML order, or null when no row has it.
	/// </summary>
	public WSActivitySevenInfo GetPrototype(int day)
	{
		foreach(WSActivitySevenInfo info in _prototypeList)
		{
			if (info._day == day)
			{
				return info;
			}
		}
		return null;
	}

	public static WSActivitySevenContainer LoadData(TextAsset textAsset)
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
        WSActivitySevenContainer container = new WSActivitySevenContainer();

		XmlElement xmlRoot = xmlFile["list"];

		foreach(XmlElement xmlElement in xmlRoot)
		{
            WSActivitySevenInfo info = new WSActivitySevenInfo();
			
            info._day   = WSXmlTools.XmlGetInt(xmlElement, "day");
            // The cast checks no range, so a number outside the listed members becomes an enum
            // value with no name.
            info._loginAwardType = (WSActivitySevenLoginAwardType)WSXmlTools.XmlGetInt(xmlElement, "loginAwardType");
            int[] loginAwardDropIds = WSXmlTools.XmlGetIntArray(xmlElement, "loginAwardDropId");
            info._loginAwardDropId = new List<int>();
            // Copies the parsed array element by element into a new list, so the row owns a
            // resizable list rather than the array.
            foreach (int i in loginAwardDropIds)
            {
                info._loginAwardDropId.Add(i);
            }
			
		
            info._halfType = (WSActivitySevenHalfType)WSXmlTools.XmlGetInt(xmlElement, "halfType");
            info._halfDropId = WSXmlTools.XmlGetInt(xmlElement, "halfDropId");
            info._halfNum = WSXmlTools.XmlGetInt(xmlElement, "halfNum");
            // The XML names differ from the fields: oldPrice fills _halfOldPrice and newPrice
            // fills _halfCurPrice.
            info._halfOldPrice = WSXmlTools.XmlGetInt(xmlElement, "oldPrice");
			info._halfCurPrice = WSXmlTools.XmlGetInt(xmlElement, "newPrice");
			
			
			info._missionOneIds = WSXmlTools.XmlGetIntArray(xmlElement, "missionOneIds");
			info._missionTwoIds = WSXmlTools.XmlGetIntArray(xmlElement, "missionTwoIds");

            info._missionOneName = WSXmlTools.XmlGetStr(xmlElement, "missionOneName");
            info._missionTwoName = WSXmlTools.XmlGetStr(xmlElement, "missionTwoName");
			
			container._prototypeList.Add(info);
		}
		return container;
	}
}
