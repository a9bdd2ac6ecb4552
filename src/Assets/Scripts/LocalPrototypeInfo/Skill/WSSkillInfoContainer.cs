/*
 * Loads skill definitions from an XML list, covering type, morale value, timings, effect and buff
 * references, camera shake and slow-motion settings, and targeting parameters. Lookups scan the
 * list by _id. The two-argument overload first shifts the base id by an offset chosen from an
 * officer quality level, so each skill's variants must sit at the ids just after it. Both lookups
 * warn through Debug.LogWarning and return null on a miss.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using ixteTro;

public class WSSkillInfo
{
    public enum SkillType
    {
        SKILL_TYPE_DEFAULT = 1,               	//默认
        SKILL_TYPE_COMBO = 2,               	//连击
        SKILL_TYPE_MULTISTEP = 3,             //三段判定
    }

    public int _id;
    public SkillType _type;
    public string _name;
    public string _icon;
    public int _morale;
    public string _describe;
    public int _cdTime;
    public int _castTime;
    public int _effectId;              //Reference to effectModel object.

    /// <summary>
    /// Filled from the buffs element, one entry per id, in the order they are read.
    /// </summary>
    public List<int> _buffList = new List<int>();

    /// shake camera
    public bool _shakeCamera;
    public int _shakeCameraDelayTime;
    public int _shakeCameraTime;

    /// slow motion
    public bool _slowMotion;
    /// <summary>
    /// Read from slow_delayTime and slow_time; these pair with _slowMotion.
    /// </summary>
    public int _showMotionDelayTime;
    public int _showMotionTime;

    /// <summary>
    /// Read from param1. The fields param2 to param4 below keep their element numbers as names.
    /// </summary>
    public WSSkillTargetType _targetType;
    public float _param2;
    public WSSkillTargetType2 _param3;
    public float _param4;
    public string _describe2;
}


public class WSSkillInfoContainer
{
    public List<WSSkillInfo> _prototypeList = new List<WSSkillInfo>();

    /// <summary>
    /// Returns the first row with this _id; otherwise it warns and returns null.
    /// </summary>
    public WSSkillInfo GetPrototype(int id)
    {
        foreach (WSSkillInfo info1 in _prototypeList)
        {
            if (id == info1._id)
                return info1;
        }
        Debug.LogWarning("cannot find prototype : id = " + id);
        return null;
    }

    /// <summary>
    /// The offset rule is as follows: ZHEN, ZHENONE and ZHENTWO add 1; GUI, GUIONE, GUITWO and
    /// GUITHREE add 2; SHEN adds 3; any other level adds 0. For example, base id 1000 with GUIONE
    /// looks up 1002, and the warning then reports 1002, not 1000.
    /// </summary>
    public WSSkillInfo GetPrototype(int id, OfficerQualityLevel qLevel)
    {
        int skillId = id;
        if (qLevel == OfficerQualityLevel.ZHEN || qLevel == OfficerQualityLevel.ZHENONE || qLevel == OfficerQualityLevel.ZHENTWO)
        {
            skillId = id + 1;
        }
        else if (qLevel == OfficerQualityLevel.GUI || qLevel == OfficerQualityLevel.GUIONE || qLevel == OfficerQualityLevel.GUITWO || qLevel == OfficerQualityLevel.GUITHREE)
        {
            skillId = id + 2;
        }
        else if (qLevel == OfficerQualityLevel.SHEN)
        {
            skillId = id + 3;
        }

        foreach (WSSkillInfo info1 in _prototypeList)
        {
            if (skillId == info1._id)
                return info1;
        }

        Debug.LogWarning("cannot find prototype : id = " + skillId);
        return null;
    }

    public static WSSkillInfoContainer LoadData(TextAsset textAsset)
    {
        WSSkillInfoContainer container1 = new WSSkillInfoContainer();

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
            WSSkillInfo info2 = new WSSkillInfo();
            info2._id = WSXmlTools.XmlGetInt(element2, "id");
            // The type number is cast without a check, and only 1 to 3 are named SkillType values.
            info2._type = (WSSkillInfo.SkillType)WSXmlTools.XmlGetInt(element2, "type");
            info2._name = WSXmlTools.XmlGetStr(element2, "name");
            info2._icon = WSXmlTools.XmlGetStr(element2, "icon");
            info2._describe = WSXmlTools.XmlGetStr(element2, "describe");
            info2._morale = WSXmlTools.XmlGetInt(element2, "morale");
            info2._cdTime = WSXmlTools.XmlGetInt(element2, "cd_time");
            info2._castTime = WSXmlTools.XmlGetInt(element2, "cast_time");
            info2._effectId = WSXmlTools.XmlGetInt(element2, "effects");


            foreach (int id in WSXmlTools.XmlGetIntArray(element2, "buffs"))
            {
                info2._buffList.Add(id);
            }

            // Only the value 1 turns the flag on; 0, 2 or any other number leaves it false. The
            // same rule applies to slowMotion.
            info2._shakeCamera = WSXmlTools.XmlGetInt(element2, "shake_camera") == 1 ? true : false;
            info2._shakeCameraDelayTime = WSXmlTools.XmlGetInt(element2, "shake_delayTime");
            info2._shakeCameraTime = WSXmlTools.XmlGetInt(element2, "shake_time");
            info2._slowMotion = WSXmlTools.XmlGetInt(element2, "slowMotion") == 1 ? true : false;
            info2._showMotionDelayTime = WSXmlTools.XmlGetInt(element2, "slow_delayTime");
            info2._showMotionTime = WSXmlTools.XmlGetInt(element2, "slow_time");

            info2._targetType = (WSSkillTargetType)WSXmlTools.XmlGetInt(element2, "param1");
            // param2 and param4 are read as floats, while param1 and param3 are read as ints and
            // cast to enums without range checks.
            info2._param2 = WSXmlTools.XmlGetFloat(element2, "param2");
            info2._param3 = (WSSkillTargetType2)WSXmlTools.XmlGetInt(element2, "param3");
            info2._param4 = WSXmlTools.XmlGetFloat(element2, "param4");
            info2._describe2 = WSXmlTools.XmlGetStr(element2, "describe2");

            container1._prototypeList.Add(info2);
        }

        return container1;
    }
}
