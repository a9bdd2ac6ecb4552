/*
 * Builds society stage records from an XML text asset whose root element is "list", one
 * WSSocietyStageInfo per child element. LoadData fills only the scalar fields. InitData must run
 * afterwards to fill each stage's unit list from the shared stage unit container, matching on
 * stage ID. GetBossInfo reads that list, so it returns null until InitData has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietyStageInfo
{
    public int _id;//'编号',
    public string _name;//'名称',
    public string _intro;//'描述',
    public string _icon;//'图标',
    public int _sceneId;//'场景ID',
    public int _instanceId;//'PVE副本ID',
    public int _nextStageId; //'下一关卡ID',
    public int[] _dropId;      //'掉落ID',
    public bool _isLast;   //'最后一关 0-否 1-是',
    public long _extraAwardTime;		//额外奖励时间(毫秒)
    public List<WSStageUnitInfo> _unitList = new List<WSStageUnitInfo>();

    public WSGeneralNpcInfo GetBossInfo()
    {
        WSGeneralNpcInfo info = null;
        foreach (WSStageUnitInfo unit in _unitList)
        {
            WSGeneralNpcInfo curInfo = Game.getGame()._wsGeneralNpcContainer.GetPrototype(unit._generalID);
            // The first unit's NPC is kept as a fallback, and any later NPC with a positive boss
            // effect replaces it, so the last such NPC wins. With units A (no effect), B (effect),
            // C (effect), the result is C.
            if (info == null || curInfo._bossEffectId > 0)
            {
                info = curInfo;
            }
        }
        return info;
    }
}

public class WSSocietyStageContainer
{
	public List<WSSocietyStageInfo> _prototypeList = new List<WSSocietyStageInfo>();

    public WSSocietyStageInfo GetPrototype(int id)
    {
        foreach (WSSocietyStageInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        // Returns null when no record has that ID; the search is linear.
        return null;
    }

    public void InitData()
    {
        foreach (WSSocietyStageInfo info in _prototypeList)
        {
            // Clearing first lets repeated calls rebuild the list without duplicating units.
            info._unitList.Clear();
            foreach (WSStageUnitInfo unitInfo in Game.getGame()._wsStageUnitContainer._prototypeList)
            {
                if (unitInfo._stageID == info._id)
                {
                    info._unitList.Add(unitInfo);
                }
            }
        }
    }

	public static WSSocietyStageContainer LoadData( TextAsset textAsset )
	{
		XmlDocument doc = new XmlDocument();
		try
		{
			if( null != textAsset )
			{
				doc.LoadXml( textAsset.text );
			}
			else
			{
				// A missing asset and an XML parse failure both produce a null container rather
				// than an exception.
				return null;
			}
		}
		catch( System.Exception ex )
		{
			Debuger.Log( "Load Xml error :" + ex.ToString() );
			return null;
		}

		WSSocietyStageContainer container = new WSSocietyStageContainer();
		XmlElement list = doc["list"];
		foreach( XmlElement xmlElement in list )
		{
			WSSocietyStageInfo info = new WSSocietyStageInfo();
			info._id = WSXmlTools.XmlGetInt( xmlElement, "id" );
			info._name = WSXmlTools.XmlGetStr( xmlElement, "name" );
            info._intro = WSXmlTools.XmlGetStr(xmlElement, "intro");
            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._sceneId = WSXmlTools.XmlGetInt(xmlElement, "sceneId");
            info._instanceId = WSXmlTools.XmlGetInt(xmlElement, "instanceId");
            info._nextStageId = WSXmlTools.XmlGetInt(xmlElement, "nextStageId");
            info._dropId = WSXmlTools.XmlGetIntArray(xmlElement, "dropId");
            int isLast = WSXmlTools.XmlGetInt(xmlElement, "isLast");
            // Only the value 1 marks the last stage; any other value, including 0, gives false.
            if (isLast == 1)
            {
                info._isLast = true;
            }
            else
            {
                info._isLast = false;
            }
            int hour = WSXmlTools.XmlGetInt(xmlElement, "limitTime");
            // Hours become milliseconds: a limitTime of 2 gives 2 × 3600 × 1000 = 7,200,000.
            info._extraAwardTime = hour * 3600 * 1000;
            container._prototypeList.Add(info);
		}

		return container;
	}
}
