using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using ixteTro;

/// <summary>
/// A general on the enemy side (stages, fiefs, arena robots): the general's base values plus
/// the level, quality and star it fights with, and whether it is the stage's boss.
/// </summary>
public class WSGeneralNpcInfo : WSGeneralBaseInfo
{
    public int _npcLevel;
    public OfficerQualityLevel _npcQualityLevel;
    public GeneralQuality _npcStar;
    public bool _isBoss;
    public int _bossEffectId;   // WSBossEffectInfo id, 0 for none

    /// <summary>
    /// The shown name: the name with the suffix of its quality level.
    /// </summary>
    public string Name
    {
        get
        {
            return _name + Global.GetGeneralsNameSuffix(_npcQualityLevel, false);
        }
    }

    public new void LoadData(XmlElement iObj)
    {
        base.LoadData(iObj);
        _isNpc = true;

        _npcLevel = WSXmlTools.XmlGetInt(iObj, "npcLevel");
        _npcQualityLevel = (OfficerQualityLevel)WSXmlTools.XmlGetInt(iObj, "npcQualityLevel");
        _npcStar = (GeneralQuality)WSXmlTools.XmlGetInt(iObj, "npcStar");
        _isBoss = WSXmlTools.XmlGetBool(iObj, "isBoss");
        _bossEffectId = WSXmlTools.XmlGetInt(iObj, "bossEffectId");
    }
}

/// <summary>
/// The enemy generals (p_general_npc.xml), one WSGeneralNpcInfo per record.
/// </summary>
public class WSGeneralNpcInfoContainer
{
    public List<WSGeneralNpcInfo> _prototypeList = new List<WSGeneralNpcInfo>();

    public WSGeneralNpcInfo GetPrototype(int id)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._id == id)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    public static WSGeneralNpcInfoContainer LoadData(TextAsset textAsset)
    {
        WSGeneralNpcInfoContainer wsContainer = new WSGeneralNpcInfoContainer();
        XmlDocument xmldoc = new XmlDocument();
        try
        {
            if (null != textAsset)
            {
                xmldoc.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }
        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            WSGeneralNpcInfo info = new WSGeneralNpcInfo();
            info.LoadData(iObj);
            wsContainer._prototypeList.Add(info);
        }

        return wsContainer;
    }
}
