/*
 * Holds 3D NPC records loaded from an XML text asset: placement (city, position, rotation), model
 * and voice sources, intro sentence, function intro ids and a function type. LoadData parses the
 * asset once into a container, or returns null if the asset is missing or unparsable. Callers then
 * query the container by id or by city. The record maps its function type to a localized label and
 * a sprite name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using Games.GlobalDefine;

public class WS3dNpcInfo
{
    public int _id;
    public string _name;
    public WS3dNpcType _type;
    public int _city;
    public Vector3 _position;
    public Vector3 _rorate;
    public string _source;
    public string _voice;
    public string _voice2;
	public string _selfIntro;
    public int[] _functionIntroIds;
    public WSFunctionType _functionType;
    public string _functionIcon;

    /// <summary>
    /// Only the six listed function types get a label, each passed through Language.Get; any other
    /// value, NONE included, yields an empty string.
    /// </summary>
    public string GetFuncName()
    {
        string funcName = string.Empty;

        switch (_functionType)
        {
            case WSFunctionType.SKY_LADDER:
                funcName = Language.Get("天梯");
                break;
            case WSFunctionType.SIGN:
                funcName = Language.Get("签到");
                break;
            case WSFunctionType.MONEY_TREE:
                funcName = Language.Get("摇钱树");
                break;
            case WSFunctionType.BLACK_MARKET:
                funcName = Language.Get("黑市商人");
                break;
            case WSFunctionType.GIFT_MESSENGER:
                funcName = Language.Get("礼品兑换使者");
                break;
            case WSFunctionType.NPC_RANKING:
                funcName = Language.Get("查看排行榜");
                break;
        }

        return funcName;
    }
    /// <summary>
    /// 获取npc功能图片
    /// </summary>
    /// <returns></returns>
    public string GetFunIcon()
    {
        // The sprite name comes from a fixed mapping on _functionType; the loaded _functionIcon
        // field is not read here. Unlisted types return an empty string.
        string icon = string.Empty;
        switch (_functionType)
        {
            case WSFunctionType.SKY_LADDER:
                icon = "sp_sky_ladder";
                break;
            case WSFunctionType.SIGN:
                icon = "sp_fun_sign";
                break;
            case WSFunctionType.MONEY_TREE:
                icon = "sp_money";
                break;
            case WSFunctionType.BLACK_MARKET:
                icon = "sp_fun_store";
                break;
            case WSFunctionType.GIFT_MESSENGER:
                icon = "duihuan";
                break;
            case WSFunctionType.NPC_RANKING:
                icon = "sp_fun_paihang";
                break;
        }
        return icon;
    }

    /// <summary>
    /// Returns false only when the NPC has no function and its intro id array is exactly one zero.
    /// For example NONE with {0} gives false, while NONE with {0, 5} or SIGN with {0} gives true.
    /// When the type is not NONE, the array is never touched.
    /// </summary>
    public bool HasFuncOrIntro()
    {
        if (_functionType == WSFunctionType.NONE && _functionIntroIds.Length == 1 && _functionIntroIds[0] == 0)
        {
            return false;
        }
        return true;
    }
}

public class WS3dNpcInfoContainer
{
    public List<WS3dNpcInfo> _prototypeList = new List<WS3dNpcInfo>();
    
    /// <summary>
    /// First match in load order wins on duplicate ids; null when none match.
    /// </summary>
    public WS3dNpcInfo GetNpc(int id)
    {
       foreach (WS3dNpcInfo info in _prototypeList)
        {
            if (info._id == id)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Always returns a new list, empty when no NPC is in the city, with matches kept in load
    /// order.
    /// </summary>
    public List<WS3dNpcInfo> GetNpcListByCity(int cityId)
    {
        List<WS3dNpcInfo> result = new List<WS3dNpcInfo>();
        foreach (WS3dNpcInfo info in _prototypeList)
        {
            if (info._city == cityId)
            {
                result.Add(info);
            }
        }
        return result;
    }

    /// <summary>
    /// Same load path as the 2D container. It returns null for a null asset or a parse error, and
    /// the error is logged.
    /// </summary>
    public static WS3dNpcInfoContainer LoadData(TextAsset textAsset)
    {
        WS3dNpcInfoContainer container = new WS3dNpcInfoContainer();
        XmlDocument xmlFile = new XmlDocument();
        xmlFile.XmlResolver = null;
        try
        {
            if (null != textAsset)
            {
                xmlFile.LoadXml(textAsset.text);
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

        XmlElement xmlRoot = xmlFile["list"];

        // The root must be list, and each of its children must be an element, or the loop throws.
        foreach (XmlElement xmlElement in xmlRoot)
        {
            WS3dNpcInfo info = new WS3dNpcInfo();

            info._id = WSXmlTools.XmlGetInt(xmlElement, "id");
            info._name = WSXmlTools.XmlGetStr(xmlElement, "name");
            // The integer is cast straight to the enum, so an out-of-range value is stored as is
            // and unchanged.
            info._type = (WS3dNpcType)WSXmlTools.XmlGetInt(xmlElement, "type");
            info._city = WSXmlTools.XmlGetInt(xmlElement, "city");
            info._position = WSXmlTools.XmlGetVector3(xmlElement, "position");
            info._rorate = WSXmlTools.XmlGetVector3(xmlElement, "rotation");
            info._source = WSXmlTools.XmlGetStr(xmlElement, "source");
            info._voice = WSXmlTools.XmlGetStr(xmlElement, "voice");
            info._voice2 = WSXmlTools.XmlGetStr(xmlElement, "voice2");
            info._selfIntro = WSXmlTools.XmlGetStr(xmlElement, "Sentence");
			info._functionIntroIds = WSXmlTools.XmlGetIntArray(xmlElement, "function_intro");
			// The function type is cast without validation. A value outside the switch cases makes
			// GetFuncName and GetFunIcon return empty strings.
			info._functionType = (WSFunctionType)WSXmlTools.XmlGetInt(xmlElement, "function");
            info._functionIcon = WSXmlTools.XmlGetStr(xmlElement, "functionIcon");

            container._prototypeList.Add(info);
        }
        return container;
        
    }
}
