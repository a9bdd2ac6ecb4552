/*
 * Parses talent rows from an XML text asset into WSTalentInfo records and serves lookups by id.
 * Each record resolves its buff effect on demand through the game's buff effect container. Each
 * record also exposes a display name that, for six action types, is a fixed localized label
 * instead of the row's own name.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class WSTalentInfo
{
    public int _id = 0;
    public int _type = 0;
    public string _name;
    public string _icon;
    public string _describe;
    public WSTalentType _talentType;
    /// <summary>
    /// These initial values are replaced during loading by whatever the objectType, targetType and
    /// actionType entries hold.
    /// </summary>
    public WSTalentScopeType _scopeType = WSTalentScopeType.Self;
    public WSTalentTargetType _targetType = WSTalentTargetType.Self;
    public WSTalentActionType _actionType = WSTalentActionType.Null;
    public bool _isAdd = false;
    public float _value = 0.0f;
    public float _grownValue = 0;
    public int _effectId = 0;
    public int _buffId = 0;

    /// <summary>
    /// Looked up in the buff effect container on every read and not cached. The result is whatever
    /// that container returns for _effectId.
    /// </summary>
    public WSBuffEffectInfo BuffEffectInfo
    {
        get
        {
            return Game.getGame()._wsBuffEffectContainer.GetPrototype(_effectId);
        }
    }

    /// <summary>
    /// The action type is checked before the name, and every other action type falls back to _name.
    /// </summary>
    public string ShowName
    {
        get
        {
            if (_actionType == WSTalentActionType.HitOffset) return Language.Get("闪避");
            if (_actionType == WSTalentActionType.Parry) return Language.Get("格挡");
            if (_actionType == WSTalentActionType.HpDrink) return Language.Get("吸血");
            if (_actionType == WSTalentActionType.Double) return Language.Get("无双");
            if (_actionType == WSTalentActionType.StrikeBack) return Language.Get("反击");
            if (_actionType == WSTalentActionType.Stormhit) return Language.Get("暴击");
            return _name;
        }
    }
}

public class WSTalentInfoContainer 
{
    public List<WSTalentInfo> _prototypeList = new List<WSTalentInfo>();

    /// <summary>
    /// Logs a warning before returning null, unlike the other lookups in this container.
    /// </summary>
    public WSTalentInfo GetPrototype( int id )
    {
        foreach (WSTalentInfo info in _prototypeList)
        {
            if (id == info._id)
            {
                return info;
            }
        }
        Debug.LogWarning("cannot find prototype : id = " + id);
        return null;
    }

    /// <summary>
    /// Returns the talent's action type, not _talentType. An unknown id yields
    /// WSTalentActionType.Null, which cannot be told apart from a talent whose action type is Null.
    /// </summary>
    public WSTalentActionType GetTalentType(int id)
    {
        foreach (WSTalentInfo info in _prototypeList)
        {
            if (id == info._id)
            {
                return info._actionType;
            }
        }
        return WSTalentActionType.Null;
    }

    public static WSTalentInfoContainer LoadData(TextAsset textAsset)
    {
        WSTalentInfoContainer container = new WSTalentInfoContainer();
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
        foreach (XmlElement element in root)
        {
            WSTalentInfo info = new WSTalentInfo();
            info._id = WSXmlTools.XmlGetInt(element, "id");
            info._scopeType = (WSTalentScopeType)WSXmlTools.XmlGetInt(element, "objectType");
            info._talentType = (WSTalentType)WSXmlTools.XmlGetInt(element, "type");
            info._name = WSXmlTools.XmlGetStr(element, "name");
            info._icon = WSXmlTools.XmlGetStr(element, "icon");
            info._describe = WSXmlTools.XmlGetStr(element, "describe");
            info._targetType = (WSTalentTargetType)WSXmlTools.XmlGetInt(element, "targetType");
            info._actionType = (WSTalentActionType)WSXmlTools.XmlGetInt(element, "actionType");
            // Only 1 sets _isAdd; 0, 2 or any other value leaves it false.
            int isRise = WSXmlTools.XmlGetInt(element, "valueType");
            if (isRise == 1) info._isAdd = true;
            else info._isAdd = false;
            info._value = WSXmlTools.XmlGetFloat(element, "value");
            info._grownValue = WSXmlTools.XmlGetFloat(element, "growValue");
            info._effectId = WSXmlTools.XmlGetInt(element, "effectId");
            // The buff id comes from the talentBuff entry, separate from the effect id used by
            // BuffEffectInfo.
            info._buffId = WSXmlTools.XmlGetInt(element, "talentBuff");
            container._prototypeList.Add(info);
        }
        return container;
    }
}
