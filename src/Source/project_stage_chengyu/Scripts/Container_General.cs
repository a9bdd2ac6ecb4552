/*
 * Holds the XML-driven configuration for generals, their chips and their partner bonuses, each
 * kept as plain records in list-backed containers searched linearly. General records fill
 * themselves from one XML element per row; the player-general type extends the base parse with
 * extra fields and forces the NPC flag off. The skill intro is built at call time from the skill
 * and buff containers reached through Game. Chip and partner containers parse a whole text asset
 * with a "list" root and return null on a missing asset or unparsable XML. Chip records are only
 * complete after LoadParentData, which needs the item and general containers on Game already
 * loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using ixteTro;

#region 武将

/// <summary>
/// 武将基本信息类
/// </summary>
public class WSGeneralBaseInfo
{
    public int _id;             //公用id
    public int _itemId;         //公用id,对应WSItemShared的另外一个item
    public string _name;
    public string _icon;
    public string _image;
    public string _model;
    public GeneralClassify _classify;
    public GeneralType _type;
    public GeneralType2 _type2;
    public GeneralQuality _quality;
    public int _value;
    public GeneralCamp _camp;//2015-3-23
    public GeneralGender _gender;
    public ArmyType _armyType;
    public int _strength;       //力量
    public int _intelligence;   //智力
    public int _troops;         //统帅
    public int _baseMorale;     //基础士气
    public int _maxMorale;     //士气上限
    public int _activeSkill;    //主动技能
    public int _armyCount;//军队编制 枚举： 1土城 2 城门 3锻治炉 4马厩 5 校场 默认为0 2015-1-7
    public int _generalUpgradeId;   //武将升级情况
    public bool _isNpc;     //区分玩家武将还是npc武将
    public bool _isHasVaildChip;//是否有合成碎片 2015-4-18
    public string _soundSkill; //技能音效

    /// <summary>
    /// These initial values last only until LoadData runs, because LoadData assigns radius, attack
    /// radius, move speed and nav-mesh radius from the XML unconditionally.
    /// </summary>
    public float _radius = 1.7f;//半径
    public float _attackRadius = 0.5f;
    public float _moveSpeed = 3f;
    public float _navMeshRadius = 100f;

    /// <summary>
    /// LoadData appends to this list rather than replacing it, so loading the same object twice
    /// leaves duplicate skill ids.
    /// </summary>
    public List<int> _unActiveSkillList = new List<int>();//被动技能

    /// <summary>
    /// 武将模型
    /// </summary>
    public string ModelPath()
    {
        return _model;
    }

    public void LoadData(XmlElement iObj)
    {
        _id = WSXmlTools.XmlGetInt(iObj, "id");
        _itemId = WSXmlTools.XmlGetInt(iObj, "itemId");
        _name = WSXmlTools.XmlGetStr(iObj, "name");
        _icon = WSXmlTools.XmlGetStr(iObj, "icon");
        _image = WSXmlTools.XmlGetStr(iObj, "image");
        _model = WSXmlTools.XmlGetStr(iObj, "model");
        _camp = (GeneralCamp)WSXmlTools.XmlGetInt(iObj, "camp");
        _type = (GeneralType)WSXmlTools.XmlGetInt(iObj, "type");
        _gender = (GeneralGender)WSXmlTools.XmlGetInt(iObj, "gender");
        _armyType = (ArmyType)WSXmlTools.XmlGetInt(iObj, "army_type");
        _quality = (GeneralQuality)WSXmlTools.XmlGetInt(iObj, "star");
        _value = WSXmlTools.XmlGetInt(iObj, "value");
        _radius = WSXmlTools.XmlGetFloat(iObj, "radius");
        _classify = (GeneralClassify)WSXmlTools.XmlGetInt(iObj, "classify");
        _strength = WSXmlTools.XmlGetInt(iObj, "strength");
        _intelligence = WSXmlTools.XmlGetInt(iObj, "intelligence");
        _troops = WSXmlTools.XmlGetInt(iObj, "troops");
        _baseMorale = WSXmlTools.XmlGetInt(iObj, "baseMorale");
        _maxMorale = WSXmlTools.XmlGetInt(iObj, "maxMorale");
        _attackRadius = WSXmlTools.XmlGetFloat(iObj, "attack_radius");
        _moveSpeed = WSXmlTools.XmlGetFloat(iObj, "move_speed");
        _navMeshRadius = WSXmlTools.XmlGetFloat(iObj, "navMesh_radius");
        _activeSkill = WSXmlTools.XmlGetInt(iObj, "active_skill");
        // Each integer in the "unactive_skills" attribute becomes one passive skill id, kept in
        // XML order.
        foreach (int unActiveSkills in WSXmlTools.XmlGetIntArray(iObj, "unactive_skills"))
        {
            _unActiveSkillList.Add(unActiveSkills);
        }
        _soundSkill = WSXmlTools.XmlGetStr(iObj, "sound_skill");

        // Exactly one model path is redirected to another prefab path after parsing, so ModelPath
        // returns the redirected value for generals configured with it.
        if (_model.Equals("/package_General_chengyu/Prefab/chengyu"))
            _model = "/package_General_nvgongbing/Prefab/nvgongbing";
    }

    /// <summary>
    /// 阵营名字
    /// </summary>
    public string GetCampName()
    {
        return Global.GetCampNameWithCampType(_camp);
    }
    /// <summary>
    /// 阵型名字
    /// </summary>
    public string GetArmyTypeName()
    {
        return Global.GetArmyTypeName(_armyType);
    }

    /// <summary>
    /// 主动技能描述
    /// </summary>
    /// <returns></returns>
    public string GetSkillIntro()
    {
        // An unknown active skill id yields an empty string rather than null.
        string intro = string.Empty;
        WSSkillInfo skillInfo = Game.getGame()._wsSkillInfoContainer.GetPrototype(_activeSkill);
        if (skillInfo != null)
        {
            intro = skillInfo._describe;
            // Intelligence is the single scaling stat for every placeholder in the description.
            float skillAttribute = _intelligence;//技能属性
            int maxDurationTime = 0;
            // Each buff of the skill fills its own "{buffId}" placeholder; a buff id missing from
            // the buff container is skipped entirely and neither fills its placeholder nor counts
            // toward the longest duration.
            foreach (int tempBuffId in skillInfo._buffList)
            {
                WSBuffInfo tempBuffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(tempBuffId);
                if (tempBuffInfo == null)
                {
                    continue;
                }
                if (tempBuffInfo._time > maxDurationTime)
                {
                    maxDurationTime = tempBuffInfo._time;
                }

                // A buff with both coefficients zero still contributes its duration to the cap but
                // leaves its placeholder text unreplaced.
                if (tempBuffInfo._kMath == 0 && tempBuffInfo._bMath == 0)
                {
                    continue;
                }
                // The value is truncated toward zero; for example, intelligence 320 with k 0.5 and
                // b 10 gives 0.5 × 320 + 10 = 170, written in place of "{id}".
                int tempValue = (int)(tempBuffInfo._kMath * skillAttribute + tempBuffInfo._bMath);
                intro = intro.Replace("{" + tempBuffId.ToString() + "}", tempValue.ToString());
            }

            // Duration grows by one per 160 intelligence and is capped at half the longest buff
            // time, using integer division; with intelligence 320 and a longest buff of 5 the raw
            // value is 2, the cap is 5 / 2 = 2, so "{time}" becomes 2, and with no found buffs the
            // cap is 0.
            int tempTime = (int)(skillAttribute / 160);
            if (tempTime > maxDurationTime / 2)
            {
                tempTime = maxDurationTime / 2;
            }
            intro = intro.Replace("{time}", tempTime.ToString());
        }
        return intro;
    }

}

public class WSGeneralInfo : WSGeneralBaseInfo
{
    public string _soundAttack1;
    public string _soundAttack2;
    public string _des = string.Empty; //武将简介

    /// <summary>
    /// 经验掉落数量
    /// </summary>
    public int _baseDecomposeSoulCount;
    /// <summary>
    /// 武将碎片掉落数量
    /// </summary>
    public int _baseDecomposeChipCount;
    /// <summary>
    /// 武将碎片道具号
    /// </summary>
    public int _chipItemId;
    
    /// <summary>
    /// 被动技能：{星级:尚未实现的被动技能的描述}
    /// </summary>
    public int[] _starSkill;

    /// <summary>
    /// Declared with "new", so it hides rather than overrides the base method; a call made through
    /// a WSGeneralBaseInfo reference runs only the base parse and skips the fields below.
    /// </summary>
    public new void LoadData(XmlElement iObj)
    {
        // The base parse runs first so the shared fields are in place, and the NPC flag is then
        // forced off for every record loaded this way.
        base.LoadData(iObj);
        _isNpc = false;

        _soundAttack1 = WSXmlTools.XmlGetStr(iObj, "sound_attack_1");
        _soundAttack2 = WSXmlTools.XmlGetStr(iObj, "sound_attack_2");
        _baseDecomposeSoulCount = WSXmlTools.XmlGetInt(iObj, "baseItemValue");
        _baseDecomposeChipCount = WSXmlTools.XmlGetInt(iObj, "baseChipValue");
        _chipItemId = WSXmlTools.XmlGetInt(iObj, "chipItemId");
        _type2 = (GeneralType2)WSXmlTools.XmlGetInt(iObj, "showType");
        // Indexed per the summary above by star level, holding the ids of passive skills tied to
        // each star.
        _starSkill = WSXmlTools.XmlGetIntArray(iObj,"star_skills");
        _des = WSXmlTools.XmlGetStr(iObj, "intro");
        return;
    }

    /// <summary>
    /// Only the four listed categories get a localized label; any other showType value returns an
    /// empty string.
    /// </summary>
    public string GetGeneralTypeName()//武将类型名称
    {
        string generalType = string.Empty;
        switch (_type2)
        {
            case GeneralType2.Physical:
                generalType = Language.Get("物攻型");
                break;
            case GeneralType2.Magic:
                generalType = Language.Get("法攻型");
                break;
            case GeneralType2.Defense:
                generalType = Language.Get("肉盾型");
                break;
            case GeneralType2.Assist:
                generalType = Language.Get("辅助型");
                break;
        }
        return generalType;
    }
}

/// <summary>
/// 武将碎片信息
/// </summary>
public class WSGeneralChipInfo :WSItemShared //武将碎片信息 2015-4-18
{
    public int _id;//武将碎片编号
    public int _itemId;//物品编号
    public int _generalId;//武将编号
    public int _value;//合成所需要的武将碎片的个数
    public int _composeSpend;//合成消费铜钱
    public int _reconverValue;//分解价值
    /// <summary>
    /// Null until LoadParentData links it to the general identified by _generalId.
    /// </summary>
    public WSGeneralInfo _tarGeneralInfo;
}

public class WSGeneralChipInfoContainer
{
    /// <summary>
    /// Lookups scan this list in order, so when ids repeat the first matching entry wins.
    /// </summary>
    public List<WSGeneralChipInfo> _prototypeList = new List<WSGeneralChipInfo>();

    public WSGeneralChipInfo GetPrototype(int id)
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

    /// <summary>
    /// Finds the chip by its item number rather than its chip id; returns null when none matches.
    /// </summary>
    public WSGeneralChipInfo GetPrototypeByItmeId(int itemId)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._itemId == itemId)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the chip that composes into the given general; returns null when none matches.
    /// </summary>
    public WSGeneralChipInfo GetPrototypeByGeneralId(int generalId)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._generalId == generalId)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null both for a null asset and for text that fails to parse; only the parse failure
    /// is logged.
    /// </summary>
    public static WSGeneralChipInfoContainer LoadData(TextAsset textAsset)
    {
        WSGeneralChipInfoContainer wsContainer = new WSGeneralChipInfoContainer();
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
        // Every child of the "list" root element is read as one chip row.
        XmlElement root = xmldoc["list"];

        foreach (XmlElement iObj in root)
        {
            // Rows whose "show" attribute reads 0 are dropped at load time and cannot be found by
            // any lookup afterwards.
            int isShow = WSXmlTools.XmlGetInt(iObj, "show");
            if (isShow == 0)
            {
                continue;
            }
            WSGeneralChipInfo chipInfo = new WSGeneralChipInfo();
            chipInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            chipInfo._itemId = WSXmlTools.XmlGetInt(iObj, "itemId");
            chipInfo._generalId = WSXmlTools.XmlGetInt(iObj, "generalId");
            chipInfo._value = WSXmlTools.XmlGetInt(iObj, "value");
            chipInfo._composeSpend = WSXmlTools.XmlGetInt(iObj, "composeCost");
            chipInfo._reconverValue = WSXmlTools.XmlGetInt(iObj, "decomposeValue");
            // Only the chip-specific fields are set here; the shared item fields stay unset until
            // LoadParentData runs.
            wsContainer._prototypeList.Add(chipInfo);
        }

        return wsContainer;
    }

    /// <summary>
    /// Must run after this container is loaded and after the item and general containers on Game
    /// exist, since it reads both for every chip.
    /// </summary>
    public void LoadParentData()
    {
        WSItemSharedContainer itemSharedContainer = Game.getGame()._wsItemSharedContainer;
        WSGeneralInfoContainer generalInfoContainer = Game.getGame()._wsGeneralInfoContainer;
        WSItemShared itemShared;
        foreach (WSGeneralChipInfo chipInfo in _prototypeList)
        {
            // Each chip's item number is expected to exist in the item container, because the
            // result is dereferenced without a check.
            itemShared = itemSharedContainer.GetPrototype(chipInfo._itemId);
            chipInfo._uniqueId = itemShared._uniqueId;
            chipInfo._name = itemShared._name;
            chipInfo._icon = itemShared._icon;
            chipInfo._intro = itemShared._intro;
            chipInfo._iType = itemShared._iType;
            chipInfo._achieveWay = itemShared._achieveWay;
            chipInfo._sellValue = itemShared._sellValue;
            chipInfo._order = itemShared._order;
            // A general id missing from the general container leaves the link null rather than
            // failing.
            chipInfo._tarGeneralInfo = generalInfoContainer.GetPrototype(chipInfo._generalId);
        }
    }
}

/// <summary>
/// 武将羁绊
/// </summary>
public class WSGeneralFriendsInfo
{//2015-3-3
    public int _id;
    public int _generalId;
    /// <summary>
    /// Each of the four attributes has its own partner id, name and bonus, so one general can have
    /// up to four different partners.
    /// </summary>
    public int _forceGeneral;
    public string _forceName;
    public int _forceAdd;
    public int _intellectGeneral;
    public string _intellectName;
    public int _intellectAdd;
    public int _troopsGeneral;
    public string _troopsName;
    public int _troopsAdd;
    public int _moraleGeneral;
    public string _moraleName;
    public int _moraleAdd;
    /// <summary>
    /// 获得当前搭档属性加成
    /// </summary>
    /// <param name="type">属性</param>
    /// <param name="accompanyId">搭档武将神符id</param>
    /// <returns></returns>
    public int GetFriendAdd(RetainerType type, int accompanyId)
    {
        int add = 0;
        switch (type)
        {
            case RetainerType.FORCE:
                if (accompanyId == _forceGeneral)
                {
                    add = _forceAdd;
                }
                break;
            case RetainerType.INTELLIGENCE:
                if (accompanyId == _intellectGeneral)
                {
                    add = _intellectAdd;
                }
                break;
            case RetainerType.TROOPS:
                if (accompanyId == _troopsGeneral)
                {
                    add = _troopsAdd;
                }
                break;
            case RetainerType.MORALE:
                if (accompanyId == _moraleGeneral)
                {
                    add = _moraleAdd;
                }
                break;
        }
        return add;
    }
    /// <summary>
    /// 获得搭档id
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetFriendId(RetainerType type)
    {
        int id = 0;
        switch (type)
        {
            case RetainerType.FORCE:
                id = _forceGeneral;
                break;
            case RetainerType.INTELLIGENCE:
                id = _intellectGeneral;
                break;
            case RetainerType.TROOPS:
                id = _troopsGeneral;
                break;
            case RetainerType.MORALE:
                id = _moraleGeneral;
                break;
        }
        return id;
    }
}

public class WSGeneralFriendsInfoContainer
{
    public List<WSGeneralFriendsInfo> _prototypeList = new List<WSGeneralFriendsInfo>();
    /// <summary>
    /// 获得武将原型
    /// </summary>
    /// <param name="gId"></param>
    /// <returns></returns>
    public WSGeneralFriendsInfo GetPrototype(int gId)
    {
        for (int i = 0; i < _prototypeList.Count; i++)
        {
            if (_prototypeList[i]._generalId == gId)
            {
                return _prototypeList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Follows the same load pattern as the chip container, but keeps every row without filtering
    /// on a "show" attribute.
    /// </summary>
    public static WSGeneralFriendsInfoContainer LoadData(TextAsset textAsset)
    {
        WSGeneralFriendsInfoContainer wsContainer = new WSGeneralFriendsInfoContainer();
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
        // Each child of the "list" root becomes one partner record, with all four attribute groups
        // read from the same element.
        XmlElement root = xmldoc["list"];
        
        foreach (XmlElement iObj in root)
        {
            WSGeneralFriendsInfo friendInfo = new WSGeneralFriendsInfo();
            friendInfo._id = WSXmlTools.XmlGetInt(iObj, "id");
            friendInfo._generalId = WSXmlTools.XmlGetInt(iObj, "generalId");
            friendInfo._forceGeneral = WSXmlTools.XmlGetInt(iObj, "forceFriend");
            friendInfo._forceName = WSXmlTools.XmlGetStr(iObj, "forceName");
            friendInfo._forceAdd = WSXmlTools.XmlGetInt(iObj, "forceAdd");
            friendInfo._intellectGeneral = WSXmlTools.XmlGetInt(iObj, "intellectFriend");
            friendInfo._intellectName = WSXmlTools.XmlGetStr(iObj, "intellectName");
            friendInfo._intellectAdd = WSXmlTools.XmlGetInt(iObj, "intellectAdd");
            friendInfo._troopsGeneral = WSXmlTools.XmlGetInt(iObj, "troopsFriend");
            friendInfo._troopsName = WSXmlTools.XmlGetStr(iObj, "troopsName");
            friendInfo._troopsAdd = WSXmlTools.XmlGetInt(iObj, "troopsAdd");
            friendInfo._moraleGeneral = WSXmlTools.XmlGetInt(iObj, "moraleFriend");
            friendInfo._moraleName = WSXmlTools.XmlGetStr(iObj, "moraleName");
            friendInfo._moraleAdd = WSXmlTools.XmlGetInt(iObj, "moraleAdd");
            wsContainer._prototypeList.Add(friendInfo);
        }

        return wsContainer;
    }
}

#endregion
