/*
 * Defines proving-instance records and a container that loads them from an XML list and later
 * attaches each instance's stages. LoadData fills every field except _stageList, reading one
 * element per instance. LoadFinished must then run after the global proving-stage container
 * exists; it replaces each _stageList with the stages whose _provingInstanceId matches. Lookups by
 * _id are linear scans that return the first match or null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSProvingInstanceInfo
{
    public int _id;
    public string _name;
    public string _icon;
    public string _describe;
    public int _limitLevel;
    public int _limitCount;
    public int _strength;
    /// <summary>
    /// Parsed from the open element as an int array by WSXmlTools.
    /// </summary>
    public int[] opens;
    /// <summary>
    /// Starts empty and stays empty until LoadFinished assigns the matching stages.
    /// </summary>
    public List<WSProvingStageInfo> _stageList = new List<WSProvingStageInfo>();
}

public class WSProvingInstanceInfoContainer
{
    public List<WSProvingInstanceInfo> _prototypeList = new List<WSProvingInstanceInfo>();

    public WSProvingInstanceInfo GetPrototype(int id)
    {
        foreach (WSProvingInstanceInfo info1 in _prototypeList)
        {
            if (info1._id == id)
                return info1;
        }
        return null;
    }

    public static WSProvingInstanceInfoContainer LoadData(TextAsset textAsset)
    {
        WSProvingInstanceInfoContainer container1 = new WSProvingInstanceInfoContainer();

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
            WSProvingInstanceInfo info2 = new WSProvingInstanceInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            info2._icon = WSXmlTools.XmlGetStr(element2, "icon");
            info2._describe = WSXmlTools.XmlGetStr(element2, "describe");
            info2._limitLevel = WSXmlTools.XmlGetInt(element2, "limitLevel");
            info2._limitCount = WSXmlTools.XmlGetInt(element2, "limitCount");
            info2._strength = WSXmlTools.XmlGetInt(element2, "strength");
            info2.opens = WSXmlTools.XmlGetIntArray(element2, "open");
            container1._prototypeList.Add(info2);
        }

        return container1;
    }

    /// <summary>
    /// Reads the proving-stage container from Game.getGame(), so that container must be loaded
    /// first. An instance with no matching stages gets a new empty list.
    /// </summary>
    public void LoadFinished()
    {
        WSProvingStageInfoContainer container1 = Game.getGame()._wsProvingStageInfoContainer;
        foreach (WSProvingInstanceInfo info1 in this._prototypeList)
        {
            info1._stageList = container1.GetPrototypeListByProvingInstanceId(info1._id);
        }
    }
}
