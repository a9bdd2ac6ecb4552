/*
 * Holds the hero instances and links each to its stages in two passes. LoadData reads each child
 * of the list element into a WSHeroInstanceInfo with only the stage ids filled. LoadFinished,
 * called once Game holds the hero stage table, resolves those ids into _stageList. Both lookups
 * scan the list linearly, one by instance id and one by a stage id the instance contains.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A hero instance (降魔, p_hero_instance.xml): its stages in play order, the level it opens at,
/// the strength a fight costs and the daily count.
/// </summary>
public class WSHeroInstanceInfo
{
    public int _id;
    public string _name;
    public string _icon;
    public string _describe;
    public int _limitLevel;
    public int _limitCount;
    public int _strength;
    public List<int> _stageIds = new List<int>();
    public List<WSHeroStageInfo> _stageList = new List<WSHeroStageInfo>();  // the stages of _stageIds, same order
}

public class WSHeroInstanceInfoContainer
{
    public List<WSHeroInstanceInfo> _prototypeList = new List<WSHeroInstanceInfo>();

    public WSHeroInstanceInfo GetPrototype(int id)
    {
        foreach (WSHeroInstanceInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    /// <summary>
    /// The instance that holds the stage stageId, or null.
    /// </summary>
    public WSHeroInstanceInfo GetPrototypeByStageId(int stageId)
    {
        foreach (WSHeroInstanceInfo info1 in _prototypeList)
        {
            // Returns the first instance that lists the stage, so a stage listed by two instances
            // maps to the one earlier in the file.
            if (info1._stageIds.Contains(stageId))
                return info1;
        }
        return null;
    }

    public static WSHeroInstanceInfoContainer LoadData(TextAsset textAsset)
    {
        WSHeroInstanceInfoContainer container1 = new WSHeroInstanceInfoContainer();

        XmlDocument document1 = new XmlDocument();
        // With no resolver set, the parser fetches no external resources named in the document.
        document1.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                document1.LoadXml(textAsset.text);
            }
            else
            {
                return null;
            }
        }
        catch (System.Exception e)
        {
            Debuger.Log("Load Xml error :" + e.ToString());
            return null;
        }

        XmlElement element1 = document1["list"];

        foreach (XmlElement element2 in element1)
        {
            WSHeroInstanceInfo info2 = new WSHeroInstanceInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            info2._icon = WSXmlTools.XmlGetStr(element2, "icon");
            info2._describe = WSXmlTools.XmlGetStr(element2, "describe");
            info2._limitLevel = WSXmlTools.XmlGetInt(element2, "limitLevel");
            info2._limitCount = WSXmlTools.XmlGetInt(element2, "limitCount");
            info2._strength = WSXmlTools.XmlGetInt(element2, "strength");
            // Only the ids are kept here; _stageList stays empty until LoadFinished runs.
            info2._stageIds = WSXmlTools.XmlGetIntList(element2, "stageIds");
            container1._prototypeList.Add(info2);
        }

        return container1;
    }

    /// <summary>
    /// After the hero stages are loaded: gives each instance its stages, in the order of _stageIds.
    /// </summary>
    public void LoadFinished()
    {
        WSHeroStageInfoContainer container1 = Game.getGame()._wsHeroStageInfoContainer;
        foreach (WSHeroInstanceInfo info1 in this._prototypeList)
        {
            // A new list on each call keeps a second LoadFinished from adding the stages twice.
            info1._stageList = new List<WSHeroStageInfo>();
            foreach (int stageId in info1._stageIds)
            {
                WSHeroStageInfo stage = container1.GetPrototype(stageId);
                // Unknown ids are logged and skipped, so _stageList can be shorter than _stageIds;
                // e.g. ids 101, 102 and 103 with 102 absent give stages 101 and 103.
                if (stage == null)
                {
                    Debuger.Log("WSHeroInstanceInfo " + info1._id + ": no hero stage " + stageId);
                    continue;
                }
                info1._stageList.Add(stage);
            }
        }
    }
}
