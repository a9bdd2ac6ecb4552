/*
 * Loads skill entries from an XML list and later links each one to talent entries. Use takes two
 * steps in order. First, LoadData fills the id, icon, upgrade spend and talent id arrays. Then
 * LoadFinished, called once the game's talent container is loaded, resolves each talent id into
 * _talentList. GetPrototype finds an entry by id with a linear scan, returning the first match or
 * null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class WSSocietySkillInfo
{
    public int _id;                 //'编号',
    public string _icon;            //'图标',
    public int[] _upgradeSpendList; //'升级花费',
    public int[] _skillIdList;      //'天赋技能ID',
    
    /// <summary>
    /// Filled only by LoadFinished, with one element per entry in _skillIdList and in the same
    /// order, so index i here corresponds to _skillIdList[i].
    /// </summary>
    public List<WSTalentInfo> _talentList = new List<WSTalentInfo>();
}

public class WSSocietySkillContainer
{
    public List<WSSocietySkillInfo> _prototypeList = new List<WSSocietySkillInfo>();

    public WSSocietySkillInfo GetPrototype(int id)
    {
        foreach (WSSocietySkillInfo prototype in _prototypeList)
        {
            if (prototype._id == id)
            {
                return prototype;
            }
        }
        return null;
    }

    public static WSSocietySkillContainer LoadData(TextAsset textAsset)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                doc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception ex)
        {
            Debuger.Log("Load Xml error :" + ex.ToString());
            return null;
        }

        WSSocietySkillContainer container = new WSSocietySkillContainer();
        XmlElement list = doc["list"];
        foreach (XmlElement xmlElement in list)
        {
            WSSocietySkillInfo info = new WSSocietySkillInfo();
            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");

            info._icon = WSXmlTools.XmlGetStr(xmlElement, "icon");
            info._upgradeSpendList = WSXmlTools.XmlGetIntArray(xmlElement, "upgradeSpend");
            info._skillIdList = WSXmlTools.XmlGetIntArray(xmlElement, "skillId");
            container._prototypeList.Add(info);
        }

        return container;
    }

    public void LoadFinished()
    {
        // Reads the talent container from the game object, so that container must already be
        // loaded. Calling this method a second time appends another copy of every talent.
        WSTalentInfoContainer container = Game.getGame()._wsTalentInfoContainer;
        foreach (WSSocietySkillInfo skillInfo in _prototypeList)
        {
            for (int i = 0; i < skillInfo._skillIdList.Length; i++)
            {
                WSTalentInfo talentInfo = container.GetPrototype(skillInfo._skillIdList[i]);
                skillInfo._talentList.Add(talentInfo);
            }
        }
    }
}
