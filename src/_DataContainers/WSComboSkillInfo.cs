/*
 * Combo skill definitions loaded from XML, each tying a skill id to the general ids that take part
 * in it. The container can return every combo a given general belongs to, or a single combo by id.
 * Each combo resolves its skill from the game's skill container on first use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSComboSkillInfo
{
	public int _id;
	public string _icon;
	public int _skillId;
	public int[] _generalIds;
	public string _modelPath;
	public int _group;
	public string _sound;

	private WSSkillInfo _privateSkillInfo;
	public WSSkillInfo _skillInfo
	{
		get
		{
			// Caches the skill after the first successful lookup. A null result is not cached, so
			// the lookup is retried on later reads.
			if(_privateSkillInfo == null)
			{
				_privateSkillInfo = Game.getGame()._wsSkillInfoContainer.GetPrototype(_skillId);
			}

			return _privateSkillInfo;
		}
	}

	public string ModelPath()
	{
		return _modelPath;
	}
}

public class WSComboSkillInfoContainer
{
	public List<WSComboSkillInfo> _prototypeList = new List<WSComboSkillInfo>();
	
	public List<WSComboSkillInfo> GetPrototypeList(int gId)
	{
		List<WSComboSkillInfo> guideList = new List<WSComboSkillInfo>();
		foreach(WSComboSkillInfo i in _prototypeList)
		{
			// The break stops after the first match, so a combo is added once even if the general
			// id appears twice. A general in no combo gets an empty list, never null.
			foreach(int j in i._generalIds)
			{
				if(j == gId)
				{
					guideList.Add(i);
					break;
				}
			}
		}
		
		return guideList;
	}

	public WSComboSkillInfo GetPrototype(int id)
	{
		foreach(WSComboSkillInfo i in _prototypeList)
		{
			if(i._id == id)
			{
				return i;
			}
		}
		
		return null;
	}
	
	public static WSComboSkillInfoContainer LoadData(TextAsset textAsset)
	{
		WSComboSkillInfoContainer retContainer = new WSComboSkillInfoContainer();
		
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
		
		foreach(XmlElement iter in xmlRoot)
		{
			WSComboSkillInfo prototype = new WSComboSkillInfo();
			prototype._id = WSXmlTools.XmlGetInt(iter, "id");
			prototype._icon = WSXmlTools.XmlGetStr(iter, "icon");
			prototype._skillId = WSXmlTools.XmlGetInt(iter, "skillId");
			prototype._generalIds = WSXmlTools.XmlGetIntArray(iter, "generalIds");
			// The model path is read from the xmlPath attribute.
			prototype._modelPath = WSXmlTools.XmlGetStr(iter, "xmlPath");
			prototype._group = WSXmlTools.XmlGetInt(iter, "group");
			prototype._sound = WSXmlTools.XmlGetStr(iter, "sound");

			retContainer._prototypeList.Add(prototype);
		}
		
		return retContainer;
	}
}
