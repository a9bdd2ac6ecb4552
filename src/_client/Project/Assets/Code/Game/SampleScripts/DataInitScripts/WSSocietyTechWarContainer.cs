/*
 * Loads technology entries from an XML list, with per-level lists for levels, upgrade costs and
 * talent ids. It finds an entry by id with a linear scan that returns the first match, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyTechWar
{
    public int _id;//'编号',
    public string _name;//'名称',
    public string _icon;//'图标',
    public List<int> _levelList = new List<int>();//'技能等级',
    public List<int> _upgradeCostList = new List<int>();//'升级花费',
    /// <summary>
    /// Holds ids from the talentSkill value, not talent objects; LoadData stores them as plain
    /// integers.
    /// </summary>
    public List<int> _talentList = new List<int>();//'天赋技能',
}

public class WSSocietyTechWarContainer
{
	public List<WSSocietyTechWar> _prototypeList = new List<WSSocietyTechWar>();
    public WSSocietyTechWar GetPrototype(int id)
    {
        foreach (WSSocietyTechWar prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        return null;
    }

	public static WSSocietyTechWarContainer LoadData( TextAsset textAsset )
	{
		XmlDocument doc = new XmlDocument();
		try
		{
			// A null asset or XML that fails to parse yields null rather than an empty container,
			// so callers must check the result; a parse error is also logged.
			if( null != textAsset )
			{
				doc.LoadXml( textAsset.text );
			}
			else
			{
				return null;
			}
		}
		catch( System.Exception ex )
		{
			Debuger.Log( "Load Xml error :" + ex.ToString() );
			return null;
		}

		WSSocietyTechWarContainer container = new WSSocietyTechWarContainer();
		XmlElement list = doc["list"];
		foreach( XmlElement xmlElement in list )
		{
			WSSocietyTechWar info = new WSSocietyTechWar();
			info._id = WSXmlTools.XmlGetInt( xmlElement, "id" );
            info._name = WSXmlTools.XmlGetStr( xmlElement, "name" );
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            // The three lists are read independently, so keeping level, upgradeCost and
            // talentSkill aligned by index is up to the file.
            info._levelList = WSXmlTools.XmlGetIntList(xmlElement, "level");
            info._upgradeCostList = WSXmlTools.XmlGetIntList(xmlElement, "upgradeCost");
            info._talentList = WSXmlTools.XmlGetIntList(xmlElement, "talentSkill");
            container._prototypeList.Add(info);
		}

		return container;
	}
}
