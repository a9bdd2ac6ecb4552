/*
 * Holds client tuning values such as movement speed, formation size, chat and bulletin caps, stat
 * scaling factors, currency item ids, guild (society) costs, event time windows and guide
 * dialogue, each starting from a hard-coded default. Init loads an XML TextAsset and, for every
 * child of its list element, reads a key and a value through WSXmlTools and overwrites the field
 * that key maps to. Keys absent from the XML leave defaults in place and unknown keys are ignored,
 * so Init should run before other code reads the fields. GetSocietyIcon and GetSocietyClassName
 * look up entries in two string lists that Init can replace.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

/// <summary>
/// All settings are public instance fields, so any holder of the object can read or overwrite them;
/// nothing here stops changes after Init.
/// </summary>
public class Config
{
    /// <summary>
    /// No branch in Init reads this flag, so only code assignment changes it from false.
    /// </summary>
    public bool SHOW_GENERAL_RADIUS = false;

    /// <summary>
    /// 玩家行走速度常数
    /// </summary>
    public float GameUpdateTime = 0.1f;

    /// <summary>
    /// 玩家移动速度
    /// </summary>
    public float _RPGPlayerMoveSpeed = 12.0f;

    /// <summary>
    /// 将领上阵X坐标
    /// </summary>
    public int _battleFormationMaxX = 8;

    /// <summary>
    /// 将领上阵Y坐标
    /// </summary>
    public int _battleFormationMaxY = 4;

    /// <summary>
    /// 将领上阵X间隔
    /// </summary>
    public float _battleFormationInterval = 10.0f;

    #region 聊天频道上限
    /// <summary>
    /// 公共聊天缓存上限
    /// </summary>
    public int PUBLIC_CHAT_COUNT = 50;

    /// <summary>
    /// 私人聊天缓存上限
    /// </summary>
    public int PERSONAL_CHAT_COUNT = 100; 
    #endregion

    /// <summary>
    /// 轮询请求时间
    /// </summary>
    public float PollRate = 5.0f;

    /// <summary>
    /// 公告栏缓存上限
    /// </summary>
    public int BULLETIN_MAX = 100;

    #region 强化修正系数

    /// <summary>
    /// 强强化加成HP系数
    /// </summary>
    public float FactorQiangHP = 0.3f;

    /// <summary>
    /// 气强化加成HP系数
    /// </summary>
    public float FactorQiHP = 0.2f;

    /// <summary>
    /// 功强化加成物理攻击系数
    /// </summary>
    public float FactorGongAttack = 0.15f;

    /// <summary>
    /// 气强化加成法术攻击系数
    /// </summary>
    public float FactorQiAttack = 0.1f;

    /// <summary>
    /// 武将物理攻击系数
    /// </summary>
    public float FactorGeneralsPhysicalAttack = 4.0f;

    /// <summary>
    /// 武将物理防御系数
    /// </summary>
    public float FactorGeneralsPhysicalDefense = 1.2f;

    /// <summary>
    /// 武将生命值系数
    /// </summary>
    public float FactorGeneralsHP = 120;

    /// <summary>
    /// 武将法术攻击系数
    /// </summary>
    public float FactorGeneralsMagicAttack = 4.0f;

    /// <summary>
    /// 武将法术防御系数
    /// </summary>
    public float FactorGeneralsMagicDefense = 1.2f;
    #endregion

    /// <summary>
    /// 商店出售道具id列表
    /// </summary>
    public int[] StoreSellItemIds = null;

    /// <summary>
    /// 气兵副本开启副本索引
    /// </summary>
    public int _advanceQiOpenInstanceId = 0;

    /// <summary>
    /// 强兵副本开启副本索引
    /// </summary>
    public int _advanceQiangOpenInstanceId = 0;

    /// <summary>
    /// 工兵副本开启副本索引
    /// </summary>
    public int _advanceGongOpenInstanceId = 0;

	/// <summary>
    /// 引导打造的武器id
    /// </summary>
    public int _guideComposeEquipId = 0;

    /// <summary>
    /// 气兵拥挤判断小圆半径
    /// </summary>
    public float _qiSearchSmallR = 0.0f;

    /// <summary>
    /// 气兵搜索大圆半径
    /// </summary>
    public float _qiSearchBigR = 0.0f;

    /// <summary>
    /// 防御攻击秘籍副本
    /// </summary>
    public int _defenseAttackTalentId = 0;

    /// <summary>
    /// 防御魔法秘籍副本
    /// </summary>
    public int _defenseMagicTalentId = 0;

    /// <summary>
    /// 秘籍解锁等级
    /// </summary>
    public int[] _talentOpenLevel = null;

	#region 军团的副本支持
	/// <summary>
    /// 军团的副本支持耗费
    /// </summary>
    public int _societyInstanceSupportCost = 0;

	/// <summary>
    /// 副本支持增加的贡献
    /// </summary>
    public int _societyInstanceSupportContribute = 0;

	/// <summary>
    /// 副本支持增加的怨气
    /// </summary>
    public int _societyInstanceSupportAdd = 0;

	/// <summary>
    /// 每日副本支持最大值
    /// </summary>
    public int _societyInstanceSupportAddLimit = 0;
    #endregion

	/// <summary>
	/// Name-change cost depends only on the build channel: 1000 for the two channel values tested
	/// here and 100 for any other; it is fixed in code and no XML key in Init changes it.
	/// </summary>
	public int GetModifyNameSpend(){
		if( Global.Channel == ChannelType.Channel_ralviLor_iOS || Global.Channel == ChannelType.Android_Ralvilor){
			return 1000;
		}
		return 100;
	}
	
	/// <summary>
	/// 军团副本重置耗费
    /// </summary>
    public int _societyInstanceResetCost = 20000;

    /// <summary>
    /// 创建家族消耗魔晶
    /// </summary>
    public int SocietyCreateSpendDiamond = 200;

    /// <summary>
    /// 创建家族消耗金币
    /// </summary>
    public int SocietyCreateSpendCoin = 200000;

    /// <summary>
    /// 捐献上限
    /// </summary>
    public int SocietyDonateValueMax = 1200;

    /// <summary>
    /// 捐献次数上限
    /// </summary>
    public int SocietyDonateCountMax = 1;

    /// <summary>
    /// 军团公告长度
    /// </summary>
    public int SocietyNoticeLength = 20;

    /// <summary>
    /// 天梯中午开始
    /// </summary>
    public string _skyLadderOpenTimeNoon = "12:00:00";

    /// <summary>
    /// 天梯中午截止
    /// </summary>
    public string _skyLadderCloseTimeNoon = "13:00:00";

    /// <summary>
    /// 天梯夜晚开始
    /// </summary>
    public string _skyLadderOpenTimeNight = "21:00:00";

    /// <summary>
    /// 天梯夜晚截止
    /// </summary>
    public string _skyLadderCloseTimeNight = "22:00:00";

    /// <summary>
    /// 引导第一句话
    /// </summary>
    public string _guideFirstTalk = "欢迎来到《赤壁》的世界，我是指导员娜娜，让我陪你一起征战沙场吧";

    /// <summary>
    /// 第一句话声效路径
    /// </summary>
    public string _guideFirstTalkSound = "/package_Sound_guide/diyichangzhandou";

    /// <summary>
    /// 关卡宝箱话
    /// </summary>
    public string _guideStageBoxTalk = "将军，快打开宝箱看看吧，娜娜也很想见识一下传说中的治世之锤呢！";

    /// <summary>
    /// 关卡宝箱话声效路径
    /// </summary>
    public string _guideStageBoxTalkSound = "/package_Sound_guide/baoxiangyindao";

    /// <summary>
    /// 关卡杀敌士气值
    /// </summary>
    public int _battleKillMorale = 300;

    #region 货币类
    /// <summary>
    /// 金币道具id：金币
    /// </summary>
    public int goldItemId = 1001;

    /// <summary>
    /// 钻石道具id：魔晶
    /// </summary>
    public int diamondItemId = 1002;

    /// <summary>
    /// 体力道具id：军伍点
    /// </summary>
    public int strengthItemId = 1003;

    /// <summary>
    /// 召唤令道具id：命运宝石
    /// </summary>
    public int hammerItemId = 1004;

    /// <summary>
    /// 声望道具id：荣誉
    /// </summary>
    public int honorItemId = 1005;

    /// <summary>
    /// 远征令道具id：军资
    /// </summary>
    public int armyProvisionId = 1006;

    /// <summary>
    /// 军团贡献ID
    /// </summary>
    public int contributeId = 1007;

    /// <summary>
    /// 怨灵石的ID
    /// </summary>
    public int wraithStoneId = 1008;

    /// <summary>
    /// 天梯矿石的ID
    /// </summary>
    public int skyladderStoneId = 1009;

    /// <summary>
    /// 声望
    /// </summary>
    public int prestigeImteId = 1010;

    /// <summary>
    /// 玉石
    /// </summary>
    public int jadeImteId = 1011;

    /// <summary>
    /// 金鳞
    /// </summary>
    public int pyramidImteId = 1012;

    /// <summary>
    /// 军团贡献
    /// </summary>
    public int societyContributeId = 1013;

    /// <summary>
    /// 符石的ID
    /// </summary>
    public int stoneId = 7001;

    /// <summary>
    /// 4魂碎片ID
    /// </summary>
    public int soul4ItemId = 7004;

    /// <summary>
    /// 武将卡招募ID
    /// </summary>
    public int RecuritItemId = 7005;

    /// <summary>
    /// 资质洗练券
    /// </summary>
    public int WipeItemId = 7006;

    /// <summary>
    /// 武将技能刷新卡
    /// </summary>
    public int refreshItemId = 7007;

    /// <summary>
    /// 洗炼石道具
    /// </summary>
    public int refineImteId = 7008;

    /// <summary>
    /// 战力道具id
    /// </summary>
    public int forceItemId = 7605;
    #endregion


    #region 武将评分间隔上限
    /// <summary>
    /// 评分间隔上限
    /// </summary>
    public int GeneralLimit = 200;

    /// <summary>
    /// 显示限制
    /// </summary>
    public int[] ShowMaxModel = {5, 10, 15};

    /// <summary>
    /// Loaded from the CullDistance key in Init as a float; 60 applies when the key is absent.
    /// </summary>
    public float CullDistance = 60f;
    #endregion

    /// <summary>
    /// PVP服务端场景ID
    /// </summary>
    public int PVPSceneId = 4;

    /// <summary>
    /// 自动战斗开启等级
    /// </summary>
    public int autoFightOpenLevel = 12;

    /// <summary>
    /// 玉石打劫cd时间重置消耗魔晶数量
    /// </summary>
    public int jadeRobCdResetCost = 200;

    /// <summary>
    /// 玉石护送开始时间(至少隔5分钟)
    /// </summary>
    public string jadeGuoYunStartTime = "19:00:00";

    /// <summary>
    /// 玉石护送结束时间(防御时间)
    /// </summary>
    public string jadeGuoYunEndTime = "21:00:00";    

    /// <summary>
    /// 玉石护送魔晶追杀耗费
    /// </summary>
    public int jadeTrackCostDiamond = 300;

    /// <summary>
    /// vip 等级提升打劫cd时间
    /// </summary>
    public int jadeRobCdResetLimitVip = 2;

    /// <summary>
    /// facebook分享产出道具
    /// </summary>
    public int facebookShareDropId = 1001;

    /// <summary>
    /// 创建家族开放等级
    /// </summary>
    public int _societyCreateLevel = 32;

    /// <summary>
    /// 创建军团消耗魔晶
    /// </summary>
    public int _societyCreateDiamond = 500;

    /// <summary>
    /// 军团头像列表
    /// </summary>
    public List<string> _societyIconList = new List<string>();

    /// <summary>
    /// 军团头像重置消耗魔晶
    /// </summary>
    public int _societyIconResetDiamond = 100;

    /// <summary>
    /// 军团默认操作权限名字
    /// </summary>
    public List<string> _societyDefaultClassNameList = new List<string>();

    /// <summary>
    /// 换帅消耗魔晶
    /// </summary>
    public int _societyReplaceLeaderDiamond = 2000;

    /// <summary>
    /// Returns the icon at index when it lies within the list; any out-of-range index falls back to
    /// the first icon, and an empty list gives an empty string. With three icons, index 2 returns
    /// entry 2, while index 5 or -1 returns entry 0.
    /// </summary>
    public string GetSocietyIcon(int index)
    {
        if (index >= 0 && index < _societyIconList.Count)
        {
            return _societyIconList[index];
        }
        else if (_societyIconList.Count > 0)
        {
            return _societyIconList[0];
        }
        return string.Empty;
    }

    public string GetSocietyClassName(SociatyJob job)
    {
        int num = ((int)job);
        // Counts back from the end of the list by the job's numeric value: with four names, value
        // 1 maps to index 3 (the last name) and value 4 to index 0. A value of 0 gives index 4 and
        // a value above the count gives a negative index; both fail the bounds check below and
        // return an empty string, as does any negative value.
        int index = _societyDefaultClassNameList.Count - num;
        if (index >= 0 && index < _societyDefaultClassNameList.Count)
        {
            return _societyDefaultClassNameList[index];
        }
        return string.Empty;
    }

    /// <summary>
    /// 解析XML
    /// </summary>
    /// <param name="textAsset"></param>
    public void Init(TextAsset textAsset)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // A null XmlResolver stops the parser from fetching any external DTD or entity the text
        // refers to, so loading depends only on the asset's own text.
        xmlDoc.XmlResolver = null;
        try
        {
            // A null asset returns silently, without the log written for parse errors, and every
            // field keeps its current value.
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
            }
            else
            {
                return;
            }
        }
        catch (Exception xmlEx)
        {
            // Malformed XML is logged and Init returns before touching any field, so defaults, or
            // values from an earlier Init, stay as they were.
            Debuger.Log("Load Xml error :" + xmlEx.ToString());
            return;
        }
        // The root element must be named list: xmlDoc["list"] returns the first child element with
        // that name, and a document without one gives null here, which makes the foreach below
        // throw.
        XmlElement xmlRoot = xmlDoc["list"];
        // The loop casts each child node of list to XmlElement, so the list may hold only
        // elements; a comment node among them would cause an invalid-cast exception.
        foreach (XmlElement xmlData in xmlRoot)
        {
            // Keys are compared with string.Equals, which is ordinal and case-sensitive, so
            // spelling must match exactly; if the same key appears twice, the later entry wins
            // because each match simply reassigns the field.
            string key = WSXmlTools.XmlGetStr(xmlData, "key");
            // Most keys equal the field name, but several differ and must be written as tested
            // here: advanceQiOpenInstanceId and its neighbours drop the leading underscore,
            // qiBingSearchSmallR and qiBingSearchBigR feed _qiSearchSmallR and _qiSearchBigR,
            // AutoFightOpenLevel feeds autoFightOpenLevel, and SocietyIconResetCost feeds
            // _societyIconResetDiamond.
            if (key.Equals("GameUpdateTime"))
            {
                // Each branch uses the WSXmlTools getter matching its field's type (XmlGetFloat,
                // XmlGetInt, XmlGetStr, XmlGetIntArray or XmlGetStrList), so a new key must pick
                // the getter for its field.
                GameUpdateTime = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("_RPGPlayerMoveSpeed"))
            {
                _RPGPlayerMoveSpeed = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("_battleFormationMaxX"))
            {
                _battleFormationMaxX = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("_battleFormationMaxY"))
            {
                _battleFormationMaxY = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("_battleFormationInterval"))
            {
                _battleFormationInterval = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("PUBLIC_CHAT_COUNT"))
            {
                PUBLIC_CHAT_COUNT = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("PERSONAL_CHAT_COUNT"))
            {
                PERSONAL_CHAT_COUNT = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("PollRate"))
            {
                PollRate = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("BULLETIN_MAX"))
            {
                BULLETIN_MAX = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("FactorQiangHP"))
            {
                // FactorQiHP, the jade rob and escort values and facebookShareDropId have no
                // branch in this chain, so the XML cannot change them.
                FactorQiangHP = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("FactorGongAttack"))
            {
                FactorGongAttack = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("FactorQiAttack"))
            {
                FactorQiAttack = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("FactorGeneralsPhysicalAttack"))
            {
                FactorGeneralsPhysicalAttack = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("FactorGeneralsPhysicalDefense"))
            {
                FactorGeneralsPhysicalDefense = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("FactorGeneralsHP"))
            {
                // FactorGeneralsHP is declared float with a default of 120, so its key is read as
                // a float like the other factors.
                FactorGeneralsHP = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("FactorGeneralsMagicAttack"))
            {
                FactorGeneralsMagicAttack = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("FactorGeneralsMagicDefense"))
            {
                FactorGeneralsMagicDefense = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("StoreSellItemIds"))
            {
                // The array from XmlGetIntArray replaces the field outright; until this key is
                // read StoreSellItemIds stays null, so readers before Init, or with no such key in
                // the XML, see null.
                StoreSellItemIds = WSXmlTools.XmlGetIntArray(xmlData, "value");
            }
            else if (key.Equals("advanceQiOpenInstanceId"))
            {
                _advanceQiOpenInstanceId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("advanceQiangOpenInstanceId"))
            {
                _advanceQiangOpenInstanceId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("advanceGongOpenInstanceId"))
            {
                _advanceGongOpenInstanceId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("guideComposeEquipId"))
            {
                _guideComposeEquipId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("qiBingSearchSmallR"))
            {
                _qiSearchSmallR = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("qiBingSearchBigR"))
            {
                _qiSearchBigR = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("defenseAttackTalentId"))
            {
                _defenseAttackTalentId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("defenseMagicTalentId"))
            {
                _defenseMagicTalentId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("talentOpenLevel"))
            {
                // _talentOpenLevel likewise starts null and becomes whatever array the
                // talentOpenLevel value yields.
                _talentOpenLevel = WSXmlTools.XmlGetIntArray(xmlData, "value");
            }
            else if (key.Equals("societyInstanceSupport"))
            {
                // One value packs four integers, read by position as cost, contribution, added
                // amount and daily cap; if XmlGetIntArray returns [50, 10, 5, 100], the four
                // fields become 50, 10, 5 and 100. An array shorter than four throws
                // IndexOutOfRangeException out of Init, leaving the fields assigned before it set
                // and the rest of the XML unread.
                int[] xmlValue = WSXmlTools.XmlGetIntArray(xmlData, "value");
                this._societyInstanceSupportCost = xmlValue[0];
                this._societyInstanceSupportContribute = xmlValue[1];
                this._societyInstanceSupportAdd = xmlValue[2];
                this._societyInstanceSupportAddLimit = xmlValue[3];
            }
            else if (key.Equals("_societyInstanceResetCost"))
            {
                _societyInstanceResetCost = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyCreateSpendDiamond"))
            {
                SocietyCreateSpendDiamond = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyCreateSpendCoin"))
            {
                SocietyCreateSpendCoin = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyDonateValueMax"))
            {
                SocietyDonateValueMax = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyDonateCountMax"))
            {
                SocietyDonateCountMax = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyNoticeLength"))
            {
                SocietyNoticeLength = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("_skyLadderOpenTimeNoon"))
            {
                // Time strings are stored exactly as read and are not parsed or validated here;
                // the defaults use the HH:mm:ss form.
                _skyLadderOpenTimeNoon = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_skyLadderCloseTimeNoon"))
            {
                _skyLadderCloseTimeNoon = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_skyLadderOpenTimeNight"))
            {
                _skyLadderOpenTimeNight = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_skyLadderCloseTimeNight"))
            {
                _skyLadderCloseTimeNight = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_guideFirstTalk"))
            {
                // Guide dialogue and sound-path strings are replaced verbatim by the XML value.
                _guideFirstTalk = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_guideFirstTalkSound"))
            {
                _guideFirstTalkSound = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_guideStageBoxTalk"))
            {
                _guideStageBoxTalk = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_guideStageBoxTalkSound"))
            {
                _guideStageBoxTalkSound = WSXmlTools.XmlGetStr(xmlData, "value");
            }
            else if (key.Equals("_battleKillMorale"))
            {
                _battleKillMorale = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("goldItemId"))
            {
                // Among the currency ids, jadeImteId, pyramidImteId, societyContributeId and
                // forceItemId have no branch here and keep their defaults; the others can be
                // overridden by keys spelled like the field.
                goldItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("diamondItemId"))
            {
                diamondItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("strengthItemId"))
            {
                strengthItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("hammerItemId"))
            {
                hammerItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("honorItemId"))
            {
                honorItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("armyProvisionId"))
            {
                armyProvisionId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("contributeId"))
            {
                contributeId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("wraithStoneId"))
            {
                wraithStoneId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("skyladderStoneId"))
            {
                skyladderStoneId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("prestigeImteId"))
            {
                prestigeImteId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("stoneId"))
            {
                stoneId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("soul4ItemId"))
            {
                soul4ItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("RecuritItemId"))
            {
                RecuritItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("WipeItemId"))
            {
                WipeItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("refreshItemId"))
            {
                refreshItemId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("refineImteId"))
            {
                refineImteId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("GeneralLimit"))
            {
                GeneralLimit = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("ShowMaxModel"))
            {
                // The ShowMaxModel key is matched only so that continue skips it, so the array
                // keeps its {5, 10, 15} default whatever value the XML holds.
                continue;
            }
            else if (key.Equals("CullDistance"))
            {
                CullDistance = WSXmlTools.XmlGetFloat(xmlData, "value");
            }
            else if (key.Equals("PVPSceneId"))
            {
                PVPSceneId = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("AutoFightOpenLevel"))
            {
                autoFightOpenLevel = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyCreateLevel"))
            {
                _societyCreateLevel = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyCreateDiamond"))
            {
                _societyCreateDiamond = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyIconList"))
            {
                // The whole list is replaced, so GetSocietyIcon's fallback then refers to the
                // first icon from the XML, and an empty list from the XML makes it return an empty
                // string for every index.
                _societyIconList = WSXmlTools.XmlGetStrList(xmlData, "value");
            }
            else if (key.Equals("SocietyIconResetCost"))
            {
                _societyIconResetDiamond = WSXmlTools.XmlGetInt(xmlData, "value");
            }
            else if (key.Equals("SocietyDefaultClassName"))
            {
                // Order matters: GetSocietyClassName reads this list from its end by job value, so
                // the name for job value 1 must come last.
                _societyDefaultClassNameList = WSXmlTools.XmlGetStrList(xmlData, "value");
            }
            else if (key.Equals("SocietyReplaceLeaderDiamond"))
            {
                // The chain has no final else, so a key matching none of these branches is skipped
                // without any log.
                _societyReplaceLeaderDiamond = WSXmlTools.XmlGetInt(xmlData, "value");
            }
        }
    }
}
