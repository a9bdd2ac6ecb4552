/*
 * Loads map regions from an XML list, each with a name, a scene path, a spawn point and two gates,
 * and finds one by _id with a linear scan. The gate data comes from flat per-row elements: for
 * each gate, a target city id, a 2D position and a 2D target position. The loader lifts both
 * positions onto the ground plane.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// _targetGateId holds the value of the gateN_city element. _r keeps its default of 2, because
/// LoadData never sets it.
/// </summary>
public class WSRpgCityGate
{
    public Vector3 _position;
    public int _targetGateId;
    public Vector3 _targetPos;
    public int _r = 2;
}

public class WSRpgCityInfo
{
    public int _id;
    public string _name;
    public string _scenePath;                                           // 区域地图路径
    public Vector3 _startPos;                                           // 出生点
    public WSRpgCityGate _gate1;
    public WSRpgCityGate _gate2;
}

public class WSRpgCityInfoContainer
{
    public List<WSRpgCityInfo> _prototypeList = new List<WSRpgCityInfo>();

    public WSRpgCityInfo getMajorCityInfo(int id)
    {
        foreach (WSRpgCityInfo curInfo in _prototypeList)
        {
            if (curInfo._id == id)
                return curInfo;
        }
        return null;
    }

    public static WSRpgCityInfoContainer LoadData(TextAsset textAsset)
    {


        WSRpgCityInfoContainer container1 = new WSRpgCityInfoContainer();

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
            WSRpgCityInfo info2 = new WSRpgCityInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            info2._scenePath = WSXmlTools.XmlGetStr(element2, "scenePath");

            // The start point is read as a full Vector3, unlike the gate positions below.
            info2._startPos = WSXmlTools.XmlGetVector3(element2, "start_pos");

            WSRpgCityGate gate = new WSRpgCityGate();
            gate._targetGateId = WSXmlTools.XmlGetInt(element2, "gate1_city");

            Vector2 pos = WSXmlTools.XmlGetPos(element2, "gate1_pos");
            // The 2D pair maps to x and z with y fixed at 0, so a gate1_pos read as (12, 30)
            // becomes (12, 0, 30).
            gate._position = new Vector3(pos.x, 0f, pos.y);

            pos = WSXmlTools.XmlGetPos(element2, "gate1_target_pos");
            gate._targetPos = new Vector3(pos.x, 0f, pos.y);

            info2._gate1 = gate;

            // A new gate object is needed here, because reusing the first one would make _gate1
            // and _gate2 the same instance.
            gate = new WSRpgCityGate();
            gate._targetGateId = WSXmlTools.XmlGetInt(element2, "gate2_city");;

            pos =  WSXmlTools.XmlGetPos(element2, "gate2_pos");
            gate._position = new Vector3(pos.x, 0f, pos.y);

            pos = WSXmlTools.XmlGetPos(element2, "gate2_target_pos");
            gate._targetPos = new Vector3(pos.x, 0f, pos.y);

            info2._gate2 = gate;

            container1._prototypeList.Add(info2);
        }

        return container1;
    }
}
