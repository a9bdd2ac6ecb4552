/*
 * Loads the VIP level table from XML and answers questions about purchase limits, per-purchase
 * prices and which level unlocks a feature. LoadData fills one WSVIPInfo per row, tracks the
 * highest level seen in _vipLevelMax, and builds one threshold-to-price dictionary per purchasable
 * function, shared by the whole container. GetCostByCountWithFunc reads those dictionaries through
 * the Func enum, while the level queries scan _prototypeList in table order. LoadFinished must be
 * called after the VIP gift container is loaded, so that each level can be linked to its gift.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class WSVIPInfo
{
    /// <summary>
    /// Selects which cost dictionary GetCostByCountWithFunc reads; each member has its own
    /// _...CostDict field.
    /// </summary>
    public enum Func
    { 
        Strength,
        Coin,
        Elite,
        Hero,
        Proving,
        Expedition,
        Arena,
        Store,
        SkyLadder,
        Tactics,
        JadeRob
    };

    public int _level;      //VIP等级
    public int _needMoney;  //充值所需赤铜币
    public int _daliyMissionDropId; //每日奖励（VIP专属）
    public int _buyStrengthCount;   //购买精力最多的次数
    public int _buyCoinCount;   //购买铜币的最多次数
    public int _buyEliteCount;  //购买精英的最多次数
    public int _buyHeroCount;   //购买武将的最多次数
    public int _buyProvingCount;    //购买试炼的最多次数
    public int _buyExpeditionCount; //购买远征的最多次数
    public int _buyArenaCount;      //购买竞技场的最多次数
    public int _refreshStoreCount;  //购买刷新商店的最多次数
    public int _buySkyladderMatchCount; //购买天梯赛挑战的最多次数
    public int _buyTacticsCount;    //购买战法挑战的最多次数
    public int _buyJadeRobCount;    //购买抢夺玉玺的最多次数
    public int _getRedPacketCount;  //抢到红包最高限制
    public bool _isSecretCornerOpen;    //小黑屋是否开启
    public bool _isDiamondRaidsOpen;    //裂缝扫荡是否开启
    public bool _isContinousRaidsOpen;  //连续扫荡是否开启
    /// <summary>
    /// Filled by LoadFinished, not by LoadData; it is null when no gift row has this level.
    /// </summary>
    public WSVIPGiftInfo _giftInfo;     //VIP礼包
    public int _societyMineOccupyCount; //社团矿点占领最大数
}


public class WSVIPInfoContainer
{
    /// <summary>
    /// Starts at 0 and only grows, so a table whose levels are all negative leaves it at 0.
    /// </summary>
    public int _vipLevelMax; //VIP最高等级
    public List<WSVIPInfo> _prototypeList = new List<WSVIPInfo>();

    //VIP可购买次数--消耗所需的次数--消耗赤铜币数
    public Dictionary<int, int> _strengthCostDict = new Dictionary<int, int>();
    /// <summary>
    /// Like the strength dictionary above, each of these maps a purchase-count threshold (index 0
    /// of a row's count array) to the price charged from that threshold on. LoadData keeps only the
    /// first row for each threshold, and only rows with a positive price.
    /// </summary>
    public Dictionary<int, int> _coinCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _eliteCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _heroCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _expeditionCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _arenaCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _provingCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _storeCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _skyLadderCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _tacticsCostDict = new Dictionary<int, int>();
    public Dictionary<int, int> _jadeRobCostDict = new Dictionary<int, int>();

    public WSVIPInfoContainer()
    {

    }

    public WSVIPInfo GetPrototype(int level)
    {
        foreach (WSVIPInfo info in _prototypeList)
        {
            if (info._level == level)
            {
                return info;
            }
        }
        // An unknown level falls back to the last row in table order instead of null, so a
        // non-empty table always yields a row.
        return _prototypeList[_prototypeList.Count - 1];
    }

    //取得社团矿点占领数大于curCount的最低VIP的VIPInfo
    public WSVIPInfo GetInfoByMoreSocietyMineOccupy(int curCount)
    {
        // Scans in table order and returns the first row that allows more than curCount occupied
        // mines; this is the lowest such level only if rows are sorted by level. Null means no row
        // allows more.
        foreach (WSVIPInfo info in _prototypeList)
        {
            if (info._societyMineOccupyCount > curCount)
            {
                return info;
            }
        }

        return null;
    }

    //取得在次数界限dict中的消耗
    public int GetCostByCountWithFunc(int n, WSVIPInfo.Func func)
    {
        Dictionary<int, int> dict = null;
        // The switch picks the dictionary for func, one case per Func member.
        switch (func)
        {
            case WSVIPInfo.Func.Strength:
                dict = this._strengthCostDict;
                break;
            case WSVIPInfo.Func.Coin:
                dict = this._coinCostDict;
                break;
            case WSVIPInfo.Func.Elite:
                dict = this._eliteCostDict;
                break;
            case WSVIPInfo.Func.Hero:
                dict = this._heroCostDict;
                break;
            case WSVIPInfo.Func.Proving:
                dict = this._provingCostDict;
                break;
            case WSVIPInfo.Func.Expedition:
                dict = this._expeditionCostDict;
                break;
            case WSVIPInfo.Func.Arena:
                dict = this._arenaCostDict;
                break;
            case WSVIPInfo.Func.Store:
                dict = this._storeCostDict;
                break;
            case WSVIPInfo.Func.SkyLadder:
                dict = this._skyLadderCostDict;
                break;
            case WSVIPInfo.Func.Tactics:
                dict = this._tacticsCostDict;
                break;
            case WSVIPInfo.Func.JadeRob:
                dict = this._jadeRobCostDict;
                break;
            default:
                Debuger.Log("The Function no know!");
                break;
        }
        // Walks the thresholds in the dictionary's enumeration order, remembering each one seen.
        // At the first threshold above n it returns the price of the previous threshold, or of
        // that first threshold when none came before. With keys 0→10, 5→20, 10→50: n = 7 stops at
        // 10 and returns 20, n = 5 also returns 20, and n = -1 stops at 0 and returns 10.
        List<int> costCountList = new List<int>();
        foreach (int countKey in dict.Keys)
        {
            costCountList.Add(countKey);
            if (countKey > n)
            {
                if (costCountList.Count > 1)
                    return dict[costCountList[costCountList.Count - 2]];
                else return dict[costCountList[costCountList.Count - 1]];
            }
        }
        // An n at or above every threshold takes the price of the last one, so n = 12 in the
        // example gives 50.
        return dict[costCountList[costCountList.Count - 1]];
    }

    //取得开放小黑屋的VIP等级
    public int GetLevelForSecretOpen()
    {
        // Returns the level of the first row in table order with _isSecretCornerOpen set, or 0
        // when no row has it.
        for (int i = 0; i < _prototypeList.Count; ++i)
        {
            WSVIPInfo info = _prototypeList[i];
            if (info._isSecretCornerOpen)
            {
                return info._level;
            }
        }
        return 0;
    }

    //取得在curLevel之后、远征次数比curLevel多的第一个VIP等级
    public int GetAnotherChanceLevelForExplore(int curLevel)
    {
        // int.MaxValue keeps every row before curLevel from matching, since no count can exceed
        // it. Once the curLevel row sets the real count, the next row with a strictly larger
        // _buyExpeditionCount is returned. With levels 0 to 3 having counts 1, 1, 2, 3 and
        // curLevel 1, level 2 is returned; 0 comes back when curLevel is absent or no later row
        // has more.
        int curLevelChance = int.MaxValue;
        for (int i = 0; i < _prototypeList.Count; ++i)
        {
            WSVIPInfo info = _prototypeList[i];
            if (info._level == curLevel)
            {
                curLevelChance = info._buyExpeditionCount;
            }
            else if (info._buyExpeditionCount > curLevelChance)
            {
                return info._level;
            }
        }
        return 0;
    }

    // 静态成员 外部通过这个静态函数进行加载
    static public WSVIPInfoContainer LoadData(TextAsset textAsset)
    {

        XmlDocument xmlDoc = new XmlDocument();

        try
        {
            if (null != textAsset)
            {
                xmlDoc.LoadXml(textAsset.text);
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

        WSVIPInfoContainer container = new WSVIPInfoContainer();

        XmlElement element = xmlDoc["list"];
        foreach (XmlElement ele in element)
        {
            WSVIPInfo info = new WSVIPInfo();

            info._level = WSXmlTools.XmlGetInt(ele, "level");
            info._needMoney = WSXmlTools.XmlGetInt(ele, "money");
            info._daliyMissionDropId = WSXmlTools.XmlGetInt(ele, "dailyGift");

            if (info._level > container._vipLevelMax)
            {
                container._vipLevelMax = info._level;
            }

            // Each count attribute must hold at least two integers. Index 0 is the purchase-count
            // threshold used as the dictionary key, and index 1 is the purchase limit stored on
            // this level.
            int[] countArr = null;
            int costCount = 0;
            int count = 0;
            countArr = WSXmlTools.XmlGetIntArray(ele, "strengthCount");
            info._buyStrengthCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "strengthCountCoin");
            // Rows with a price of 0 or less add no threshold. When several rows share a
            // threshold, ContainsKey keeps the first row's price, so Add never meets a duplicate
            // key. The same pattern repeats for each function below.
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._strengthCostDict.ContainsKey(count))
                {
                    container._strengthCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "moneyCount");
            info._buyCoinCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "moneyCountCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._coinCostDict.ContainsKey(count))
                {
                    container._coinCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "eliteCount");
            info._buyEliteCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "eliteCountCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._eliteCostDict.ContainsKey(count))
                {
                    container._eliteCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "heroCount");
            info._buyHeroCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "heroCountCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._heroCostDict.ContainsKey(count))
                {
                    container._heroCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "provingCount");
            info._buyProvingCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "provingCountCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._provingCostDict.ContainsKey(count))
                {
                    container._provingCostDict.Add(count, costCount);
                }
            }

            // The expedition values come from the guanCount and guanCountCoin attributes.
            countArr = WSXmlTools.XmlGetIntArray(ele, "guanCount");
            info._buyExpeditionCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "guanCountCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._expeditionCostDict.ContainsKey(count))
                {
                    container._expeditionCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "arenaCount");
            info._buyArenaCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "arenaCountCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._arenaCostDict.ContainsKey(count))
                {
                    container._arenaCostDict.Add(count, costCount);
                }
            }

            // Store refresh reads StoreRefreshCount and StoreRefreshSpend; tactics and jade rob
            // below read the buyDestroy and buyRobJade attribute pairs.
            countArr = WSXmlTools.XmlGetIntArray(ele, "StoreRefreshCount");
            info._refreshStoreCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "StoreRefreshSpend");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._storeCostDict.ContainsKey(count))
                {
                    container._storeCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "buyMatchingCount");
            info._buySkyladderMatchCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "buyMatchingCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._skyLadderCostDict.ContainsKey(count))
                {
                    container._skyLadderCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "buyDestroyCount");
            info._buyTacticsCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "buyDestroyCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._tacticsCostDict.ContainsKey(count))
                {
                    container._tacticsCostDict.Add(count, costCount);
                }
            }

            countArr = WSXmlTools.XmlGetIntArray(ele, "buyRobJadeCount");
            info._buyJadeRobCount = countArr[1];
            costCount = WSXmlTools.XmlGetInt(ele, "buyRobJadeCoin");
            if (costCount > 0)
            {
                count = countArr[0];
                if (!container._jadeRobCostDict.ContainsKey(count))
                {
                    container._jadeRobCostDict.Add(count, costCount);
                }
            }

            // The mine occupation limit is read from the JuntuanCount attribute, and the secret
            // corner flag from sticalCant.
            info._societyMineOccupyCount = WSXmlTools.XmlGetInt(ele, "JuntuanCount");
            info._getRedPacketCount = WSXmlTools.XmlGetInt(ele, "grabRedCount");
            info._isSecretCornerOpen = WSXmlTools.XmlGetBool(ele, "sticalCant");
            info._isDiamondRaidsOpen = WSXmlTools.XmlGetBool(ele, "diamondMop");
            info._isContinousRaidsOpen = WSXmlTools.XmlGetBool(ele, "continueMop");

            // Rows are appended in file order, which is the order every scan above relies on.
            container._prototypeList.Add(info);
        }

        return container;
    }

    /// <summary>
    /// 度各个表进行整理
    /// </summary>
    public void LoadFinished()
    {
        // Requires the VIP gift container to be loaded already. Each level's gift is the first
        // gift row with the same VIP level, or null.
        WSVIPGiftInfoContainer giftContainer =
            Game.getGame()._wsVipGiftInfoContainer;

        foreach (WSVIPInfo info in _prototypeList)
        {
            WSVIPGiftInfo giftInfo =
                giftContainer.GetPrototypeByVipLevel(info._level);

            info._giftInfo = giftInfo;
        }
    }
}
