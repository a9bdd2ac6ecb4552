/*
 * Defines proving-stage records and their container. LoadData reads one stage per child of the XML
 * list root, GetPrototypeListByProvingInstanceId groups stages under an owning instance, and
 * LoadFinished attaches stage units from the global WSStageUnitContainer. The instance container
 * calls the grouping method from its own LoadFinished, so stage data must be loaded before that
 * call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSProvingStageInfo
{
    public int _id;
    public string _name;
    public string _icon;
    public string _describe;
    public int _sceneId;
    public int _provingInstanceId;
    public int[] _dropIds;
    public int _limitLevel;
    public int _power;
    /// <summary>
    /// Replaced in LoadFinished by whatever the stage-unit container's GetPrototypeListByStageId
    /// returns for this _id.
    /// </summary>
    public List<WSStageUnitInfo> _stageUnitList = new List<WSStageUnitInfo>();
}

public class WSProvingStageInfoContainer
{
    public List<WSProvingStageInfo> _prototypeList = new List<WSProvingStageInfo>();

    public WSProvingStageInfo GetPrototype(int id)
    {
        foreach (WSProvingStageInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    /// <summary>
    /// Builds a fresh list on each call, holding every stage with the given _provingInstanceId in
    /// file order. For example, stages 101 and 102 both tagged with instance 1 come back as [101,
    /// 102]. An id with no stages yields an empty list, never null.
    /// </summary>
    public List<WSProvingStageInfo> GetPrototypeListByProvingInstanceId(int provingInstanceId)
    {
        List<WSProvingStageInfo> list1 = new List<WSProvingStageInfo>();
        foreach (WSProvingStageInfo info1 in _prototypeList)
        {
            if (info1._provingInstanceId == provingInstanceId)
            {
                list1.Add(info1);
            }
        }
        return list1;
    }

    public static WSProvingStageInfoContainer LoadData(TextAsset textAsset)
    {
        WSProvingStageInfoContainer container1 = new WSProvingStageInfoContainer();

        XmlDocument document1 = new XmlDocument();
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
            WSProvingStageInfo info2 = new WSProvingStageInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            info2._icon = WSXmlTools.XmlGetStr(element2, "icon");
            info2._describe = WSXmlTools.XmlGetStr(element2, "describe");
            info2._sceneId = WSXmlTools.XmlGetInt(element2, "sceneId");
            info2._provingInstanceId = WSXmlTools.XmlGetInt(element2, "provingInstanceId");
            // The dropId element may hold several ids, which are read as an int array.
            info2._dropIds = WSXmlTools.XmlGetIntArray(element2, "dropId");
            info2._limitLevel = WSXmlTools.XmlGetInt(element2, "limitLevel");
            info2._power = WSXmlTools.XmlGetInt(element2, "power");
            container1._prototypeList.Add(info2);
        }

        return container1;
    }

    /// <summary>
    /// Needs Game.getGame()._wsStageUnitContainer to be loaded already, and overwrites each
    /// _stageUnitList on every call.
    /// </summary>
    public void LoadFinished()
    {
        WSStageUnitContainer container1 = Game.getGame()._wsStageUnitContainer;
        foreach (WSProvingStageInfo info1 in this._prototypeList)
        {
            info1._stageUnitList = container1.GetPrototypeListByStageId(info1._id);
        }
    }
}
