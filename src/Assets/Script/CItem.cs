using System;
using System.Collections.Generic;
#if !SERVER_DRIVE
using UnityEngine;
#endif
using ixteTro;

//# 玩家身上道具信息
public class CItem {
    public int _itemId;//道具ID
    public ItemType _itemType;//道具类型
    public int _count;//道具数量
    public WSItemShared _baseItemInfo;

    public CItem GetPairObject() {
        if (_itemType == ItemType.commonBox) {
            WSCommonBoxInfo o = (WSCommonBoxInfo)_baseItemInfo;
            PlayerInfo p = Game.getGame()._playerInfo;
            return p.GetCItemInfoByItemId(o._relevanceId);
        }
        return null;
    }

    public bool IsChipEnough() {
        if (_itemType != ItemType.generalChip) {
            return false;
        }
        WSGeneralChipInfo info = (WSGeneralChipInfo)_baseItemInfo;
        if (_baseItemInfo == null) {
#if !SERVER_DRIVE
            Debug.LogError("旧号新区 玩家身上存在不是此版本的道具 " + _itemId);
#endif
            return false;
        }
        if (_count >= info._value) {
            return true;
        }
        return false;
    }
}

//# 玩家身上装备信息
public class CEquipInfo : CItem {
    public long _id;//ID【没有用到】
    public int _level;//等级
    private int _refineLevel;//精炼
    public float _force;//武力
    public float _intelligence;//智力
    public float _troops;//兵力
    public int _equipPosition;//佩戴武将位置
    public int _curExp;//经验
    public List<CTalentInfo> _talentList = new List<CTalentInfo>();

    public WSEquipInfo _baseEquipInfo {
        get {
            return (WSEquipInfo)_baseItemInfo;
        }
    }

    public int GetUpgradeNeed(int add) {
        WSEquipUpgradeInfoContainer container = Game.getGame()._wsEquipUpgradeInfoContainer;
        int exp = 0;
        QualityType equipType = _baseEquipInfo._equipQuality;
        for (int i = 1; i <= add; i++) {
            WSEquipUpgradeInfo info = container.GetPrototype(_level + i);
            if (info == null) {
                break;
            }
            switch (equipType) {
                case QualityType.QUALITY_TYPE_GREEN:
                    exp += info._greenValue;
                    break;
                case QualityType.QUALITY_TYPE_BLUE:
                    exp += info._blueValue;
                    break;
                case QualityType.QUALITY_TYPE_PURPLE:
                    exp += info._purpleValue;
                    break;
                case QualityType.QUALITY_TYPE_ORANGE:
                    exp += info._orangeValue;
                    break;
            }
        }
        return exp;
    }

    public GeneralValueFloat GetUpgradeValue(int add) {
        return new GeneralValueFloat() {
            _force = _baseEquipInfo._force + (_level + add - 1) * _baseEquipInfo._forceRevise,
            _intellect = _baseEquipInfo._intellect + (_level + add - 1) * _baseEquipInfo._intellectRevise,
            _troops = _baseEquipInfo._troops + (_level + add - 1) * _baseEquipInfo._troopsRevise
        };
    }

    public class Stuff {
        public int _soul = 0;
        public int _exp = 0;
        public int _refineStone = 0;
    }

    /// <summary>
    /// 返还装备升级经验
    /// </summary>
    /// <returns></returns>
    public Stuff ReconverStuff() {
        Stuff ret = new Stuff();

        WSEquipInfo equipInfo = (WSEquipInfo)_baseItemInfo;

        QualityType equipType = _baseEquipInfo._equipQuality;
        WSEquipUpgradeInfoContainer equipUpgradeContainer = Game.getGame()._wsEquipUpgradeInfoContainer;
        for (int i = 1; i <= _level; i++) {
            WSEquipUpgradeInfo info = equipUpgradeContainer.GetPrototype(i);
            switch (equipType) {
                case QualityType.QUALITY_TYPE_GREEN:
                    ret._exp += info._greenValue;
                    break;
                case QualityType.QUALITY_TYPE_BLUE:
                    ret._exp += info._blueValue;
                    break;
                case QualityType.QUALITY_TYPE_PURPLE:
                    ret._exp += info._purpleValue;
                    break;
                case QualityType.QUALITY_TYPE_ORANGE:
                    ret._exp += info._orangeValue;
                    break;
            }
        }

        ret._exp += _curExp;

        WSEquipRefineInfoContainer c = Game.getGame()._wsEquipRefineInfoContainer;
        WSEquipRefineInfo refineInfo;
        int refineMoney = 0;
        for (int i = 1; i <= _refineLevel; i++) {
            refineInfo = c.GetPrototype(i);

            switch (equipType) {
                case QualityType.QUALITY_TYPE_BLUE:
                    ret._refineStone += refineInfo._blueItemCost;
                    refineMoney += refineInfo._blueMoneyCost;
                    break;
                case QualityType.QUALITY_TYPE_PURPLE:
                    ret._refineStone += refineInfo._purpleItemCost;
                    refineMoney += refineInfo._purpleMoneyCost;
                    break;
                case QualityType.QUALITY_TYPE_ORANGE:
                    ret._refineStone += refineInfo._orangeItemCost;
                    refineMoney += refineInfo._orangeMoneyCost;
                    break;
            }
        }

        ret._soul += equipInfo._baseValue;
        ret._soul += (int)(refineMoney * 0.8f);

        return ret;
    }

    /// <summary>
    /// 精炼等级
    /// </summary>
    public int RefineLevel {
        get {
            return _refineLevel;
        }
        set {
            _refineLevel = value;
            if (_refineLevel > 0 && _talentList.Count == 0) {
                InitTalents();
            }
            foreach (CTalentInfo tinfo in _talentList) {
                tinfo._level = value;
            }
        }
    }

    public GeneralValueFloat GetValue() {
        GeneralValueFloat ret = GetValueByStrengthen();
        GeneralValueFloat refine = GetValueByRefine();
        ret._force += refine._force;
        ret._intellect += refine._intellect;
        ret._troops += refine._troops;
        return ret;
    }

    GeneralValueFloat GetValueByStrengthen() {
        return new GeneralValueFloat() {
            _force = _baseEquipInfo._force + (_level - 1) * _baseEquipInfo._forceRevise,
            _intellect = _baseEquipInfo._intellect + (_level - 1) * _baseEquipInfo._intellectRevise,
            _troops = _baseEquipInfo._troops + (_level - 1) * _baseEquipInfo._troopsRevise
        };
    }

    GeneralValueFloat GetValueByRefine() {
        GeneralValueFloat ret = new GeneralValueFloat();
        float per = GetPerValueByRefine();
        if (_baseEquipInfo._force > 0) {
            ret._force = _refineLevel * per;
        }
        if (_baseEquipInfo._intellect > 0) {
            ret._intellect = _refineLevel * per;
        }
        if (_baseEquipInfo._troops > 0) {
            ret._troops = _refineLevel * per;
        }
        return ret;
    }

    public float GetPerValueByRefine() {
        float per = 0;
        if (_baseEquipInfo._equipQuality == QualityType.QUALITY_TYPE_BLUE) {
            per = 2f;
        } else if (_baseEquipInfo._equipQuality == QualityType.QUALITY_TYPE_PURPLE) {
            per = 3f;
        } else if (_baseEquipInfo._equipQuality == QualityType.QUALITY_TYPE_ORANGE) {
            per = 4f;
        }

        return per;
    }

    public string GetStrengthDataDescription() {
        string ret = string.Empty;
        WSEquipInfo info = (WSEquipInfo)_baseItemInfo;
        float value = 0;
        value = (_level - 1) * info._forceRevise;
        if (value > 0) {
            ret += Language.Get("武力") + "+" + (int)value + System.Environment.NewLine;
        }
        value = (_level - 1) * info._intellectRevise;
        if (value > 0) {
            ret += Language.Get("智力") + "+" + (int)value + System.Environment.NewLine;
        }
        value = (_level - 1) * info._troopsRevise;
        if (value > 0) {
            ret += Language.Get("兵力") + "+" + (int)value + System.Environment.NewLine;
        }
        return ret.Trim();
    }

    public int GetEatExp() {
        WSEquipUpgradeInfoContainer container = Game.getGame()._wsEquipUpgradeInfoContainer;
        WSEquipUpgradeInfo upgradeInfo;
        WSEquipInfo equipInfo = (WSEquipInfo)_baseItemInfo;

        int retExp = equipInfo._baseExp;

        int upgradeExp = 0;
        for (int i = 1; i <= _level; i++) {
            upgradeInfo = container.GetPrototype(i);
            switch (_baseEquipInfo._equipQuality) {
                case QualityType.QUALITY_TYPE_GREEN:
                    upgradeExp += upgradeInfo._greenValue;
                    break;
                case QualityType.QUALITY_TYPE_BLUE:
                    upgradeExp += upgradeInfo._blueValue;
                    break;
                case QualityType.QUALITY_TYPE_PURPLE:
                    upgradeExp += upgradeInfo._purpleValue;
                    break;
                case QualityType.QUALITY_TYPE_ORANGE:
                    upgradeExp += upgradeInfo._orangeValue;
                    break;
            }
        }
        upgradeExp += _curExp;
        retExp += (int)(upgradeExp * 0.75f);
        return retExp;
    }

    public int GetTotalExp(int level) {
        int exp = 0;
        WSEquipUpgradeInfo info = Game.getGame()._wsEquipUpgradeInfoContainer.GetPrototype(level + 1);
        if (info != null) {
            switch (_baseEquipInfo._equipQuality) {
                case QualityType.QUALITY_TYPE_GREEN:
                    exp = info._greenValue;
                    break;
                case QualityType.QUALITY_TYPE_BLUE:
                    exp = info._blueValue;
                    break;
                case QualityType.QUALITY_TYPE_PURPLE:
                    exp = info._purpleValue;
                    break;
                case QualityType.QUALITY_TYPE_ORANGE:
                    exp = info._orangeValue;
                    break;
            }
        }
        return exp;
    }

    public int GetNeedExpNextLevel() {
        return GetTotalExp(_level) - _curExp;
    }

    public int GetNeedExpToLevel(int targetLevel) {
        int exp = 0;
        List<WSEquipUpgradeInfo> list = Game.getGame()._wsEquipUpgradeInfoContainer._prototypeList;
        foreach (WSEquipUpgradeInfo info in list) {
            if (info._level > _level && info._level <= targetLevel) {
                switch (_baseEquipInfo._equipQuality) {
                    case QualityType.QUALITY_TYPE_GREEN:
                        exp += info._greenValue;
                        break;
                    case QualityType.QUALITY_TYPE_BLUE:
                        exp += info._blueValue;
                        break;
                    case QualityType.QUALITY_TYPE_PURPLE:
                        exp += info._purpleValue;
                        break;
                    case QualityType.QUALITY_TYPE_ORANGE:
                        exp += info._orangeValue;
                        break;
                }
            }
        }
        exp -= _curExp;

        return exp;
    }

    public bool CheckEquipUpgrade() {
        WSRoleUpgradeInfo info = Game.getGame()._playerInfo._curLevelInfo;
        if (_level >= info._equipLevelMax) {
            return false;
        }
        if (Game.getGame()._playerInfo.GetExpBookList().Count <= 0) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 装备升级时 初始天赋 
    /// </summary>
    public void InitTalents() {
        _talentList.Clear();
        foreach (int talentId in _baseEquipInfo._talentSkills) {
            CTalentInfo tinfo = new CTalentInfo();
            tinfo._level = _refineLevel;
            tinfo._baseInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId );
            if (tinfo._baseInfo == null) {
                continue;
            }
            _talentList.Add(tinfo);
        }
    }

    public List<string> GetCurTalentsIntro(bool containName) {
        List<string> ret = new List<string>();
        foreach (CTalentInfo info in _talentList) {
            ret.Add(info.GetCurIntro(containName));
        }
        return ret;
    }

    public List<string> GetNextTalentsIntro(bool containName) {
        List<string> ret = new List<string>();
        if (IsRefineFinish()) {
            return ret;
        }
        if (_refineLevel < 1) {
            foreach (int talentId in _baseEquipInfo._talentSkills) {
                ret.Add(PGTalentInfo.GetTalentIntro(talentId, 1));
            }
        } else {
            foreach (CTalentInfo info in _talentList) {
                ret.Add(info.GetNextIntro(containName));
            }
        }
        return ret;
    }

    public bool IsRefineFinish() {
        if (_refineLevel >= Game.getGame()._wsEquipRefineInfoContainer._maxLevel) {
            return true;
        }
        return false;
    }

    public int GetRefineLeft() {
        int ret = Game.getGame()._wsEquipRefineInfoContainer._maxLevel - _refineLevel;
        if (ret < 0) {
            ret = 0;
        }
        return ret;
    }

    public int GetRefineStoneCount(int level) {
        int itemCost = 0;
        if (level <= 0 || GetRefineLeft() < level) {
            return itemCost;
        }
        WSEquipRefineInfo info;
        for (int i = 1; i <= level; i++) {
            info = Game.getGame()._wsEquipRefineInfoContainer.GetPrototype(_refineLevel + i);
            if (info != null) {
                itemCost += info.GetItemCost(_baseEquipInfo._equipQuality);
            }
        }
        return itemCost;
    }

    public int GetRefineMoney(int level) {
        int moneyCost = 0;
        if (level <= 0 || GetRefineLeft() < level) {
            return moneyCost;
        }
        WSEquipRefineInfo info;
        for (int i = 1; i <= level; i++) {
            info = Game.getGame()._wsEquipRefineInfoContainer.GetPrototype(_refineLevel + i);
            if (info != null) {
                moneyCost += info.GetMoneyCost(_baseEquipInfo._equipQuality);
            }
        }
        return moneyCost;
    }

    public string GetDataDescription() {
        string ret = string.Empty;
        WSEquipInfo info = _baseEquipInfo;
        GeneralValueFloat gValue = GetValue();
        ret += "[00FF00]";
        if (info._force > 0) {
            ret += Language.Get("武力") + " ＋" + string.Format("{0:F1}", gValue._force) + System.Environment.NewLine;
        }
        if (info._intellect > 0) {
            ret += Language.Get("智力") + " ＋" + string.Format("{0:F1}", gValue._intellect) + System.Environment.NewLine;
        }
        if (info._troops > 0) {
            ret += Language.Get("兵力") + " ＋" + string.Format("{0:F1}", gValue._troops) + System.Environment.NewLine;
        }
        ret += "[-]";
        if (_refineLevel < 1) {
            foreach (int talentId in _baseEquipInfo._talentSkills) {
                WSTalentInfo tinfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId );
                if (tinfo != null) {
                    ret += tinfo._name + Language.Get("（精炼到1级后开启）") + System.Environment.NewLine;
                }
            }
        } else {
            ret += "[00FF00]";
            foreach (CTalentInfo tinfo in _talentList) {
                ret += tinfo.GetCurIntro(true) + System.Environment.NewLine;
            }
            ret += "[-]";
        }
        return ret.Trim();
    }
}
