/*
 * Holds the hero instance stages, loaded from an XML list with one child element per stage and
 * looked up by id with a linear scan. Units are attached in a second step: LoadFinished asks
 * Game's stage unit container for each stage id's units, so it must run after that table is
 * loaded. A missing asset or bad XML makes LoadData log the error and return null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A stage of the hero instances (降魔, p_hero_stage.xml).
/// </summary>
public class WSHeroStageInfo
{
    public int _id;
    public string _name;
    public string _describe;
    public int _sceneId;
    public int[] _dropIds;
    public int _power;
    public bool _first;         // the instance's first stage: open without an earlier win
    public List<WSStageUnitInfo> _stageUnitList = new List<WSStageUnitInfo>();
}

public class WSHeroStageInfoContainer
{
    public List<WSHeroStageInfo> _prototypeList = new List<WSHeroStageInfo>();

    /// <summary>
    /// Returns the first stage with that id, or null; WSHeroInstanceInfoContainer.LoadFinished uses
    /// this to resolve its stage ids.
    /// </summary>
    public WSHeroStageInfo GetPrototype(int id)
    {
        foreach (WSHeroStageInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    public static WSHeroStageInfoContainer LoadData(TextAsset textAsset)
    {
        WSHeroStageInfoContainer container1 = new WSHeroStageInfoContainer();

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
            WSHeroStageInfo info2 = new WSHeroStageInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            info2._describe = WSXmlTools.XmlGetStr(element2, "describe");
            info2._sceneId = WSXmlTools.XmlGetInt(element2, "sceneId");
            // The attribute is named dropId, yet it is read as an array, so it can hold several
            // ids.
            info2._dropIds = WSXmlTools.XmlGetIntArray(element2, "dropId");
            info2._power = WSXmlTools.XmlGetInt(element2, "power");
            info2._first = WSXmlTools.XmlGetBool(element2, "first");
            container1._prototypeList.Add(info2);
        }

        return container1;
    }

    /// <summary>
    /// After every table is loaded: gives each stage its units (p_stage_unit).
    /// </summary>
    public void LoadFinished()
    {
        WSStageUnitContainer container1 = Game.getGame()._wsStageUnitContainer;
        foreach (WSHeroStageInfo info1 in this._prototypeList)
        {
            // Replaces the default empty list with the unit container's list for this stage id.
            info1._stageUnitList = container1.GetPrototypeListByStageId(info1._id);
        }
    }
}
