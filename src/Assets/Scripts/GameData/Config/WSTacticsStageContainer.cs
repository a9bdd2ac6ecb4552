/*
 * Parses tactics stage rows from an XML text asset, groups them by tactics instance and attaches
 * their units. After LoadData, LoadFinished copies each stage's units out of the game's stage unit
 * container, so that container must be loaded first. GetPrototypeListByTacticsInstanceId then
 * returns one instance's stages ordered by id.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class WSTacticsStage
{
    public int _id;
    public int _nextStageId;
    public string _name;
    public string _icon;
    public string _suggestion;
    public int _sceneId;
    public int _tacticsInstanceId;
    public int[] _dropIds;
    //first blood dropId
    public int _firstbloodDropId;
    public int _power = 0;

    /// <summary>
    /// Filled only by LoadFinished.
    /// </summary>
    public List<WSStageUnitInfo> _stageUnitList = new List<WSStageUnitInfo>();
}

public class WSTacticsStageContainer
{
    public List<WSTacticsStage> _prototypeList = new List<WSTacticsStage>();

    public WSTacticsStage GetPrototype(int id)
    {
        foreach (WSTacticsStage info in _prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Filters by instance, then sorts ascending by id: stages 305, 301 and 303 come back as 301,
    /// 303, 305. The result is a new list, so sorting it leaves _prototypeList in file order.
    /// </summary>
    public List<WSTacticsStage> GetPrototypeListByTacticsInstanceId(int instanceId)
    {
        List<WSTacticsStage> list = new List<WSTacticsStage>();
        foreach (WSTacticsStage info in _prototypeList)
        {
            if (info._tacticsInstanceId == instanceId)
            {
                list.Add(info);
            }
        }
        list.Sort(SortById);
        return list;
    }

    private int SortById(WSTacticsStage a, WSTacticsStage b)
    {
        return a._id.CompareTo(b._id);
    }

    public static WSTacticsStageContainer LoadData(TextAsset textAsset)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                xmlDocument.LoadXml(textAsset.text);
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
        XmlElement root = xmlDocument["list"];
        WSTacticsStageContainer container = new WSTacticsStageContainer();
        WSTacticsStage info;
        foreach (XmlElement element in root)
        {
            info = new WSTacticsStage();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._nextStageId = WSXmlTools.XmlGetInt(element, "nextStageId");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._icon = WSXmlTools.XmlGetStr(element, "icon");
            // The difficulty entry feeds _suggestion, and provingInstanceId supplies the tactics
            // instance link.
            info._suggestion = WSXmlTools.XmlGetStr(element, "difficulty");
            info._sceneId = WSXmlTools.XmlGetInt(element, "sceneId");
            info._tacticsInstanceId = WSXmlTools.XmlGetInt(element, "provingInstanceId");
            info._dropIds = WSXmlTools.XmlGetIntArray(element, "dropId");
            info._firstbloodDropId = WSXmlTools.XmlGetInt(element, "firstblood");
            info._power = WSXmlTools.XmlGetInt(element, "power");
            container._prototypeList.Add(info);
        }
        return container;
    }

    public void LoadFinished()
    {
        WSStageUnitContainer suc = Game.getGame()._wsStageUnitContainer;
        foreach (WSTacticsStage stage in _prototypeList)
        {
            // Cleared first so repeated calls replace the units instead of appending them.
            stage._stageUnitList.Clear();
            List<WSStageUnitInfo> temp = suc.GetPrototypeListByStageId(stage._id);
            // GetRange over the full count yields a shallow copy of the fetched list, so the unit
            // records themselves are shared with the stage unit container.
            stage._stageUnitList.AddRange(temp.GetRange(0,temp.Count));
        }
    }


}
