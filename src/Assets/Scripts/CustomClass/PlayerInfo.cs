/*
 * Holds the in-memory state of one player: currencies, counters, generals, bag items, equipment,
 * stage progress, missions, contacts and feature sub-objects. It also answers the queries that the
 * UI, guide and red-dot checks make over that state. Incoming records such as BagItemsResponse,
 * OfficerInfo, EquipInfo and DropResult arrive through UpdatePlayerPackage, AddPlayerOfficer, the
 * item and equipment methods, UpdateItemsByDropresult and UpdateStage, which rebuild or patch the
 * private bag and equipment lists and the public general list. _curBattleGeneralList is a
 * position-sorted cache of BATTLE-state generals that only UpdateBattleGeneralList (also run by
 * InitData) rebuilds, and the slot, combo, power and guide checks read only that cache, so refresh
 * it whenever general states change. Prototype tables and config come from Game.getGame(), and
 * three private backup floats are shared by three snapshot-and-difference method pairs.
 */
using ixteTro;
using System.Collections.Generic;

public class PlayerInfo
{
    /// <summary>
    /// 昵称
    /// </summary>
    public string _nickName;
    /// <summary>
    /// 昵称剩余改名次数
    /// </summary>
    public int _modifyNickCount;
    /// <summary>
    /// 头像ID
    /// </summary>
    private int _iconId;
    /// <summary>
    /// 头像
    /// </summary>
    public string _icon;
    /// <summary>
    /// Prefab path of the avatar model, written together with _icon by SetPlayerIcon.
    /// </summary>
    public string _modelPath;
    /// <summary>
    /// VIP等级
    /// </summary>
    public int _VIP;
    public int _buyDiamondAmount;
    /// <summary>
    /// 等级
    /// </summary>
    public int _level;
    /// <summary>
    /// 玩家ROLE_ID
    /// </summary>
    public long _roleId;
    /// <summary>
    /// 今日购买体力次数
    /// </summary>
    public int _buyStrengthCount;
    /// <summary>
    /// 购买金币次数
    /// </summary>
    public int _buyCoinCount;
    /// <summary>
    /// 今日发言次数
    /// </summary>
    public int _publicChatCount;

    #region 货币字段
    /// <summary>
    /// Treated as the gold currency: GetItemCount, HasEnoughItem and RemovePlayerItem map
    /// config.goldItemId onto this counter rather than onto a bag entry.
    /// </summary>
    public int _cardSoul;
    public int _diamond;
    public int _dailyStrength;
    public int _hammer;
    public int _honor;
    public int _prestige;
    public int _wraithStone;
    /// <summary>
    /// Only raised by UpdateItemsByDropresult; GetItemCount and RemovePlayerItem have no branch for
    /// this, _jadePoint or _pyramidPoint, so lookups by those item ids fall through to the bag.
    /// </summary>
    public int _ladderStone;
    public int _jadePoint;
    public int _pyramidPoint;
    #endregion

    public long _strengthCdTimeLeft;

    public long _lastSyncTime;
    /// <summary>
    /// 军令数量
    /// </summary>
    public int _armyProvisions;
    /// <summary>
    /// 天梯经验（每过期一次会刷新一次）
    /// </summary>
    public int _skyladderExperience;
    /// <summary>
    /// 是否购买月卡
    /// </summary>
    public bool _monthCardState = false;
    /// <summary>
    /// 月卡到期时间(秒数)
    /// </summary>
    public long _monthCardExpireTime;
    /// <summary>
    /// 演武台排名
    /// </summary>
    public int _arenaRank;
    /// <summary>
    /// 天梯积分
    /// </summary>
    public int _skyladderScore;
    /// <summary>
    /// 当前经验值
    /// </summary>
    public int _curExp;

    #region 名声信息
    /// <summary>
    /// Flat bonuses that GetValueAddByFamous returns once the FAMOUS feature is open; the three are
    /// also summed into the BackupAdditionData snapshot.
    /// </summary>
    public float _famousForce;
    public float _famousIntellect;
    public float _famousTroops;
    //备份数据
    private float _backupforce;
    /// <summary>
    /// Together with _backupforce and _backupTroops, a snapshot written by BackupAdditionData,
    /// BackupOneGeneralAddition or BackupCurBattleAddition and subtracted by the matching
    /// Get...Change method; all three pairs share these fields, so each Backup call overwrites what
    /// the previous one stored.
    /// </summary>
    private float _backupIntellect;
    private float _backupTroops;
    public PlayerGlobalSetting _globalSetting;
    #endregion

    #region 紧急备用列表
    public bool _requestMailListFinished;
    #endregion

    #region 签到信息
    public int _signCount;
    public SignDataType _signType;
    public List<SignDataInfo> _signList = new List<SignDataInfo>();
    public int _signMonth;
    public bool _requestVIPGiftListFinished;
    #endregion

    public bool _blackBusinessman = true; //默认为神秘商人还未出现
    public bool _blackBusinessmanJustAppear;
    public PGGuideManage _guideManage = new PGGuideManage ();

    #region 探索
    public PGExploreInfo _exploreInfo = new PGExploreInfo();
    #endregion

    #region 称号
    public CPlayerTitleMG _playerTitleMG = new CPlayerTitleMG();
    #endregion

    #region 排行榜
    public RankingManager _playerRanking = new RankingManager();
    #endregion
    #region 好友
    /// <summary>
    /// 好友列表
    /// </summary>
    public List<FriendCardInfo> _contactsList = new List<FriendCardInfo>();
    /// <summary>
    /// 赠送列表
    /// </summary>
    public List<FriendCardInfo> _contactsWishList = new List<FriendCardInfo> ();
    /// <summary>
    /// 请求列表
    /// </summary>
    public List<FriendCardInfo> _contactsReqeustList = new List<FriendCardInfo>();
    /// <summary>
    /// 今日可请求好友的数量
    /// </summary>
    public int _getStrengthCount;
    /// <summary>
    /// 是否请求联系人列表
    /// </summary>
    public bool _requestContactsListFinished;
    public bool _requestContactsWishListFinished;
    public bool _requestContactsRequestListFinished;

    public int _contactsMax;
    #endregion

    #region 武将同盟信息
    public PGSocietyInfo _societyInfo = new PGSocietyInfo();

    #endregion
    #region 活动信息
    public PGActivityManage _activityInfo = new PGActivityManage();
    public PGSkyLadderInfo _skyLadderInfo = new PGSkyLadderInfo();
    public PGJadeInfo _jadeInfo = new PGJadeInfo();
    public PGPyramid _pyramid = new PGPyramid();
    #endregion
    #region 第一演武台
    public RoleCardInfo _arenaFirstPlayerInfo;
    public PGWorldMine _worldMine = new PGWorldMine ();
    #endregion
    
    #region 分享
    /// <summary>今日是否已分享fb</summary>
    public bool _isShareFbToday = false;
    public bool _isShareFbAward = false;
    public int _shareFbDropId = -1;
    #endregion

    #region 全局事件   
    /// <summary>
    /// Merged by UpdateGolbalEvent, keyed on the pair of type and param.
    /// </summary>
    public List<RoleAccumulateInfo> _globalEventList = new List<RoleAccumulateInfo> ();
    #endregion

    /// <summary>
    /// rpg城市Id， 1~3
    /// </summary>
    public int _rpgCity = 1;

    /// <summary>
    /// 头像ID
    /// </summary>
    public int IconId
    {
        get
        {
            return _iconId;
        }
        set
        {
            _iconId = value;
            // Runs after the assignment because SetPlayerIcon reads _iconId; writing the field
            // directly would leave _icon, _modelPath and _modelQualityLevel stale.
            SetPlayerIcon();
        }
    }

    /// <summary>
    /// Rank level of the general chosen as avatar by SetPlayerIcon, NORMAL when no general matches.
    /// </summary>
    public OfficerQualityLevel _modelQualityLevel = OfficerQualityLevel.NORMAL;

    /// <summary>
    /// Looks up the role-upgrade prototype for _level on every read, with no caching, so it follows
    /// level changes at once; CheckGeneralUpgrade and CheckEquipUpgrade read its caps.
    /// </summary>
    public WSRoleUpgradeInfo _curLevelInfo
    {
        get
        {
            return Game.getGame()._wsRoleUpgradeContainer.GetPrototype(_level);
        }
    }

    public long _strengthCdTime = 360000; //6 * 60 * 1000

    public int _maxBattleGeneralCount = 5;

    /// <summary>
    /// Builds a new list on each read holding the common instances whose isInstanceOpen() is true,
    /// in _commonInstanceList order; changing the returned list does not change the field.
    /// </summary>
    public List<PGInstanceInfo> OpenCommonInstanceList
    {
        get
        {
            List<PGInstanceInfo> list = new List<PGInstanceInfo>();
            foreach (PGInstanceInfo pg in _commonInstanceList)
            {
                if (pg.isInstanceOpen())
                {
                    list.Add(pg);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// Same filter over _eliteInstanceList, again as a fresh list.
    /// </summary>
    public List<PGInstanceInfo> OpenEliteInstanceList
    {
        get
        {
            List<PGInstanceInfo> list = new List<PGInstanceInfo>();
            foreach (PGInstanceInfo pg in _eliteInstanceList)
            {
                if (pg.isInstanceOpen())
                {
                    list.Add(pg);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// Every owned general in arrival order; State BATTLE, ACCOMPANY or IDLE decides which derived
    /// lists and checks a general appears in.
    /// </summary>
    public List<GeneralInfo> _generalList = new List<GeneralInfo>();
    public bool _isResetedGeneralsStepProgress = true;
    public List<GeneralInfo> _selecedGeneralList = new List<GeneralInfo>();
    /// <summary>
    /// Derived cache of BATTLE-state generals sorted by position, rebuilt only by
    /// UpdateBattleGeneralList; CurBattleGeneralList hands out this same list object.
    /// </summary>
    private List<GeneralInfo> _curBattleGeneralList = new List<GeneralInfo>();
    /// <summary>
    /// Bag contents, kept at one CItem per item id by the item methods below; GetPlayerItemList
    /// returns this list itself, so callers that change it change the bag.
    /// </summary>
    private List<CItem> _items = new List<CItem>();
    /// <summary>
    /// Owned equipment; an _equipPosition of 0 is treated throughout as not worn, any other value
    /// as the slot of the general wearing the piece.
    /// </summary>
    private List<CEquipInfo> _equipList = new List<CEquipInfo>();

    #region 公告信息列表
    public List<CBulletinInfo> _rollNoticeInfo = new List<CBulletinInfo>();
    #endregion

    #region 活动
    public PGTacticsInstance _tacticsInstance = new PGTacticsInstance();
    public PGHeroInstance _heroInstance = new PGHeroInstance();
    public PGProvingInstance _provingInstance = new PGProvingInstance();
    #endregion

    public List<PGInstanceInfo> _commonInstanceList = new List<PGInstanceInfo>();
    public List<PGInstanceInfo> _eliteInstanceList = new List<PGInstanceInfo>();
    public PGTech _tech = new PGTech();
    public PGFiefInfo _fiefInfo = new PGFiefInfo();
    public PGArenaInfo _arenaInfo = new PGArenaInfo();
    public PGFamousInfo _famousInfo = new PGFamousInfo();
    /// <summary>
    /// Advanced by CurMissionCompleted, which swaps its _baseData for the next prototype.
    /// </summary>
    public CMainMission _mainMissionInfo = new CMainMission();
    public List<COtherMission> _otherMissionList = new List<COtherMission>();
    public List<COtherMission> _dailyMissionList = new List<COtherMission>();
    public List<CMissionBase> _achievementMissionList = new List<CMissionBase>();
    public List<EmailInfo> _mailList = new List<EmailInfo>();
    public List<PubInfo> _pubInfoList = new List<PubInfo>();
    public List<int> _holyItemIdList = new List<int>();

    /// <summary>
    /// Returns the cached list itself, so it is only as current as the last UpdateBattleGeneralList
    /// call.
    /// </summary>
    public List<GeneralInfo> CurBattleGeneralList()
    {
        return _curBattleGeneralList;
    }

    public int CurBattlePower()
    {
        // Sums in float and truncates once at the end; powers 120.6 and 80.7 give 201.3 and return
        // 201, where truncating each first would give 200.
        float power = 0;
        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            PGValueInfo valInfo = gInfo.GetValue();
            power += valInfo._power;
        }
        return (int)power;
    }

    /// <summary>
    /// Rebuilds the battle cache from _generalList; call it after any general's State changes,
    /// because GetGeneralWithPos, GetAvaliblePos, CurBattlePower and the guide checks read only the
    /// cache.
    /// </summary>
    public void UpdateBattleGeneralList()
    {
        _curBattleGeneralList.Clear();
        foreach (GeneralInfo gInfo in _generalList)
        {
            if (gInfo.State == OfficerState.BATTLE)
            {
                _curBattleGeneralList.Add(gInfo);
            }
        }
        // Sorting by position puts POSITION_1 first, so the cache order follows the formation
        // slots whatever the order of _generalList.
        _curBattleGeneralList.Sort(SortBattleGeneral);
    }

    /// <summary>
    /// Ascending comparison of the _position enum values.
    /// </summary>
    int SortBattleGeneral(GeneralInfo a, GeneralInfo b)
    {
        return a._position.CompareTo(b._position);
    }

    /// <summary>
    /// 获取闲置武将列表
    /// </summary>
    /// <returns></returns>
    public List<GeneralInfo> GetIdleGeneralList()
    {
        // Collects the base ids of fielded generals first, then keeps idle generals whose base id
        // is not among them, so a duplicate copy of a card already on the field is left out; the
        // result is sorted by _powerNormal, highest first.
        List<GeneralInfo> list = new List<GeneralInfo>();

        //获取所有上阵武将
        List<int> battleList = new List<int>();
        foreach (GeneralInfo gInfo in _generalList)
        {
            if (gInfo.State == OfficerState.BATTLE)
            {
                battleList.Add(gInfo._baseGeneralID);
            }
        }

        foreach (GeneralInfo gInfo in _generalList)
        {
            if (gInfo.State == OfficerState.IDLE && !battleList.Contains(gInfo._baseGeneralID))
            {
                list.Add(gInfo);
            }
        }

        list.Sort(SortGeneralByCombatMax);
        return list;
    }

    /// <summary>
    /// Returns true at the first IDLE general; unlike GetIdleGeneralList and HasNewBattleGeneral it
    /// does not exclude copies of fielded cards, so it can be true while those are empty.
    /// </summary>
    public bool ContainsIdleGeneral()
    {
        foreach(GeneralInfo gInfo in _generalList)
        {
            if(gInfo.State == OfficerState.IDLE)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches idle generals on the exact rank level and on the integer value of the base quality;
    /// the list keeps _generalList order and is not sorted.
    /// </summary>
    public List<GeneralInfo> GetSwallowedGeneralList(OfficerQualityLevel r, int quality)
    {
        List<GeneralInfo> list = new List<GeneralInfo>();
        foreach (GeneralInfo gInfo in _generalList)
        {
            if (gInfo.State == OfficerState.IDLE && gInfo._rankLevel == r && (int)(gInfo._baseGeneralInfo._quality) == quality)
            {
                list.Add(gInfo);
            }
        }
        return list;
    }

    /// <summary>
    /// Idle generals filtered by army type and gender, where ARMY_TYPE_ALL and GeneralGender.ALL
    /// switch their filter off; fielded copies are not excluded here.
    /// </summary>
    public List<GeneralInfo> GetSortIdleGeneralList(ESortType st, ArmyType armyType = ArmyType.ARMY_TYPE_ALL, GeneralGender gender = GeneralGender.ALL)
    {
        List<GeneralInfo> list = new List<GeneralInfo>();
        foreach (GeneralInfo gInfo in _generalList)
        {
            if (gInfo.State == OfficerState.IDLE)
            {
                if (armyType != ArmyType.ARMY_TYPE_ALL && gInfo._baseGeneralInfo._armyType != armyType)
                {
                    continue;
                }
                if (gender != GeneralGender.ALL && gInfo._baseGeneralInfo._gender != gender)
                {
                    continue;
                }
                list.Add(gInfo);
            }
        }
        // A list of zero or one element needs no ordering; a sort type with no case below leaves
        // the list in _generalList order.
        if (list.Count > 1)
        {
            switch (st)
            {
                case ESortType.E_SORT_STRENGTH:
                    list.Sort(SortByForce);
                    break;
                case ESortType.E_SORT_INTELLIGENCE:
                    list.Sort(SortByIntelligence);
                    break;
                case ESortType.E_SORT_TROOPS:
                    list.Sort(SortByTroops);
                    break;
                case ESortType.CARD_QUALITY:
                    list.Sort(SortByQuality);
                    break;
                case ESortType.E_SORT_MORALE:
                    list.Sort(SortByMorale);
                    break;
                default:
                    break;
            }
        }
        return list;
    }

    /// <summary>
    /// 获取排序好的武将列表,主要是把上阵的放在最前面，然后是随从，然后是剩余
    /// </summary>
    /// <param name="at">军队类型</param>
    /// <param name="decompose">是否为分解武将的优先级，如果是，则不把上阵、随从拿出来</param>
    /// <param name="formation">是否为布阵的先后顺序，如果是，则不把随从拿出来</param>
    /// <returns></returns>
    public List<GeneralInfo> GetOrderlyGeneralsList(ArmyType at, bool decompose = false, bool formation = false)
    {
        // In decompose mode every IDLE general is returned, ordered by SortList in ascending mode
        // (lowest quality bucket first, weakest first inside it); the army-type argument is not
        // applied on this path.
        if (decompose)
        {
            List<GeneralInfo> idleList = new List<GeneralInfo>();
            foreach (GeneralInfo g in _generalList)
            {
                if (g.State == OfficerState.IDLE)
                {
                    idleList.Add(g);
                }
            }
            SortList(idleList, true);
            return idleList;
        }

        // blist, alist and ilist collect BATTLE, ACCOMPANY and IDLE generals of the requested army
        // type; with formation set, ACCOMPANY generals are left out of the result entirely rather
        // than moved.
        List<GeneralInfo> blist = new List<GeneralInfo>();
        List<GeneralInfo> alist = new List<GeneralInfo>();
        List<GeneralInfo> ilist = new List<GeneralInfo>();
        foreach (GeneralInfo g in _generalList)
        {
            if (at != ArmyType.ARMY_TYPE_ALL && g._baseGeneralInfo._armyType != at)
            {
                continue;
            }
            if (g.State == OfficerState.BATTLE)
            {
                blist.Add(g);
            }
            if (!formation && g.State == OfficerState.ACCOMPANY)
            {
                alist.Add(g);
            }
            if (g.State == OfficerState.IDLE)
            {
                ilist.Add(g);
            }
        }
        // Each group is ordered on its own, highest quality bucket first and strongest first
        // within it, before joining, so battle generals always come before retainers, which come
        // before idle ones.
        SortList(blist);
        SortList(alist);
        SortList(ilist);
        // GetRange(0, Count) copies the whole list shallowly, so AddRange appends the same
        // GeneralInfo objects; generals in other states never reach the result.
        blist.AddRange(alist.GetRange(0, alist.Count));
        blist.AddRange(ilist.GetRange(0, ilist.Count));
        return blist;
    }

    /// <summary>
    /// Reorders glist in place by splitting it into four buckets by base quality and sorting each
    /// by _powerNormal. Descending mode emits QUALITY_4 down to QUALITY_1, each strongest first;
    /// ascending mode emits QUALITY_1 up to QUALITY_4, each weakest first. A general whose quality
    /// is none of these four goes into no bucket and so is not in glist after the Clear.
    /// </summary>
    void SortList(List<GeneralInfo> glist, bool ascending = false)
    {
        List<GeneralInfo> list4 = new List<GeneralInfo>();
        List<GeneralInfo> list3 = new List<GeneralInfo>();
        List<GeneralInfo> list2 = new List<GeneralInfo>();
        List<GeneralInfo> list1 = new List<GeneralInfo>();
        if (ascending)
        {
            foreach (GeneralInfo g in glist)
            {
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_1)
                {
                    list4.Add(g);
                }
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_2)
                {
                    list3.Add(g);
                }
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_3)
                {
                    list2.Add(g);
                }
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_4)
                {
                    list1.Add(g);
                }
            }
            list4.Sort(SortGeneralByCombatMin);
            list3.Sort(SortGeneralByCombatMin);
            list2.Sort(SortGeneralByCombatMin);
            list1.Sort(SortGeneralByCombatMin);
        }
        else
        {
            foreach (GeneralInfo g in glist)
            {
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_4)
                {
                    list4.Add(g);
                }
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_3)
                {
                    list3.Add(g);
                }
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_2)
                {
                    list2.Add(g);
                }
                if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_1)
                {
                    list1.Add(g);
                }
            }
            list4.Sort(SortGeneralByCombatMax);
            list3.Sort(SortGeneralByCombatMax);
            list2.Sort(SortGeneralByCombatMax);
            list1.Sort(SortGeneralByCombatMax);
        }

        // Clearing and refilling keeps the caller's list object, so every reference to it sees the
        // new order.
        glist.Clear();
        glist.AddRange(list4.GetRange(0, list4.Count));
        glist.AddRange(list3.GetRange(0, list3.Count));
        glist.AddRange(list2.GetRange(0, list2.Count));
        glist.AddRange(list1.GetRange(0, list1.Count));
    }

    /// <summary>
    /// Orders by base quality, highest first, then by _normalValue._intellect, highest first, then
    /// by rank level, highest first. Two quality-3 generals with intellect 80 and 95 put the 95 one
    /// first; on equal intellect the higher _rankLevel comes first.
    /// </summary>
    private int SortByIntelligence(GeneralInfo a, GeneralInfo b)
    {
        WSGeneralInfo wa = a._baseGeneralInfo;
        WSGeneralInfo wb = b._baseGeneralInfo;
        float valuea = a._normalValue._intellect;
        float valueb = b._normalValue._intellect;
        if (wb._quality == wa._quality)
        {
            if (valuea == valueb)
            {
                return b._rankLevel.CompareTo(a._rankLevel);
            }
            else
            {
                return valueb.CompareTo(valuea);
            }
        }
        else
        {
            return wb._quality.CompareTo(wa._quality);
        }
    }

    /// <summary>
    /// Same three-key order as SortByIntelligence with _normalValue._force as the middle key.
    /// </summary>
    private int SortByForce(GeneralInfo a, GeneralInfo b)
    {
        WSGeneralInfo wa = a._baseGeneralInfo;
        WSGeneralInfo wb = b._baseGeneralInfo;
        float valuea = a._normalValue._force;
        float valueb = b._normalValue._force;
        if (wb._quality == wa._quality)
        {
            if (valuea == valueb)
            {
                return b._rankLevel.CompareTo(a._rankLevel);
            }
            else
            {
                return valueb.CompareTo(valuea);
            }
        }
        else
        {
            return wb._quality.CompareTo(wa._quality);
        }
    }

    /// <summary>
    /// Same three-key order with _normalValue._troops as the middle key.
    /// </summary>
    private int SortByTroops(GeneralInfo a, GeneralInfo b)
    {
        WSGeneralInfo wa = a._baseGeneralInfo;
        WSGeneralInfo wb = b._baseGeneralInfo;
        float valuea = a._normalValue._troops;
        float valueb = b._normalValue._troops;
        if (wb._quality == wa._quality)
        {
            if (valuea == valueb)
            {
                return b._rankLevel.CompareTo(a._rankLevel);
            }
            else
            {
                return valueb.CompareTo(valuea);
            }
        }
        else
        {
            return wb._quality.CompareTo(wa._quality);
        }
    }

    /// <summary>
    /// Quality, highest first, then _normalValue._power, highest first.
    /// </summary>
    private int SortByQuality(GeneralInfo a, GeneralInfo b)
    {
        if (b._baseGeneralInfo._quality == a._baseGeneralInfo._quality)
        {
            return b._normalValue._power.CompareTo(a._normalValue._power);
        }
        else
        {
            return b._baseGeneralInfo._quality.CompareTo(a._baseGeneralInfo._quality);
        }
    }

    /// <summary>
    /// Quality, highest first, then rank level, highest first; no stat is compared.
    /// </summary>
    private int SortByMorale(GeneralInfo a, GeneralInfo b)
    {
        if (a._baseGeneralInfo._quality == b._baseGeneralInfo._quality)
        {
            return b._rankLevel.CompareTo(a._rankLevel);
        }
        else
        {
            return b._baseGeneralInfo._quality.CompareTo(a._baseGeneralInfo._quality);
        }
    }

    /// <summary>
    /// Public static comparison, _powerNormal highest first, so it can be passed to List.Sort from
    /// outside this class as well.
    /// </summary>
    public static int SortGeneralByCombatMax(GeneralInfo a, GeneralInfo b)
    {
        return b._powerNormal.CompareTo(a._powerNormal);
    }

    /// <summary>
    /// Mirror of SortGeneralByCombatMax, _powerNormal lowest first; SortList uses it in ascending
    /// mode.
    /// </summary>
    public static int SortGeneralByCombatMin(GeneralInfo a, GeneralInfo b)
    {
        return a._powerNormal.CompareTo(b._powerNormal);
    }

    /// <summary>
    /// Linear search on the instance id _gID, not the base id; null when no general has it.
    /// </summary>
    public GeneralInfo GetGeneralWithGID(long g)
    {
        foreach (GeneralInfo info in _generalList)
        {
            if (info._gID == g)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Removes at most the first general with this _gID; an unknown id changes nothing.
    /// </summary>
    public void RemoveGeneral(long gID)
    {
        foreach (GeneralInfo gInfo in _generalList)
        {
            if (gInfo._gID == gID)
            {
                _generalList.Remove(gInfo);
                // Leaving the loop straight after Remove matters, since advancing a foreach over a
                // List after changing it throws InvalidOperationException. The battle cache is not
                // touched, so run UpdateBattleGeneralList if the removed general was fielded.
                break;
            }
        }
    }

    /// <summary>
    /// Sets _stepProgress to 0 on every owned general; _isResetedGeneralsStepProgress is not
    /// changed here.
    /// </summary>
    public void ResetGeneralsStepProgress()
    {
        for (int i = 0; i < _generalList.Count; ++i)
        {
            GeneralInfo gInfo = _generalList[i];
            gInfo._stepProgress = 0;
        }
    }

    #region 玩家仓库
    /// <summary>
    /// Returns the bag list itself, not a copy.
    /// </summary>
    public List<CItem> GetPlayerItemList()
    {
        return _items;
    }

    /// <summary>
    /// 装备信息列表
    /// </summary>
    /// <returns></returns>
    public List<CEquipInfo> GetPlayerEquipList()
    {
        // Returns _equipList itself; changes made through it alter the player's equipment
        // directly.
        return _equipList;
    }

    public void UpdatePlayerPackage(BagItemsResponse resp)
    {
        // Replaces the whole bag and equipment set: both lists are cleared before being refilled
        // from the response, so entries absent from it are dropped.
        _items.Clear();
        foreach (ItemInfo iInfo in resp.itemInfoList)
        {
            CItem item = Game.getGame().ConvertItemInfoToCItemInfo(iInfo);

            // Item records the converter returns as null are skipped.
            if (item == null)
                continue;

            _items.Add(item);
        }

        _equipList.Clear();
        foreach (EquipInfo eInfo in resp.equipList)
        {
            CEquipInfo equipInfo = Game.getGame().ConvertEquipInfoToCEquipInfo(eInfo);
            _equipList.Add(equipInfo);
        }
    }

    /// <summary>
    /// Builds a GeneralInfo from the officer record, resolving _baseGeneralInfo from the general
    /// prototype table by dataId, and appends it. The battle cache is not rebuilt, so an officer
    /// that arrives in BATTLE state shows in CurBattleGeneralList only after
    /// UpdateBattleGeneralList.
    /// </summary>
    public void AddPlayerOfficer(OfficerInfo oInfo)
    {
        GeneralInfo gInfo = new GeneralInfo();
        gInfo._gID = oInfo.officerId;
        gInfo._baseGeneralID = oInfo.dataId;
        gInfo._baseGeneralInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(gInfo._baseGeneralID);
        gInfo.Lv = oInfo.level;
        gInfo.State = oInfo.state;
        // position and retainerPosition arrive as plain numbers and are cast onto GeneralPosition.
        gInfo._position = (GeneralPosition)oInfo.position;
        gInfo._rankLevel = oInfo.qLevel;
        gInfo._accompany._position = (GeneralPosition)oInfo.retainerPosition;
        gInfo._accompany._type = oInfo.retainerType;
        gInfo._star = oInfo.officerStar;
        gInfo._step = oInfo.officerStep;
        gInfo._stepProgress = oInfo.officerStepProgress;
        gInfo.SetStepLimit(oInfo.officerStepLimits);
        gInfo._stepItemSpend = oInfo.costItemNum;
        _generalList.Add(gInfo);
    }

    /// <summary>
    /// 获得一个装备，根据装备id
    /// </summary>
    /// <param name="equipId"></param>
    /// <returns></returns>
    public CEquipInfo GetPlayerEquip(long equipId)
    {
        // First piece whose _id matches, or null; GetEquip(long) performs the same search.
        foreach (CEquipInfo equip in _equipList)
        {
            if (equip._id == equipId)
            {
                return equip;
            }
        }
        return null;
    }

    public void RemovePlayerEquip(CEquipInfo equip)
    {
        _equipList.Remove(equip);
    }

    /// <summary>
    /// Looks the id up first and removes only a found piece, so an unknown id is a no-op.
    /// </summary>
    public void RemovePlayerEquip(long equipId)
    {
        CEquipInfo equip = GetPlayerEquip(equipId);
        if (equip != null)
        {
            RemovePlayerEquip(equip);
        }
    }

    public void AddPlayerEquip(CEquipInfo equip)
    {
        _equipList.Add(equip);
    }

    public void AddPlayerEquip(EquipInfo equip)
    {
        // Converts the wire record through Game before storing; no check on _id is made, so adding
        // an id already held keeps both entries.
        _equipList.Add(Game.getGame().ConvertEquipInfoToCEquipInfo(equip));
    }

    /// <summary>
    /// 装备数据更新
    /// </summary>
    /// <param name="equip"></param>
    public void UpdatePlayerEquip(EquipInfo equip)
    {
        // Copies level, exp and the three stats onto the held piece with the same _id; an id not
        // held is ignored rather than added.
        foreach (CEquipInfo equipInfo in _equipList)
        {
            if (equipInfo._id == equip.equipId)
            {
                equipInfo._level = equip.level;
                equipInfo._curExp = equip.curExp;
                equipInfo._force = equip.force;
                equipInfo._intelligence = equip.intelligence;
                equipInfo._troops = equip.troops;
                break;
            }
        }
    }

    /// <summary>
    /// 更改道具个数，如果没有该道具，则添加
    /// </summary>
    /// <param name="item"></param>
    public void UpdatePlayerItem(ItemInfo item)
    {
        // Sets the absolute count, with item.num replacing _count, for a held item id; a num of 0
        // leaves the entry in the bag with count 0. Only an unknown id adds a new entry through
        // the converter, and a null conversion adds nothing. AddPlayerItem differs by adding
        // item.num to the held count.
        bool find = false;
        foreach (CItem itemInfo in _items)
        {
            if (itemInfo._itemId == item.itemDataId)
            {
                itemInfo._count = item.num;
                find = true;
                break;
            }
        }

        if (!find)
        {
            CItem itemInfo = Game.getGame().ConvertItemInfoToCItemInfo(item);
            if (itemInfo != null)
            {
                _items.Add(itemInfo);
            }
        }
    }

    /// <summary>
    /// 更改道具个数
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="changeCount"></param>
    public void UpdatePlayerItem(int itemId, int changeCount)
    {
        // Applies a signed delta: _count 5 with changeCount -5 gives 0 and removes the entry, and
        // -7 gives -2 and also removes it. An unknown id is passed to GenerateCItemInfo together
        // with changeCount, and a null result adds nothing.
        CItem itemInfo = null;
        foreach (CItem info in _items)
        {
            if (info._itemId == itemId)
            {
                itemInfo = info;
                break;
            }
        }

        if (itemInfo == null)
        {
            CItem newItem = Game.getGame().GenerateCItemInfo(itemId, changeCount);
            if (newItem != null)
            {
                _items.Add(newItem);
            }
        }
        else
        {
            itemInfo._count += changeCount;
            if (itemInfo._count <= 0)
            {
                _items.Remove(itemInfo);
            }
        }
    }

    public void AddPlayerItem(ItemInfo item)
    {
        // Adds item.num to the held count, so held 3 plus num 2 gives 5; an unknown id gets a new
        // entry from the converter. Drop handling goes through here, so repeated drops accumulate.
        bool find = false;
        foreach (CItem itemInfo in _items)
        {
            if (itemInfo._itemId == item.itemDataId)
            {
                itemInfo._count += item.num;
                find = true;
                break;
            }
        }

        if (!find)
        {
            CItem itemInfo = Game.getGame().ConvertItemInfoToCItemInfo(item);
            if (itemInfo != null)
            {
                _items.Add(itemInfo);
            }
        }
    }

    /// <summary>
    /// 扣除道具
    /// </summary>
    /// <param name="itemId"> 道具ID </param>
    /// <param name="num"> 数量 </param>
    /// <param name="maybeCoin"> 是否是货币，如果为做true, 则要看该道具是否是货币类 </param>
    public void RemovePlayerItem(int itemId, int num, bool maybeCoin = false)
    {
        // With maybeCoin set, a configured currency id lowers the matching counter on this object,
        // and for gold, diamond and strength a player-info request is also sent. The bag is
        // searched afterwards whether or not a currency matched.
        if (maybeCoin)
        {
            Config config = Game.getGame()._config;
            if (itemId == config.goldItemId)
            {
                _cardSoul -= num;
                Game.getGame().SendRequestPlayerInfo(false);
            }
            else if (itemId == config.diamondItemId)
            {
                _diamond -= num;
                Game.getGame().SendRequestPlayerInfo(false);
            }
            else if (itemId == config.strengthItemId)
            {
                _dailyStrength -= num;
                Game.getGame().SendRequestPlayerInfo(false);
            }
            else if (itemId == config.hammerItemId)
            {
                _hammer -= num;
            }
            else if (itemId == config.honorItemId)
            {
                _honor -= num;
            }
            else if (itemId == config.armyProvisionId)
            {
                _armyProvisions -= num;
            }
            else if (itemId == config.hammerItemId)
            {
                _hammer -= num;
            }
            else if (itemId == config.wraithStoneId)
            {
                _wraithStone -= num;
            }
            else if (itemId == config.prestigeImteId)
            {
                _prestige -= num;
            }
        }

        CItem itemInfo = null;
        foreach (CItem info in _items)
        {
            if (info._itemId == itemId)
            {
                itemInfo = info;
                break;
            }
        }

        // A deduction equal to the held count removes the entry; a larger num only logs an error
        // and leaves the count as it was, so held 3 with num 5 stays 3.
        if (itemInfo != null)
        {
            if (itemInfo._count > num)
            {
                itemInfo._count = itemInfo._count - num;
            }
            else if (itemInfo._count == num)
            {
                _items.Remove(itemInfo);
            }
            else
            {
                Debuger.LogError(string.Format("扣除道具数量大于已有数量，道具ID:{0}", itemId));
            }
        }
    }

    /// <summary>
    /// Removes the whole entry for itemId whatever its count; an unknown id is a no-op.
    /// </summary>
    public void RemovePlayerItem(int itemId)
    {
        CItem itemInfo = null;
        foreach (CItem info in _items)
        {
            if (info._itemId == itemId)
            {
                itemInfo = info;
                break;
            }
        }

        if (itemInfo != null)
        {
            _items.Remove(itemInfo);
        }
    }

    /// <summary>
    /// First bag entry with this item id, or null; callers treat null as owning none.
    /// </summary>
    public CItem GetCItemInfoByItemId(int itemId)
    {
        foreach (CItem item in _items)
        {
            if (item._itemId == itemId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps recovery items whose recovery type is Strength, reading the recovery data by casting
    /// _baseItemInfo to WSReconverInfo, and sorts them by recovery value, highest first.
    /// </summary>
    public List<CItem> GetStrengthItemList()
    {
        List<CItem> retList = new List<CItem>();

        for (int icount = 0; icount < _items.Count; ++icount)
        {
            CItem itemInfo = _items[icount];
            if(itemInfo._itemType == ixteTro.ItemType.recoverUse)
            {
                WSReconverInfo info = (WSReconverInfo)itemInfo._baseItemInfo;
                if(info._reconverType == WSReconverType.Strength)
                {
                    retList.Add(itemInfo);
                }
            }
        }

        retList.Sort(SortByStrengthItem);
       
        return retList;
    }

    /// <summary>
    /// 获取恢复值最小的体力道具
    /// </summary>
    /// <returns></returns>
    public CItem GetAnyOneStrengthItem()
    {
        // Scans the highest-first list for the smallest _reconverValue using a strict less-than,
        // so among equal values the earliest entry wins: values 60, 30, 30 pick the first 30.
        // Returns null when no strength item is held.
        List<CItem> list = GetStrengthItemList();
        int curType = int.MaxValue;
        CItem ret = null;
        for(int icount = 0; icount < list.Count; ++icount)
        {
            CItem itemInfo = list[icount];
            if(itemInfo._itemType != ixteTro.ItemType.recoverUse)
            {
                continue;
            }

            WSReconverInfo reconverInfo = (WSReconverInfo)itemInfo._baseItemInfo;
            if (reconverInfo._reconverType == WSReconverType.Strength)
            {
                if(reconverInfo._reconverValue < curType)
                {
                    curType = reconverInfo._reconverValue;
                    ret = itemInfo;
                }
                continue;
            }
        }
        
        return ret;
    }

    /// <summary>
    /// Reports equal when either side is not a Strength recovery item; otherwise compares b to a,
    /// so larger recovery values sort first.
    /// </summary>
    int SortByStrengthItem(CItem a, CItem b)
    {
        if (a._itemType != ixteTro.ItemType.recoverUse || b._itemType != ixteTro.ItemType.recoverUse)
        {
            return 0;
        }
        WSReconverInfo infoa = (WSReconverInfo)a._baseItemInfo;
        WSReconverInfo infob = (WSReconverInfo)b._baseItemInfo;

        if (infoa._reconverType != WSReconverType.Strength || infob._reconverType != WSReconverType.Strength)
        {
            return 0;
        }
        return infob._reconverValue.CompareTo(infoa._reconverValue);
    }

    /// <summary>
    /// 判断道具是否足够
    /// </summary>
    /// <param name="dictionary"> key 道具Id值， value 需要道具数量 </param>
    /// <returns></returns>
    public bool HasEnoughItem(Dictionary<int, int> dictionary)
    {
        // Fails at the first unmet requirement. Only the gold id is checked against _cardSoul;
        // every other id, other currencies included, is checked against bag counts, where a
        // missing entry counts as 0. With _cardSoul 600, a need of 500 gold and 3 of an item held
        // twice returns false. An empty dictionary returns true.
        foreach (KeyValuePair<int, int> kv in dictionary)
        {
            if (kv.Key == Game.getGame()._config.goldItemId)
            {
                if (_cardSoul < kv.Value)
                {
                    return false;
                }
            }
            else
            {
                int playerCount = 0;
                CItem itemInfo = GetCItemInfoByItemId(kv.Key);
                if (itemInfo != null)
                {
                    playerCount = itemInfo._count;
                }
                if (playerCount < kv.Value)
                {
                    return false;
                }
            }
        }
        return true;
    }
    #endregion

    #region 玩家基本信息
    /// <summary>
    /// Only rebuilds the battle cache; call it once the general list has been loaded.
    /// </summary>
    public void InitData()
    {
        UpdateBattleGeneralList();
    }
    #endregion

    #region 玩家头像

    /// <summary>
    /// 玩家主角的头像与模型
    /// </summary>
    public void SetPlayerIcon()
    {
        // Among owned generals whose base id equals _iconId, picks the one with the highest rank
        // level, the first met winning ties, and copies its icon, model path and rank. With no
        // match, a fixed default icon, model path and NORMAL rank are used.
        GeneralInfo g = null;
        foreach (GeneralInfo i in _generalList)
        {
            if (i._baseGeneralID == _iconId)
            {
                if (g == null || i._rankLevel > g._rankLevel)
                {
                    g = i;
                }
            }
        }

        if (g != null)
        {
            _icon = g._baseGeneralInfo._icon;
            _modelPath = g._baseGeneralInfo._model;
            _modelQualityLevel = g._rankLevel;
        }
        else
        {
            _icon = "zhao_yun";
            _modelPath = "/package_General_zhaoyun/Prefab/zhaoyun";
            _modelQualityLevel = OfficerQualityLevel.NORMAL;
        }
    }
    #endregion

    /// <summary>
    /// 获取上阵武将信息 根据位置
    /// </summary>
    /// <param name="position"> 位置value </param>
    /// <returns></returns>
    public GeneralInfo GetGeneralWithPos(GeneralPosition position)
    {
        // Reads the battle cache, so a general not yet added by UpdateBattleGeneralList is not
        // found; null for an empty slot.
        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            if (gInfo._position == position)
            {
                return gInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 最小的已开启且为空的位置，无则返回IDLE
    /// </summary>
    /// <returns></returns>
    public GeneralPosition GetAvaliblePos()
    {
        // Steps the enum with ++ from POSITION_1 to POSITION_5, which assumes those values are
        // consecutive. Returns the first slot with no battle general whose unlock level the player
        // has reached, else IDLE. At level 1 with slots 1 to 3 filled it returns IDLE, since slot
        // 4 needs level 2.
        for (GeneralPosition iPos = GeneralPosition.POSITION_1; iPos <= GeneralPosition.POSITION_5; ++iPos)
        {
            bool isEmptyPos = true;
            foreach (GeneralInfo gInfo in _curBattleGeneralList)
            {
                if (gInfo._position == iPos)
                {
                    isEmptyPos = false;
                    break;
                }
            }
            if (isEmptyPos && IsGeneralPositionOpen(iPos))
            {
                return iPos;
            }
        }
        return GeneralPosition.IDLE;
    }

    /// <summary>
    /// 武将是否在阵上
    /// </summary>
    /// <param name="id">  baseGeneralId </param>
    /// <returns></returns>
    public bool isInBattleList(int id)
    {
        // Scans the whole battle cache by base id without stopping early; ContainGeneralOnBattle
        // gives the same answer.
        bool isInBattle = false;
        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            if (gInfo._baseGeneralID == id)
            {
                isInBattle = true;
            }
        }
        return isInBattle;
    }

    /// <summary>
    /// A retainer is identified by ACCOMPANY state plus the master's slot and the retainer type
    /// stored in _accompany; the first match is returned.
    /// </summary>
    public GeneralInfo GetAccompany(GeneralPosition pos, RetainerType type)
    {
        foreach (GeneralInfo gInfo in _generalList)
        {
            if (gInfo.State == OfficerState.ACCOMPANY && gInfo._accompany._position == pos && gInfo._accompany._type == type)
            {
                return gInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Casts each entry's _baseItemInfo to WSEquipInfo and compares _equipPosition with the integer
    /// value of pos; returns the first worn piece of that type at that slot.
    /// </summary>
    public CEquipInfo GetEquip(GeneralPosition pos, WSEquipType type)
    {
        foreach (CEquipInfo cEquip in _equipList)
        {
            WSEquipInfo bEquip = (WSEquipInfo)cEquip._baseItemInfo;
            if (cEquip._equipPosition == (int)pos && type == bEquip._eType)
            {
                return cEquip;
            }
        }
        return null;
    }

    public CEquipInfo GetEquip(long id)
    {
        foreach(CEquipInfo cEquip in _equipList)
        {
            if(cEquip._id == id)
            {
                return cEquip;
            }
        }
        return null;
    }

    /// <summary>
    /// All held pieces with this item id, worn or not, in list order.
    /// </summary>
    public List<CEquipInfo> GetEquipByItemId(int itemId)
    {
        List<CEquipInfo> retList = new List<CEquipInfo>();

        foreach (CEquipInfo equip in _equipList)
        {
            if(equip._baseEquipInfo._itemId == itemId)
            {
                retList.Add(equip);
            }
        }

        return retList;
    }

    /// <summary>
    /// First piece with this item id worn at pos; CheckEquipRecommendState uses it to detect a
    /// recommendation already worn.
    /// </summary>
    public CEquipInfo GetEquip(int itemId, GeneralPosition pos)
    {
        CEquipInfo ret = null;

        foreach (CEquipInfo equip in _equipList)
        {
            if(equip._baseEquipInfo._itemId == itemId && equip._equipPosition == (int)pos)
            {
                ret = equip;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Unworn pieces of this item id, best first by SortEquipByValue.
    /// </summary>
    public List<CEquipInfo> GetIdleEquipsByItemId(int itemId)
    {
        List<CEquipInfo> retList = new List<CEquipInfo>();

        foreach(CEquipInfo equip in _equipList)
        {
            if(equip._baseEquipInfo._itemId == itemId && equip._equipPosition == 0)
            {
                retList.Add(equip);
            }
        }

        retList.Sort(SortEquipByValue);

        return retList;
    }

    /// <summary>
    /// Matches on the equipment prototype's _id rather than its item id; CheckEquipComposeGuide
    /// uses it to find the base pieces a composition consumes.
    /// </summary>
    public List<CEquipInfo> GetEquipListByEquipId(int equipId)
    {
        List<CEquipInfo> retList = new List<CEquipInfo>();
        foreach(CEquipInfo equip in _equipList)
        {
            if(equip._baseEquipInfo._id == equipId)
            {
                retList.Add(equip);
            }
        }
        return retList;
    }


    /// <summary>
    /// 指定的位置，指定的武将是否穿了指定的套装
    /// </summary>
    /// <param name="pos"> 武将位置 </param>
    /// <param name="suitId"> 套装Id </param>
    /// <returns></returns>
    public int GetSuitCount(int pos, int suitId)
    {
        // Returns how many pieces of the suit are worn at position pos rather than a yes or no; 0
        // means none.
        int count = 0;
        foreach (CEquipInfo equip in _equipList)
        {
            if(equip._equipPosition == pos && equip._baseEquipInfo._suitId == suitId)
            {
                count++;
            }
        }
        return count;
    }

    #region 关卡

    /// <summary>
    /// 获取普通关卡 根据ID
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public PGStageInfo GetCommonStage(int id)
    {
        // Asks each common instance for the stage and returns the first hit, calling GetStage
        // twice on that instance; null when no instance holds it.
        foreach (PGInstanceInfo pg in _commonInstanceList)
        {
            if (pg.GetStage(id) != null)
            {
                return pg.GetStage(id);
            }
        }
        return null;
    }

    /// <summary>
    /// 普通关卡是否开启
    /// </summary>
    /// <param name="stageId"></param>
    public bool IsCommonStageOpen(int stageId)
    {
        // The first instance that holds the stage decides through isStageAvaliable; a stage held
        // by no instance counts as closed.
        foreach (PGInstanceInfo pg in _commonInstanceList)
        {
            if (pg.GetStage(stageId) != null)
            {
                return pg.isStageAvaliable(stageId);
            }
        }
        return false;
    }

    /// <summary>
    /// 获取精英关卡 根据ID
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public PGStageInfo GetEliteStage(int id)
    {
        foreach (PGInstanceInfo pg in _eliteInstanceList)
        {
            if (pg.GetStage(id) != null)
            {
                return pg.GetStage(id);
            }
        }
        return null;
    }

    public bool IsEliteStageOpen(int stageId)
    {
        foreach (PGInstanceInfo pg in _eliteInstanceList)
        {
            if (pg.GetStage(stageId) != null)
            {
                return pg.isStageAvaliable(stageId);
            }
        }
        return false;
    }


    /// <summary>
    /// Matches on the instance _id; GetEliteInstance does the same over the elite list.
    /// </summary>
    public PGInstanceInfo GetCommonInstance(int id)
    {
        foreach (PGInstanceInfo pg in _commonInstanceList)
        {
            if(pg._id == id)
            {
                return pg;
            }         
        }
        return null;
    }

    public PGInstanceInfo GetEliteInstance(int id)
    {
        foreach (PGInstanceInfo pg in _eliteInstanceList)
        {
            if(pg._id == id)
            {
                return pg;
            }
        }
        return null;
    }
    /// <summary>
    /// 当前城镇的基础信息（第一个未通关卡 所在城镇）
    /// </summary>
    public PGInstanceInfo GetCurInstanceInfo(bool isCommon)
    {
        // Returns the instance the player is working through. Walking in list order, an open
        // instance with any zero-star stage is returned at once, and the first closed instance
        // returns its predecessor, or null if it is first. A(open, all starred), B(open, one stage
        // at 0 stars) returns B; A(open, all starred), B(closed) returns A.
        List<PGInstanceInfo> instanceList = new List<PGInstanceInfo>();
        List<WSInstanceInfo> prototypeList = new List<WSInstanceInfo>();
        if(isCommon)
        {
            // instanceList refers to the field itself, not a copy, so the Add further down grows
            // _commonInstanceList or _eliteInstanceList.
            instanceList = _commonInstanceList;
            prototypeList = Game.getGame()._wsCommonInstanceContainer._prototypeList;
        }
        else
        {
            instanceList = _eliteInstanceList;
            prototypeList = Game.getGame()._wsEliteInstanceContainer._prototypeList;
        }

        for (int i = 0; i < instanceList.Count; ++i)
        {
            PGInstanceInfo instance = instanceList[i];
            if (instance.isInstanceOpen())
            {
                foreach (PGStageInfo stage in instance._stageList)
                {
                    if (stage._star == 0)
                    {
                        return instance;
                    }
                }
            }
            else
            {
                if(i > 0)
                {
                    return instanceList[i - 1];
                }
                else
                {
                    return null;
                }
            }
        }

        // Reached only when every listed instance is open and fully starred: the first prototype
        // not yet in the list becomes a new instance with its stages initialised, and the loop
        // stops after one addition. UpdateStage calls this method without using its result, so
        // this growth is what those calls change.
        foreach(WSInstanceInfo proto in prototypeList)
        {
            bool isAdd = true;
            foreach(PGInstanceInfo instance in instanceList)
            {
                if(instance._id == proto._id)
                {
                    isAdd = false;
                    break;
                }
            }

            if(isAdd)
            {
                PGInstanceInfo newInstance = new PGInstanceInfo(isCommon);
                newInstance._baseInfo = proto;
                newInstance.InitStageList();
                instanceList.Add(newInstance);
                break;
            }
        }

        // Searches from the end for an instance reporting open, so a newly appended instance is
        // returned only if its isInstanceOpen() is already true; null when none is open.
        if(instanceList.Count > 0)
        {
            for(int icount = instanceList.Count - 1; icount >= 0; --icount)
            {
                if(instanceList[icount].isInstanceOpen())
                {
                    return instanceList[icount];
                }
            }
        }
        
        return null;
    }

    /// <summary>
    /// 当前要开启的关卡　（第一个未通的关卡）
    /// </summary>
    /// <param name="isCommon"></param>
    /// <returns></returns>
    public PGStageInfo GetCurStage(bool isCommon)
    {
        // Takes the current instance from GetCurInstanceInfo, which may append an instance, and
        // returns its first zero-star stage; if every stage is starred, its last stage; null with
        // no instance or no stages.
        PGInstanceInfo curInstance = GetCurInstanceInfo(isCommon);
        if (curInstance == null)
        {
            return null;
        }

        foreach (PGStageInfo s in curInstance._stageList)
        {
            if (s._star == 0)
            {
                return s;
            }
        }

        //如果该城的关卡全部已经弄完了，表示正在打该城的的最后一个关卡
        if (curInstance._stageList.Count > 0)
        {
            int stageCount = curInstance._stageList.Count;
            return curInstance._stageList[stageCount - 1];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 更新关卡信息
    /// </summary>
    /// <param name="stageID">  </param>
    /// <param name="stageType"> 关卡类型 </param>
    public void UpdateStage(int stageID, StageType stageType, int star)
    {
        // Reports the stage through GATransit and StepAnalytics, keeps the best star count (stored
        // 2 with a new 1 stays 2, a new 3 becomes 3) and counts one more clear. The stage must be
        // in the matching list: a lookup that returns null makes the star comparison throw
        // NullReferenceException.
        GATransit.FinishLevel(stageID.ToString());
        switch (stageType)
        {
            case StageType.commonStage:
                PGStageInfo comStage = GetCommonStage(stageID);
                if (star > comStage._star)
                {
                    comStage._star = star;
                }
                comStage._curCount++;
                // Result unused; the call can append the next instance to _commonInstanceList, as
                // described in GetCurInstanceInfo.
                PGInstanceInfo comInstance = GetCurInstanceInfo(true);
                StepAnalytics.Instance.UserLostPoint(stageID);
                break;
            case StageType.eliteStage:
                PGStageInfo elite = GetEliteStage(stageID);
                if (star > elite._star)
                {
                    elite._star = star;
                }
                elite._curCount++;
                // Same as the common case, for _eliteInstanceList.
                PGInstanceInfo eliteInstance = GetCurInstanceInfo(false);
                StepAnalytics.Instance.UserLostPoint(stageID);
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// 当前主线任务已完成，跳转到下一个  
    /// </summary>
    public void CurMissionCompleted()
    {
        // Advances by replacing _baseData with the prototype looked up from the current one's
        // _next id; other fields of _mainMissionInfo keep their values.
        _mainMissionInfo._baseData = Game.getGame()._wsMissionContainer.GetPrototype(_mainMissionInfo._baseData._next);
    }
    #region 装备
    /// <summary>
    /// 获取排序好的指定类型的装备列表
    /// </summary>
    /// <param name="type"> 指定装备类型 </param>
    /// <param name="limitLevel"> 是否只取已达使用等级的装备 </param>
    /// <returns></returns>
    public List<CEquipInfo> GetOrderEquipList(WSEquipType type, bool limitLevel = false)
    {
        // Unworn pieces of the given equipment type; with limitLevel set, only those whose
        // _limitLevel the player's level reaches. Sorted best first by SortEquipByValue.
        List<CEquipInfo> retList = new List<CEquipInfo>();

        foreach (CEquipInfo equip in _equipList)
        {
            WSEquipInfo info = (WSEquipInfo)equip._baseItemInfo;
            if (equip._equipPosition == 0 && info._eType == type)
            {
                if(!limitLevel || (limitLevel && _level >= info._limitLevel))
                {
                    retList.Add(equip);
                }             
            }
        }
        retList.Sort(SortEquipByValue);
        return retList;
    }

    /// <summary>
    /// Same filter keyed on item id; GetBestEquip and GetBestEquipList use it to list copies of the
    /// recommended piece.
    /// </summary>
    public List<CEquipInfo> GetOrderEquipList(int itemId, bool limitLevel)
    {
        List<CEquipInfo> retList = new List<CEquipInfo>();

        foreach (CEquipInfo equip in _equipList)
        {
            WSEquipInfo info = (WSEquipInfo)equip._baseItemInfo;
            if (info._itemId == itemId && equip._equipPosition == 0)
            {
                if (!limitLevel || (limitLevel && _level >= info._limitLevel))
                {
                    retList.Add(equip);
                }
            }
        }
        retList.Sort(SortEquipByValue);
        return retList;
    }

    /// <summary>
    /// Best first: higher equipment quality, then higher _power from GetValue(), then higher limit
    /// level. At equal quality, powers 300 and 250 put the 300 piece first.
    /// </summary>
    private int SortEquipByValue(CEquipInfo eInfoa, CEquipInfo eInfob)
    {

        WSEquipInfo infoA = eInfoa._baseEquipInfo;
        WSEquipInfo infoB = eInfob._baseEquipInfo;
        GeneralValueFloat gValA = eInfoa.GetValue();
        GeneralValueFloat gValB = eInfob.GetValue();


        if (infoA._equipQuality == infoB._equipQuality)
        {
            if (gValA._power == gValB._power)
            {
                return infoB._limitLevel.CompareTo(infoA._limitLevel);
            }
            else
            {
                return gValB._power.CompareTo(gValA._power);
            }
        }
        else
        {
            return infoB._equipQuality.CompareTo(infoA._equipQuality);
        }
    }

    /// <summary>
    /// Exact reverse of SortEquipByValue on all three keys, weakest first; GetOrderIdleEquipList
    /// uses it.
    /// </summary>
    private int SortEquipByValueRise(CEquipInfo eInfoa, CEquipInfo eInfob)
    {

        WSEquipInfo infoA = eInfoa._baseEquipInfo;
        WSEquipInfo infoB = eInfob._baseEquipInfo;
        GeneralValueFloat gValA = eInfoa.GetValue();
        GeneralValueFloat gValB = eInfob.GetValue();


        if (infoA._equipQuality == infoB._equipQuality)
        {
            if (gValA._power == gValB._power)
            {
                return infoA._limitLevel.CompareTo(infoB._limitLevel);
            }
            else
            {
                return gValA._power.CompareTo(gValB._power);
            }
        }
        else
        {
            return infoA._equipQuality.CompareTo(infoB._equipQuality);
        }
    }
    #endregion

    #region 更新阵上武将战力
    /// <summary>
    /// Returns the first combo in prototype-list order whose every listed general id is on the
    /// field per ContainGeneralOnBattle; a combo with an empty id list qualifies at once. Null when
    /// none matches.
    /// </summary>
    public WSComboSkillInfo GetActiveComboSkill()
    {
        List<WSComboSkillInfo> comboSkillList = Game.getGame()._wsComboSkillInfoContainer._prototypeList;

        foreach(WSComboSkillInfo combo in comboSkillList)
        {
            bool isValid = true;
            foreach(int generalId in combo._generalIds)
            {
                if(!ContainGeneralOnBattle(generalId))
                {
                    isValid = false;
                    break;
                }
            }
            if(isValid)
            {
                return combo;
            }
        }

        return null;
    }

    /// <summary>
    /// 战斗列表中是否有指定的武将
    /// </summary>
    /// <param name="dataId"></param>
    /// <returns></returns>
    public bool ContainGeneralOnBattle(int dataId)
    {
        // Reads the battle cache by base id and stops at the first match.
        bool isContain = false;
        foreach(GeneralInfo g in _curBattleGeneralList)
        {
            if(g._baseGeneralID == dataId)
            {
                isContain = true;
                break;
            }
        }
        return isContain;
    }

    /// <summary>
    /// 武将列表中是否有指定的武将
    /// </summary>
    /// <param name="dataId"></param>
    /// <returns></returns>
    public bool ContainGeneral(int dataId)
    {
        // Any state counts here: fielded, retainer or idle.
        bool isContain = false;
        foreach(GeneralInfo g in _generalList)
        {
            if(g._baseGeneralID == dataId)
            {
                isContain = true;
                break;
            }
        }
        return isContain;
    }

    /// <summary>
    /// 玩家名声对数值的影响
    /// </summary>
    /// <returns></returns>
    public GeneralValueFloat GetValueAddByFamous()
    {
        // Returns a freshly constructed value when FAMOUS is not open; otherwise it carries the
        // three flat famous bonuses.
        GeneralValueFloat addVal = new GeneralValueFloat();
        if (!Game.getGame().CheckOpen(WSOpenType.FAMOUS, false))
            return addVal;

        addVal._force = _famousForce;
        addVal._intellect = _famousIntellect;
        addVal._troops = _famousTroops;
        return addVal;
    }

    /// <summary>
    /// 玩家科技对数值的影响
    /// </summary>
    /// <returns></returns>
    public GeneralValueFloat GetValueAddByTech(ArmyType armyType, GeneralValueFloat baseValue)
    {
        // Tech bonuses scale the given base stats: each field is the base value times the factor
        // from the pike, archer or cavalry branch picked by army type, so base force 200 with a
        // factor of 0.1 adds 20. Other army types keep a freshly constructed PGTechValue; when
        // TECH is not open, a freshly constructed result returns with no multiplying.
        GeneralValueFloat addVal = new GeneralValueFloat();
        if (!Game.getGame().CheckOpen(WSOpenType.TECH, false))
            return addVal;
        PGTechValue techVal = new PGTechValue();
        switch (armyType)
        {
            case ArmyType.ARMY_TYPE_QIANG:
                techVal = _tech._pikeInfo.GetAddValue();
                break;
            case ArmyType.ARMY_TYPE_GONG:
                techVal = _tech._archerInfo.GetAddValue();
                break;
            case ArmyType.ARMY_TYPE_QI:
                techVal = _tech._cavalryInfo.GetAddValue();
                break;
        }

        addVal._force = baseValue._force * techVal.force;
        addVal._intellect = baseValue._intellect * techVal.intellect;
        addVal._troops = baseValue._troops * techVal.troops;
        return addVal;
    }

    #endregion

    public COtherMission GetOtherMission(int id)
    {
        foreach (COtherMission oMInfo in _otherMissionList)
        {
            if (oMInfo._id == id)
            {
                return oMInfo;
            }
        }
        return null;
    }

    public List<COtherMission> GetOrderOtherMissionList()
    {
        // Sorts the field itself by id, so _otherMissionList stays reordered afterwards; finished
        // missions are then listed ahead of unfinished ones, each group in id order.
        _otherMissionList.Sort(SortOtherMission);
        List<COtherMission> retList = new List<COtherMission>();
        foreach (COtherMission info in _otherMissionList)
        {
            if (info._isFinish)
            {
                retList.Add(info);
            }
        }

        foreach (COtherMission info in _otherMissionList)
        {
            if (!info._isFinish)
            {
                retList.Add(info);
            }
        }

        return retList;
    }

    private int SortOtherMission(COtherMission a, COtherMission b)
    {
        return a._id.CompareTo(b._id);
    }

    #region Lottery
    /// <summary>
    /// Bag entries of item type seed, in bag order.
    /// </summary>
    public List<CItem> GetSeedList()
    {
        List<CItem> retList = new List<CItem>();
        foreach (CItem item in _items)
        {
            if(item._itemType == ixteTro.ItemType.seed)
            {
                retList.Add(item);
            }
        }
        return retList;
    }
    #endregion

    /// <summary>
    /// 判断指定位置，武将是否已开启
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IsGeneralPositionOpen(GeneralPosition pos)
    {
        // Open when the player's level is at least the slot's unlock level: level 2 opens
        // POSITION_4 and level 15 opens POSITION_5.
        if (_level >= GetGeneralPositionOpenLevel(pos))
        {
            return true;
        }
        return false;
    }

    public int GetGeneralPositionOpenLevel(GeneralPosition pos)
    {
        // Slots 1 to 3 need level 0, slot 4 level 2 and slot 5 level 15; any other position, IDLE
        // included, gets 0.
        int level = 0;
        switch (pos)
        {
            case GeneralPosition.POSITION_1:
                level = 0;
                break;
            case GeneralPosition.POSITION_2:
                level = 0;
                break;
            case GeneralPosition.POSITION_3:
                level = 0;
                break;
            case GeneralPosition.POSITION_4:
                level = 2;
                break;
            case GeneralPosition.POSITION_5:
                level = 15;
                break;
        }
        return level;
    }

    /// <summary>
    /// 布阵列表中是否包括空位置
    /// </summary>
    /// <returns></returns>
    public bool ContainsEmptyPosition()
    {
        // True when GetAvaliblePos finds an unlocked empty slot.
        if(GetAvaliblePos() != GeneralPosition.IDLE)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 空位置是否能布阵
    /// </summary>
    /// <returns></returns>
    public bool HasNewBattleGeneral()
    {
        // True only when an unlocked slot is empty and some idle general's base id is not already
        // fielded, the same candidates GetIdleGeneralList returns.
        bool ret = false;
        if (GetAvaliblePos() != GeneralPosition.IDLE)
        {
            List<int> battleList = new List<int>();
            foreach (GeneralInfo gInfo in CurBattleGeneralList())
            {
                battleList.Add(gInfo._baseGeneralID);
            }

            foreach (GeneralInfo gInfo in _generalList)
            {
                if (gInfo.State == OfficerState.IDLE && !battleList.Contains(gInfo._baseGeneralID))
                {
                    ret = true;
                    break;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// 根据战斗结果提示掉落物 
    /// </summary>
    /// <param name="dropResult"> 掉落结果 </param>
    /// <param name="refreshPlayerInfo">关卡结束之后，由服务器通知更新玩家信息 , 首通</param>
    public void UpdateItemsByDropresult(DropResult dropResult, bool refreshPlayerInfo = true)
    {
        // A null drop result does nothing.
        if (dropResult == null)
        {
            return;
        }

        // When the drop includes strength or role exp, currencies are not added locally; a full
        // player-info request is sent instead, and only when refreshPlayerInfo is true, so with
        // false none of this drop's currencies reach this object. Otherwise each currency delta is
        // added here and the RPG player panel is refreshed when that delegate exists.
        if (dropResult.dailyStrength > 0 || dropResult.roleExp > 0)
        {
            if (refreshPlayerInfo)
            {
                Game.getGame().SendRequestPlayerInfo(false);
            }
        }
        else
        {
            _cardSoul += dropResult.cardSoul;
            _diamond += dropResult.diamond;
            _hammer += dropResult.hammer;
            _honor += dropResult.honor;
            _armyProvisions += dropResult.armyProvision;
            _wraithStone += dropResult.wraithStone;
            _ladderStone += dropResult.ladderStone;

            _prestige += dropResult.prestige;
            _jadePoint += dropResult.jadePoint;
            _pyramidPoint += dropResult.pyramidPoint;
            if (Game.getGame()._rpgDelegate != null)
            {
                Game.getGame()._rpgDelegate._playerDataScript.UpdateInfo();
            }
        }

        // Equipment, items and officers are added in every case; items go through AddPlayerItem,
        // so counts accumulate, and officers are appended without rebuilding the battle cache.
        foreach (EquipInfo equip in dropResult.equipInfos)
        {
            AddPlayerEquip(equip);
        }

        foreach (ItemInfo item in dropResult.itemInfos)
        {
            AddPlayerItem(item);
        }

        foreach (OfficerInfo officerInfo in dropResult.officerInfos)
        {
            AddPlayerOfficer(officerInfo);
        }
    }

    #region 武将碎片合成

    /// <summary>
    /// 检查是否有碎片可合成
    /// </summary>
    /// <returns></returns>
    public bool CheckGeneralChipCompose()
    {
        // True when any bag item reports IsChipEnough.
        foreach (CItem item in _items)
        {
            if (item.IsChipEnough())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取武将碎片列表 根据军队类型(碎片足够的在上面，不足的在下面；碎片足够的按武将品阶从大到小排列；不足的按百分比从大到小排列)
    /// </summary>
    /// <param name="at"></param>
    /// <returns></returns>
    public List<CItem> GetOrderGeneralChipList(ArmyType at = ArmyType.ARMY_TYPE_ALL, bool enough = false)
    {
        // Builds bList, the chip prototypes for the army type, and cList, the general-chip items
        // held for it. Held chips are split into enough and not enough, and each held chip's
        // prototype is removed from bList, leaving only prototypes the player holds none of.
        WSGeneralChipInfoContainer container = Game.getGame()._wsGeneralChipInfoContainer;
        List<WSGeneralChipInfo> bList = new List<WSGeneralChipInfo>();
        if (at == ArmyType.ARMY_TYPE_ALL)
        {
            bList.AddRange(container._prototypeList.GetRange(0, container._prototypeList.Count));
        }
        else
        {
            foreach (WSGeneralChipInfo chip in container._prototypeList)
            {
                if (chip._tarGeneralInfo._armyType == at)
                {
                    bList.Add(chip);
                }
            }
        }

        List<CItem> cList = new List<CItem>();
        foreach (CItem item in _items)
        {
            if (item._itemType == ixteTro.ItemType.generalChip)
            {
                if (at != ArmyType.ARMY_TYPE_ALL)
                {
                    WSGeneralChipInfo chip = (WSGeneralChipInfo)item._baseItemInfo;
                    if (chip._tarGeneralInfo._armyType == at)
                    {
                        cList.Add(item);
                    }
                }
                else
                {
                    cList.Add(item);
                }
            }
        }

        List<CItem> list1 = new List<CItem>();
        List<CItem> list2 = new List<CItem>();
        foreach (CItem iInfo in cList)
        {
            if (iInfo.IsChipEnough())
            {
                list1.Add(iInfo);
            }
            else
            {
                list2.Add(iInfo);
            }

            WSGeneralChipInfo removeInfo = null;
            foreach (WSGeneralChipInfo cInfo in bList)
            {
                if (iInfo._itemId == cInfo._itemId)
                {
                    removeInfo = cInfo;
                    break;
                }
            }
            if (removeInfo != null)
            {
                bList.Remove(removeInfo);
            }
        }

        // With enough set, only sufficient chips are returned, highest target quality first.
        if (enough)
        {
            list1.Sort(SortChip1);
            return list1;
        }

        // Otherwise the result is held but insufficient chips by completion ratio, highest first,
        // followed by placeholder items with count 0 for chips not held, highest target quality
        // first; sufficient chips are not included on this path.
        List<CItem> list3 = new List<CItem>();
        foreach (WSGeneralChipInfo cInfo in bList)
        {
            // Placeholder built only for the returned list; it is not added to the bag.
            CItem item = new CItem();
            item._itemId = cInfo._itemId;
            item._count = 0;
            item._itemType = ixteTro.ItemType.generalChip;
            item._baseItemInfo = cInfo;
            list3.Add(item);
        }
        list2.Sort(SortChip2);
        list3.Sort(SortChip1);

        list2.AddRange(list3.GetRange(0, list3.Count));
        return list2;
    }

    /// <summary>
    /// Higher target-general quality first; both sides are cast to WSGeneralChipInfo.
    /// </summary>
    private int SortChip1(CItem a, CItem b)
    {
        WSGeneralChipInfo m = (WSGeneralChipInfo)a._baseItemInfo;
        WSGeneralChipInfo n = (WSGeneralChipInfo)b._baseItemInfo;
        return n._tarGeneralInfo._quality.CompareTo(m._tarGeneralInfo._quality);
    }

    /// <summary>
    /// Orders by held count over the required _value, highest ratio first; float division keeps
    /// fractions, so 30 of 50 (0.6) sorts ahead of 10 of 20 (0.5).
    /// </summary>
    private int SortChip2(CItem a, CItem b)
    {
        WSGeneralChipInfo chipm = (WSGeneralChipInfo)a._baseItemInfo;
        WSGeneralChipInfo chipn = (WSGeneralChipInfo)b._baseItemInfo;
        float ma = a._count;
        float na = b._count;
        float pm = ma / chipm._value;
        float pn = na / chipn._value;
        return pn.CompareTo(pm);
    }
    #endregion

    #region 酒馆
    /// <summary>
    /// Matches pubId against each entry's drawId; null when none matches.
    /// </summary>
    public PubInfo GetPubInfo(int pubId)
    {
        foreach (PubInfo info in _pubInfoList)
        {
            if (info.drawId == pubId)
            {
                return info;
            }
        }
        return null;
    }
    #endregion

    #region 武将培养计算属性
    //增加的属性
    public class AdditionData
    {
        /// <summary>
        /// Holds differences between current totals and a snapshot taken by one of the Backup
        /// methods, so values can be negative.
        /// </summary>
        public float _force;
        public float _intellect;
        public float _troops;
    }
    /// <summary>
    /// 以备份的
    /// </summary>
    public void BackupAdditionData()
    {
        // Snapshots force, intellect and troops summed over the archer, pike and cavalry tech
        // bonuses plus the famous bonuses; GetAdditionDataChange recomputes the same sums and
        // subtracts this snapshot, so 50 force before and 65 after yield _force 15.
        _backupforce = _tech._archerInfo.GetAddForce() + _tech._pikeInfo.GetAddForce() + _tech._cavalryInfo.GetAddForce() + _famousForce;
        _backupIntellect = _tech._archerInfo.GetAddIntellect() + _tech._pikeInfo.GetAddIntellect() + _tech._cavalryInfo.GetAddIntellect() + _famousIntellect;
        _backupTroops = _tech._archerInfo.GetAddTroops() + _tech._pikeInfo.GetAddTroops() + _tech._cavalryInfo.GetAddTroops() + _famousTroops;
    }
    public AdditionData GetAdditionDataChange()
    {
        // The result is meaningful only when BackupAdditionData was the most recent Backup call,
        // since the other two overwrite the same fields.
        float force = _tech._archerInfo.GetAddForce() + _tech._pikeInfo.GetAddForce() + _tech._cavalryInfo.GetAddForce() + _famousForce;
        float intell = _tech._archerInfo.GetAddIntellect() + _tech._pikeInfo.GetAddIntellect() + _tech._cavalryInfo.GetAddIntellect() + _famousIntellect;
        float troops = _tech._archerInfo.GetAddTroops() + _tech._pikeInfo.GetAddTroops() + _tech._cavalryInfo.GetAddTroops() + _famousTroops;

        return new AdditionData()
        {
            _force = force - _backupforce,
            _intellect = intell - _backupIntellect,
            _troops = troops - _backupTroops,
        };
    }
    public void BackupOneGeneralAddition(GeneralInfo info)
    {
        // Snapshots one general's _baseValue stats into the shared backup fields, overwriting any
        // earlier snapshot; pair it with GetOneGeneralChange on the same general.
        _backupforce = info._baseValue._force;
        _backupIntellect = info._baseValue._intellect;
        _backupTroops = info._baseValue._troops;
    }
    public AdditionData GetOneGeneralChange(GeneralInfo info)
    {
        // Subtracts the snapshot from the general's current _baseValue; meaningful only when the
        // last Backup call was BackupOneGeneralAddition for this general.
        float force = 0;
        float intell = 0;
        float troop = 0;
        force = info._baseValue._force;
        intell = info._baseValue._intellect;
        troop = info._baseValue._troops;

        return new AdditionData()
        {
            _force = force - _backupforce,
            _intellect = intell - _backupIntellect,
            _troops = troop - _backupTroops
        };
    }
    public void BackupCurBattleAddition()
    {
        // Resets, then sums GetValue() stats over the battle cache; GetCurBattleChange repeats
        // that sum, so a general entering or leaving the field between the two calls shifts the
        // difference by all of its stats.
        _backupforce = 0;
        _backupIntellect = 0;
        _backupTroops = 0;
        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            PGValueInfo valInfo = gInfo.GetValue();
            _backupforce += valInfo._force;
            _backupIntellect += valInfo._intellect;
            _backupTroops += valInfo._troops;
        }
    }
    public AdditionData GetCurBattleChange()
    {
        float force = 0;
        float intell = 0;
        float troop = 0;
        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            PGValueInfo valInfo = gInfo.GetValue();
            force += valInfo._force;
            intell += valInfo._intellect;
            troop += valInfo._troops;
        }

        return new AdditionData()
        {
            _force = force - _backupforce,
            _intellect = intell - _backupIntellect,
            _troops = troop - _backupTroops,
        };
    } 
    #endregion

    #region 升阶
    public List<GeneralInfo> GetIdleGeneralList(int dataId)
    {
        // Idle copies of one base general, highest rank level first, then highest level;
        // GetBestFriend takes the first as the recommended retainer.
        List<GeneralInfo> ret = new List<GeneralInfo>();
        foreach(GeneralInfo gInfo in _generalList)
        {
            if(gInfo._baseGeneralID == dataId && gInfo.State == OfficerState.IDLE)
            {
                ret.Add(gInfo);
            }
        }
        ret.Sort(SortSameCards);
        return ret;
    }

    /// <summary>
    /// Rank level, highest first, then Lv, highest first.
    /// </summary>
    private int SortSameCards(GeneralInfo a, GeneralInfo b)
    {
        if (a._rankLevel == b._rankLevel)
        {
            return b.Lv.CompareTo(a.Lv);
        }
        else
        {
            return b._rankLevel.CompareTo(a._rankLevel);
        }
    }
    #endregion

    #region Guide
    /// <summary>
    /// 使用装备引导条件
    /// </summary>
    /// <returns></returns>
    public bool ContainsAvaliableEquip()
    {
        // True when any unworn piece has a limit level the player has reached.
        foreach (CEquipInfo eInfo in _equipList)
        {
            if (eInfo._equipPosition == 0 && _level >= eInfo._baseEquipInfo._limitLevel)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 装备强化引导条件
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool ContainsAvaliableEquip(WSEquipType type)
    {
        // Same test restricted to one equipment type.
        foreach (CEquipInfo eInfo in _equipList)
        {
            if (eInfo._equipPosition == 0 && eInfo._baseEquipInfo._eType == type && _level >= eInfo._baseEquipInfo._limitLevel)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 随从布阵引导条件
    /// </summary>
    /// <returns></returns>
    public bool ContainsEmptyAccompanyPos()
    {
        // For each fielded general, walks retainer types from FORCE to MORALE and returns true at
        // the first unlocked type with no retainer at that general's slot. The walk breaks at the
        // first locked type, so later types go unchecked even if their unlock level were lower.
        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            GeneralPosition bPos = gInfo._position;
            for (RetainerType i = RetainerType.FORCE; i <= RetainerType.MORALE; ++i)
            {
                int level = Game.getGame().GetAccompanyLimitLevel(i);
                if (_level >= level)
                {
                    if (GetAccompany(bPos, i) == null)
                    {
                        return true;
                    }           
                }
                else
                {
                    break;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 穿武器引导条件
    /// </summary>
    /// <returns></returns>
    public bool ContainsEmptyEquipPos()
    {
        // True when any fielded general lacks a worn piece of some type from Weapon to Jewelry,
        // stepping the enum with ++.
        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            GeneralPosition bPos = gInfo._position;
            for (WSEquipType type = WSEquipType.Weapon; type <= WSEquipType.Jewelry; ++type)
            {
                if (GetEquip(bPos, type) == null)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 武将升阶引导条件
    /// </summary>
    /// <returns></returns>
    public GeneralInfo CheckGeneralUpgrade()
    {
        // Reads the card level cap through the global Game instance's player info rather than this
        // object, then returns the first fielded general, in slot order, below that cap; null
        // otherwise.
        int playerLevel = Game.getGame()._playerInfo._curLevelInfo._cardLevelMax;

        foreach (GeneralInfo gInfo in CurBattleGeneralList())
        {
            if (gInfo.Lv < playerLevel)
            {
                return gInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 装备强化引导条件
    /// </summary>
    /// <returns></returns>
    public GeneralInfo CheckEquipUpgrade()
    {
        // Same cap source for equipment; walks slots 1 to 5 and returns the general at the first
        // slot holding a worn piece whose level is below the cap.
        int playerLevel = Game.getGame()._playerInfo._curLevelInfo._equipLevelMax;

        for (GeneralPosition pos = GeneralPosition.POSITION_1; pos <= GeneralPosition.POSITION_5; ++pos)
        {
            GeneralInfo gInfo = GetGeneralWithPos(pos);
            if (gInfo == null)
            {
                continue;
            }

            foreach (CEquipInfo eInfo in _equipList)
            {
                if (eInfo._equipPosition == (int)pos && eInfo._level < playerLevel)
                {
                    return gInfo;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// 获取四星武将数量
    /// </summary>
    /// <returns></returns>
    public int GetFourStarGeneralsCount()
    {
        // Counts owned generals of QUALITY_4 in any state.
        int count = 0;
        foreach (GeneralInfo g in _generalList)
        {
            if (g._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_4)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 开放新关卡条件
    /// </summary>
    /// <returns></returns>
    public bool ContainsOpenLimitInstance(bool isCommon)
    {
        // Looks only at the last instance of the chosen list and returns true when it is not open.
        // The list must not be empty: indexing Count - 1 on an empty list throws
        // ArgumentOutOfRangeException.
        PGInstanceInfo pgInstance;
        if (isCommon)
        {
            pgInstance = _commonInstanceList[_commonInstanceList.Count - 1];
        }
        else
        {
            pgInstance = _eliteInstanceList[_eliteInstanceList.Count - 1];
        }
        if (pgInstance.isInstanceOpen())
        {
            return false;
        }
        return true;
    }
    #endregion

    #region Contacts
    /// <summary>
    /// Linear search on role.roleId in the contacts list; null when absent. The request-list lookup
    /// below works the same way.
    /// </summary>
    public FriendCardInfo GetContactsInfoFromContactsList(long roleId)
    {
        foreach (FriendCardInfo info in _contactsList)
        {
            if (info.role.roleId == roleId)
            {
                return info;
            }
        }
        return null;
    }

    public FriendCardInfo GetContactsInfoFromContactsRequestList(long roleId)
    {
        foreach (FriendCardInfo info in _contactsReqeustList)
        {
            if (info.role.roleId == roleId)
            {
                return info;
            }
        }
        return null;
    }
    #endregion

    #region 装备合成
    /// <summary>
    /// True when composing prototype composeEquipId is possible for the general at pos: a piece of
    /// its base equipment must be unworn or worn at pos, every listed material must be held in its
    /// listed amount, and an extra material id above 0 must be held in _composeMaterialCount. An
    /// unknown prototype returns false.
    /// </summary>
    public bool CheckEquipComposeGuide(GeneralPosition pos, int composeEquipId)
    {
        WSEquipInfo bEquipInfo = Game.getGame()._wsEquipInfoContainer.GetPrototype(composeEquipId);
        if (bEquipInfo == null)
        {
            return false;
        }
        bool findSameEquip = false;
        List<CEquipInfo> listEquip = GetEquipListByEquipId(bEquipInfo._composeEquipId);
        foreach (CEquipInfo info in listEquip)
        {
            if (info._equipPosition == 0 || info._equipPosition == (int)pos)
            {
                findSameEquip = true;
                break;
            }
        }
        if (!findSameEquip)
        {
            return false;
        }

        // The bound is the shorter of the two arrays, so ids and amounts pair by index; ids {7, 9}
        // with amounts {3, 1} need 3 of item 7 and 1 of item 9.
        for (int icount = 0; icount < bEquipInfo._composeItemIds.Length && icount < bEquipInfo._composeItemNums.Length; ++icount)
        {
            CItem material = GetCItemInfoByItemId(bEquipInfo._composeItemIds[icount]);
            if (material == null || material._count < bEquipInfo._composeItemNums[icount])
            {
                return false;
            }
        }

        //检查打造材料
        if (bEquipInfo._composeMaterialItemId > 0)
        {
            CItem material = GetCItemInfoByItemId(bEquipInfo._composeMaterialItemId);
            if (material == null || material._count < bEquipInfo._composeMaterialCount)
            {
                return false;
            }
        }

        return true;
    }
    #endregion

    #region 装备强化
    /// <summary>
    /// 根据经验值排序
    /// </summary>
    /// <returns></returns>
    public List<CItem> GetExpBookList()
    {
        // Bag entries of type expBook, lowest experience first by SortExpBook.
        List<CItem> list = new List<CItem>();
        foreach (CItem ci in _items)
        {
            if (ci._itemType == ixteTro.ItemType.expBook)
            {
                list.Add(ci);
            }
        }

        list.Sort(SortExpBook);
        return list;
    }

    private int SortExpBook(CItem a, CItem b)
    {
        WSEquipExpBookInfo cI = (WSEquipExpBookInfo)a._baseItemInfo;
        WSEquipExpBookInfo cII = (WSEquipExpBookInfo)b._baseItemInfo;

        return cI._exp.CompareTo(cII._exp);
    }
    #endregion

    #region 更好的武将，装备，同盟随从
    /// <summary>
    /// 获取空闲的装备列表
    /// </summary>
    /// <returns></returns>
    public List<CEquipInfo> GetOrderIdleEquipList()
    {
        // Every unworn piece, weakest first: lowest quality, then lowest power, then lowest limit
        // level.
        List<CEquipInfo> list = new List<CEquipInfo>();
        foreach (CEquipInfo equip in _equipList)
        {
            if (equip._equipPosition == 0)
            {
                list.Add(equip);
            }
        }
        list.Sort(SortEquipByValueRise);
        return list;
    }
    #endregion

    #region 布阵引导
    /// <summary>
    /// 检查是否为布阵引导关卡
    /// </summary>
    /// <param name="battleInfo"></param>
    /// <returns></returns>
    public bool CheckStageFormationGuide(BattleInfo battleInfo)
    {
        // True for a normal PVE common stage that has no star yet and is listed in the
        // formation-guide table, or for a proving stage in that table whose local flag
        // (KEY_STAGE_PROVING followed by the stage id) is not set; a null battle info is false.
        if (battleInfo == null)
        {
            return false;
        }
        if (battleInfo._type == BattleType.PVE_NORMAL && battleInfo._stageType == StageType.commonStage)
        {
            PGStageInfo pgStageInfo = GetCommonStage(battleInfo._stageId);
            if (pgStageInfo != null && pgStageInfo._star == 0)
            {
                if (Game.getGame()._wsGuideFormationContainer.ContainStage(battleInfo._stageId))
                {
                    return true;
                }
            }
        }
        //试炼只引导一次
        else if (battleInfo._type == BattleType.PVE_PROVING && 
            Game.getGame()._wsGuideFormationContainer.ContainStage(battleInfo._stageId) && 
            !PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_PROVING + battleInfo._stageId.ToString()))
        {
            return true;
        }
        return false;
    }

    public bool CheckStageDragGuide(BattleInfo battleInfo)
    {
        // Like the common-stage branch of CheckStageFormationGuide, but checked against the
        // drag-guide table and with no proving case.
        if (battleInfo == null)
        {
            return false;
        }
        if (battleInfo._type == BattleType.PVE_NORMAL && battleInfo._stageType == StageType.commonStage)
        {
            PGStageInfo pgStageInfo = GetCommonStage(battleInfo._stageId);
            if (pgStageInfo != null && pgStageInfo._star == 0)
            {
                if (Game.getGame()._wsGuideFormationDragContainer.ContainStage(battleInfo._stageId))
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion

    #region 科技
    /// <summary>
    /// 检查高级兵种是否开启
    /// </summary>
    /// <param name="armyType"></param>
    /// <returns></returns>
    public bool CheckAdvanceArmyOpen(ArmyType armyType)
    {
        // Maps cavalry, pike and archer to the instance id configured to unlock them; other army
        // types keep 0. True when a common instance with that id is held and open.
        Config config = Game.getGame()._config;
        int instanceId = 0;
        if (armyType == ArmyType.ARMY_TYPE_QI)
        {
            instanceId = config._advanceQiOpenInstanceId;
        }
        else if (armyType == ArmyType.ARMY_TYPE_QIANG)
        {
            instanceId = config._advanceQiangOpenInstanceId;
        }
        else if (armyType == ArmyType.ARMY_TYPE_GONG)
        {
            instanceId = config._advanceGongOpenInstanceId;
        }

        foreach (PGInstanceInfo instanceInfo in _commonInstanceList)
        {
            if (instanceInfo._id == instanceId && instanceInfo.isInstanceOpen())
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 推荐基础信息
    public CEquipInfo GetBestEquip(WSEquipType type, int recommendId)
    {
        // Prefers the best unworn, level-usable copy of the recommended item; if none is held,
        // falls back to the best unworn, level-usable piece of the type. Null when neither exists.
        CEquipInfo recommendEquip = null;
        bool foundRecommend = false;
        List<CEquipInfo> recommendList = GetOrderEquipList(recommendId, true);
        if (recommendList.Count > 0)
        {
            recommendEquip = recommendList[0];
            foundRecommend = true;
        }

        if (!foundRecommend)
        {
            List<CEquipInfo> equipList = GetOrderEquipList(type, true);
            if (equipList.Count > 0)
            {
                recommendEquip = equipList[0];
            }
        }
        return recommendEquip;
    }

    public List<CEquipInfo> GetBestEquipList(WSEquipType type, int recommendId)
    {
        // Ignores the level limit: recommended copies first, then the remaining pieces of the
        // type, each in SortEquipByValue order, with Contains keeping any piece from appearing
        // twice.
        List<CEquipInfo> recommendList = GetOrderEquipList(recommendId, false);
        List<CEquipInfo> equipList = GetOrderEquipList(type, false);

        List<CEquipInfo> retList = new List<CEquipInfo>();
        foreach (CEquipInfo e in recommendList)
        {
            retList.Add(e);
        }
        foreach (CEquipInfo e in equipList)
        {
            if (!retList.Contains(e))
            {
                retList.Add(e);
            }
        }
        return retList;
    }

    public GeneralInfo GetBestFriend(int gBaseId, RetainerType type)
    {
        // Prefers the best idle copy of the general configured as this master's friend for the
        // retainer type; otherwise the top idle general sorted by quality and then the matching
        // key (force, intellect, troops, or rank for MORALE), or by quality and power for any
        // other type. Null when no idle general exists.
        GeneralInfo recommendFriend = null;
        bool foundRecommend = false;
        int friendId = GetFriendId(gBaseId, type);
        List<GeneralInfo> recommendList = GetIdleGeneralList(friendId);
        if (recommendList.Count > 0)
        {
            recommendFriend = recommendList[0];
            foundRecommend = true;
        }

        if (!foundRecommend)
        {
            ESortType ESortType = ESortType.CARD_QUALITY;
            if (type == RetainerType.FORCE)
            {
                ESortType = ESortType.E_SORT_STRENGTH;
            }
            else if (type == RetainerType.INTELLIGENCE)
            {
                ESortType = ESortType.E_SORT_INTELLIGENCE;
            }
            else if (type == RetainerType.TROOPS)
            {
                ESortType = ESortType.E_SORT_TROOPS;
            }
            else if (type == RetainerType.MORALE)
            {
                ESortType = ESortType.E_SORT_MORALE;
            }

            List<GeneralInfo> bestList = GetSortIdleGeneralList(ESortType, ArmyType.ARMY_TYPE_ALL, GeneralGender.ALL);
            if (bestList.Count > 0)
            {
                recommendFriend = bestList[0];
            }
        }
        return recommendFriend;
    }

    public List<GeneralInfo> GetBestFriendList(int gBaseId, RetainerType type)
    {
        // Recommended idle copies first, then the rest of the idle generals in the type's sort
        // order, without repeats.
        int friendId = GetFriendId(gBaseId, type);
        List<GeneralInfo> recommendList = GetIdleGeneralList(friendId);
        ESortType ESortType = ESortType.CARD_QUALITY;
        if (type == RetainerType.FORCE)
        {
            ESortType = ESortType.E_SORT_STRENGTH;
        }
        else if (type == RetainerType.INTELLIGENCE)
        {
            ESortType = ESortType.E_SORT_INTELLIGENCE;
        }
        else if (type == RetainerType.TROOPS)
        {
            ESortType = ESortType.E_SORT_TROOPS;
        }
        else if (type == RetainerType.MORALE)
        {
            ESortType = ESortType.E_SORT_MORALE;
        }

        List<GeneralInfo> bestList = GetSortIdleGeneralList(ESortType, ArmyType.ARMY_TYPE_ALL, GeneralGender.ALL);

        List<GeneralInfo> retList = new List<GeneralInfo>();
        foreach (GeneralInfo g in recommendList)
        {
            retList.Add(g);
        }
        foreach (GeneralInfo g in bestList)
        {
            if (!retList.Contains(g))
            {
                retList.Add(g);
            }
        }
        return retList;
    }

    public int GetFriendId(int gBaseId, RetainerType friendType)
    {
        // Reads the master's friends record by base id and returns the friend general id for the
        // retainer type; 0 when the record is missing or the type has no case.
        int friendId = 0;
        WSGeneralFriendsInfo info = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(gBaseId);
        if (info != null)
        {
            switch (friendType)
            {
                case RetainerType.FORCE:
                    friendId = info._forceGeneral;
                    break;
                case RetainerType.INTELLIGENCE:
                    friendId = info._intellectGeneral;
                    break;
                case RetainerType.TROOPS:
                    friendId = info._troopsGeneral;
                    break;
                case RetainerType.MORALE:
                    friendId = info._moraleGeneral;
                    break;
            }
        }
        return friendId;
    }
    #endregion

    #region 检查装备穿戴状态
    public bool CheckEquipNeedChange(WSEquipType type, int recommendId, CEquipInfo curEquip)
    {
        // Compares the best candidate from GetBestEquip with the piece currently worn; an empty
        // slot with any candidate gives true. Powers are truncated to int before comparing.
        bool ret = false;
        CEquipInfo bestEquip = GetBestEquip(type, recommendId);
        if (bestEquip != null)
        {
            if (curEquip == null)
            {
                ret = true;
            }
            else
            {
                // Checked in order: higher quality wins; else a recommended candidate beats a
                // non-recommended worn piece; if both are recommended, higher power wins; if
                // neither is and quality is equal, higher power wins, then higher limit level on
                // equal power. Quality 3 against 3, neither recommended, powers 410 and 410, limit
                // levels 30 and 20 gives true.
                WSEquipInfo bestBaseInfo = (WSEquipInfo)bestEquip._baseItemInfo;
                WSEquipInfo numberBaseInfo = (WSEquipInfo)curEquip._baseItemInfo;
                int bestValue = (int)bestEquip.GetValue()._power;
                int numberValue = (int)curEquip.GetValue()._power;
                //优先级：品质 > 推荐装备 > 属性和
                if ((int)bestBaseInfo._equipQuality > (int)numberBaseInfo._equipQuality)
                {
                    ret = true;
                }
                else if (bestBaseInfo._itemId == recommendId && numberBaseInfo._itemId != recommendId)
                {
                    ret = true;
                }
                else if (bestBaseInfo._itemId == recommendId && numberBaseInfo._itemId == recommendId && bestValue > numberValue)
                {
                    ret = true;
                }
                else if (bestBaseInfo._itemId != recommendId && numberBaseInfo._itemId != recommendId
                && bestBaseInfo._equipQuality == numberBaseInfo._equipQuality)
                {
                    if (bestValue > numberValue)
                    {
                        ret = true;
                    }
                    else if (bestValue == numberValue && bestBaseInfo._limitLevel > numberBaseInfo._limitLevel)
                    {
                        ret = true;
                    }
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// 检查是否存在更好的推荐装备
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    public bool CheckEquipNeedChange(GeneralInfo g)
    {
        // False for a null or unfielded general. Looks up the recommendation for the player level
        // and the general's type, then checks each type from Weapon to Jewelry, with recommendId 0
        // when there is no recommendation, stopping at the first slot needing a change.
        if (g == null || g._position == GeneralPosition.IDLE)
        {
            return false;
        }

        bool ret = false;
        WSEquipRecommendInfo recommendInfo = Game.getGame()._wsEquipRecommendContainer.GetRecommend(_level, g._baseGeneralInfo._type);
        for (WSEquipType type = WSEquipType.Weapon; type <= WSEquipType.Jewelry; ++type)
        {
            int recommendId = 0;
            if (recommendInfo != null)
            {
                recommendId = recommendInfo.GetRecommendId(type);
            }

            CEquipInfo number = GetEquip(g._position, type);
            if (CheckEquipNeedChange(type, recommendId, number))
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    public bool CheckAccompanyNeedChange(GeneralInfo gMaster, RetainerType type, GeneralInfo curGeneral)
    {
        // False for an unfielded master, or for a retainer type whose unlock level the player has
        // not reached.
        if (gMaster == null || gMaster._position == GeneralPosition.IDLE)
        {
            return false;
        }

        //1、判断随从开启等级
        int openLevel = Game.getGame().GetAccompanyLimitLevel(type);
        if (_level < openLevel)
        {
            return false;
        }

        // Same decision order as the equipment version: quality, then the recommended friend, then
        // the add value from PGMathTool, which is given the GetFriendAdd result for each
        // candidate. When neither is recommended and quality is equal, equal values fall back to
        // the higher rank; both recommended compares value only. Values are truncated to int.
        bool ret = false;
        GeneralInfo bestFriend = GetBestFriend(gMaster._baseGeneralID, type);
        if (bestFriend != null)
        {
            if (curGeneral == null)
            {
                ret = true;
            }
            else
            {
                WSGeneralFriendsInfo friendsInfo = Game.getGame()._wsGeneralFriendsInfoContainer.GetPrototype(gMaster._baseGeneralID);
                WSGeneralInfo bestBaseInfo = bestFriend._baseGeneralInfo;
                WSGeneralInfo numberBaseInfo = curGeneral._baseGeneralInfo;
                int friendIdA = 0;
                int friendIdB = 0;
                if (friendsInfo != null)
                {
                    friendIdA = friendsInfo.GetFriendAdd(type, bestBaseInfo._id);
                    friendIdB = friendsInfo.GetFriendAdd(type, numberBaseInfo._id);
                }
                int bValue = (int)PGMathTool.GetAccompanyAddValue(bestFriend, type, friendIdA);
                int nValue = (int)PGMathTool.GetAccompanyAddValue(curGeneral, type, friendIdB);

                int recommendId = 0;
                if (friendsInfo != null)
                {
                    recommendId = friendsInfo.GetFriendId(type);
                }

                if ((int)bestBaseInfo._quality > (int)numberBaseInfo._quality)
                {
                    ret = true;
                }
                else if (bestBaseInfo._id == recommendId && numberBaseInfo._id != recommendId)
                {
                    ret = true;
                }
                else if (bestBaseInfo._id == recommendId && numberBaseInfo._id == recommendId)
                {
                    if (bValue > nValue)
                    {
                        ret = true;
                    }
                }
                else if (bestBaseInfo._id != recommendId && numberBaseInfo._id != recommendId
                && bestBaseInfo._quality == numberBaseInfo._quality)
                {
                    if (bValue > nValue)
                    {
                        ret = true;
                    }
                    else if (bValue == nValue && bestFriend._rankLevel > curGeneral._rankLevel)
                    {
                        ret = true;
                    }
                }
            }
        }
        return ret;
    }

    public bool CheckAccompanyNeedChange(GeneralInfo gMaster)
    {
        if (gMaster == null || gMaster._position == GeneralPosition.IDLE)
        {
            return false;
        }

        // Returns false while HasNewBattleGeneral holds, so retainer hints wait until no idle
        // general can fill an empty battle slot.
        if (HasNewBattleGeneral())
        {
            return false;
        }

        bool ret = false;
        // Stops at the first retainer type that needs a change.
        for (RetainerType type = RetainerType.FORCE; type <= RetainerType.MORALE; ++type)
        {
            GeneralInfo curFriend = GetAccompany(gMaster._position, type);
            if (CheckAccompanyNeedChange(gMaster, type, curFriend))
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
    #endregion

    #region 检查引导
    /// <summary>
    /// True only when the elite stage feature is open, no elite instance has any star, and the
    /// local KEY_STAGE_ELITE flag is not set.
    /// </summary>
    public bool CheckGuideElite()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.STAGE_ELITE, false))
        {
            return false;
        }

        foreach (PGInstanceInfo instance in _eliteInstanceList)
        {
            if (instance.GetStar() > 0)
            {
                return false;
            }
        }
        if (PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_ELITE))
        {
            return false;
        }
        return true;
    }

    public bool CheckEquipRecommendState(GeneralInfo g)
    {
        // True when any of the four recommended slots (weapon, helmet, clothing, token) reports
        // Need_Equip_Compose_Wearable; the || chain stops at the first such slot.
        // CheckRecommendEquipCompose(GeneralInfo) runs the same test.
        WSEquipRecommendInfo recommendInfo = Game.getGame()._wsEquipRecommendContainer.GetRecommend(_level, g._baseGeneralInfo._type);

        if (recommendInfo != null)
        {
            if (CheckEquipRecommendState(recommendInfo._weaponId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable ||
                CheckEquipRecommendState(recommendInfo._helmetId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable ||
                CheckEquipRecommendState(recommendInfo._clothingId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable ||
                CheckEquipRecommendState(recommendInfo._tokenId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable)
            {
                return true;
            }
        }
        return false;
    }

    public EquipRecommendState CheckEquipRecommendState(int equipItemId, GeneralPosition gPos)
    {
        //装备有ID
        WSEquipInfo equipBaseInfo = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(equipItemId);
        // Classifies one recommended item id for the general at gPos, in order: unknown prototype
        // gives NULL; worn at gPos gives Already_Wear; an unworn copy held gives Not_Wear_Wearable
        // or Not_Wear_Limit by level. With no copy held, missing item or acquisition-way records
        // give NULL, an acquisition type of 2 gives Need_Equip, a composable piece gives
        // Need_Equip_Compose_Wearable or _Limit, and otherwise Need_Material_Wearable or _Limit.
        if (equipBaseInfo == null)
        {
            return EquipRecommendState.NULL;
        }

        //装备已经穿上
        CEquipInfo curEquip = GetEquip(equipItemId, gPos);
        if (curEquip != null)
        {
            return EquipRecommendState.Already_Wear;
        }

        List<CEquipInfo> idleEquipList = GetIdleEquipsByItemId(equipItemId);
        if (idleEquipList.Count > 0)
        {
            if (_level >= equipBaseInfo._limitLevel)
            {
                return EquipRecommendState.Not_Wear_Wearable;
            }
            else
            {
                return EquipRecommendState.Not_Wear_Limit;
            }
        }
        #region 装备不存在

        //物品有ID
        WSItemShared itemBaseInfo = Game.getGame()._wsItemSharedContainer.GetPrototype(equipItemId);
        if (itemBaseInfo == null)
        {
            return EquipRecommendState.NULL;
        }

        WSAchieveWayInfo achieveInfo = Game.getGame()._wsAchieveWayInfoContainer.GetPrototype(itemBaseInfo._achieveWay);
        if (achieveInfo == null)
        {
            return EquipRecommendState.NULL;
        }

        //指向物品界面过来可获得，如已通过但未设置
        if (achieveInfo._type == 2)
        {
            return EquipRecommendState.Need_Equip;
        }

        #region 装备可以合成
        //检查是否要特殊指向：可以合成
        if (CheckEquipComposeGuide(gPos, equipBaseInfo._id) == true)
        {
            // Composability comes from CheckEquipComposeGuide with this prototype's id, so it
            // depends on the base pieces and materials held at this moment.
            if (_level >= equipBaseInfo._limitLevel)
            {
                //已达等级，且装备合成完成，需！！！
                return EquipRecommendState.Need_Equip_Compose_Wearable;
            }
            else
            {
                //未达等级，合成完成
                return EquipRecommendState.Need_Equip_Compose_Limit;
            }
        }
        #endregion

        #region 装备不可以合成

        //需要材料
        if (_level >= equipBaseInfo._limitLevel)
        {
            return EquipRecommendState.Need_Material_Wearable;
        }
        else
        {
            return EquipRecommendState.Need_Material_Limit;
        }
        #endregion

        #endregion

    }

    /// <summary>
    /// 检查需要合成的装备，取第一个检查到的全副装备 CheckEquipRecommendState
    /// </summary>
    /// <returns></returns>
    public GeneralInfo NeedEquipComposeGuide()
    {
        // Returns the general at the first slot, 1 to 5, for which
        // CheckEquipComposeGuide(GeneralInfo) is true; null when none.
        for (GeneralPosition pos = GeneralPosition.POSITION_1; pos <= GeneralPosition.POSITION_5; ++pos)
        {
            GeneralInfo gInfo = GetGeneralWithPos(pos);
            if (gInfo == null)
            {
                continue;
            }

            if (CheckEquipComposeGuide(gInfo))
            {
                return gInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 检查武将是否需要合成装备
    /// </summary>
    /// <param name="g"></param>
    /// <returns></returns>
    public bool CheckEquipComposeGuide(GeneralInfo g)
    {
        // True when any of the four recommended slots is in a state other than NULL or
        // Already_Wear, that is, the recommended piece is unworn, under-levelled, or still has to
        // be composed or gathered. False when there is no recommendation.
        WSEquipRecommendInfo recommendInfo = Game.getGame()._wsEquipRecommendContainer.GetRecommend(_level, g._baseGeneralInfo._type);
        if (recommendInfo != null)
        {
            EquipRecommendState state = CheckEquipRecommendState(recommendInfo._weaponId, g._position);
            if (state != EquipRecommendState.NULL && state != EquipRecommendState.Already_Wear)
            {
                return true;
            }
            state = CheckEquipRecommendState(recommendInfo._helmetId, g._position);
            if (state != EquipRecommendState.NULL && state != EquipRecommendState.Already_Wear)
            {
                return true;
            }
            state = CheckEquipRecommendState(recommendInfo._clothingId, g._position);
            if (state != EquipRecommendState.NULL && state != EquipRecommendState.Already_Wear)
            {
                return true;
            }
            state = CheckEquipRecommendState(recommendInfo._tokenId, g._position);
            if (state != EquipRecommendState.NULL && state != EquipRecommendState.Already_Wear)
            {
                return true;
            }
        }
        return false;
    }

    public GeneralInfo CheckRecommendEquipCompose()
    {
        // First fielded general, by slot, with a recommended piece ready to compose and wear.
        for (GeneralPosition pos = GeneralPosition.POSITION_1; pos <= GeneralPosition.POSITION_5; ++pos)
        {
            GeneralInfo gInfo = GetGeneralWithPos(pos);
            if (gInfo == null)
            {
                continue;
            }
            if (CheckRecommendEquipCompose(gInfo))
            {
                return gInfo;
            }
        }
        return null;
    }

    public bool CheckRecommendEquipCompose(GeneralInfo g)
    {
        WSEquipRecommendInfo recommendInfo = Game.getGame()._wsEquipRecommendContainer.GetRecommend(_level, g._baseGeneralInfo._type);

        if (recommendInfo != null)
        {
            if (CheckEquipRecommendState(recommendInfo._weaponId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable ||
                CheckEquipRecommendState(recommendInfo._helmetId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable ||
                CheckEquipRecommendState(recommendInfo._clothingId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable ||
                CheckEquipRecommendState(recommendInfo._tokenId, g._position) == EquipRecommendState.Need_Equip_Compose_Wearable)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 设置红点
    /// <summary>
    /// 检查是否有更好的推荐装备
    /// </summary>
    /// <returns></returns>
    public GeneralInfo CheckBetterEquip()
    {
        // First fielded general, by slot, for which CheckEquipNeedChange(GeneralInfo) is true.
        for (GeneralPosition pos = GeneralPosition.POSITION_1; pos <= GeneralPosition.POSITION_5; ++pos)
        {
            GeneralInfo gInfo = GetGeneralWithPos(pos);
            if (gInfo == null)
            {
                continue;
            }

            if (CheckEquipNeedChange(gInfo))
            {
                return gInfo;
            }
        }
        return null;
    }

    public GeneralInfo CheckNewAccompany()
    {
        // Skips the scan when no general is idle; otherwise walks like ContainsEmptyAccompanyPos
        // and returns the first fielded general with an unlocked, empty retainer slot.
        if (!ContainsIdleGeneral())
        {
            return null;
        }

        foreach (GeneralInfo gInfo in _curBattleGeneralList)
        {
            GeneralPosition bPos = gInfo._position;
            for (RetainerType i = RetainerType.FORCE; i <= RetainerType.MORALE; ++i)
            {
                int level = Game.getGame().GetAccompanyLimitLevel(i);
                if (_level >= level)
                {
                    if (GetAccompany(bPos, i) == null)
                    {
                        return gInfo;
                    }
                }
                else
                {
                    break;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 检查是否存在可领取，可做的每日任务
    /// </summary>
    /// <returns></returns>
    public bool HasAvalibleDayMission()
    {
        // True when any daily mission is finished or its base data has a _page above 0.
        bool ret = false;
        foreach(COtherMission oMission in _dailyMissionList)
        {
            if(oMission._isFinish || oMission._baseData._page > 0)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// 检查是否存在可领取的每日任务
    /// </summary>
    /// <returns></returns>
    public bool HasAwardDayMission()
    {
        bool ret = false;
        foreach (COtherMission oMission in _dailyMissionList)
        {
            if (oMission._isFinish)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// 检查可进阶的武将
    /// </summary>
    /// <returns></returns>
    public GeneralInfo CheckGeneralUpQuality()
    {
        foreach (GeneralInfo g in CurBattleGeneralList())
        {
            // Looks up the promotion rule for the general's quality and next rank level; null
            // means there is no further rank. With a rule needing 5 cost items and 10 chips,
            // holding 6 items and 8 chips fails, while 12 chips returns the general.
            WSUpQualityInfo info = Game.getGame()._wsUpQualityInfoContainer.GetPrototype(g._baseGeneralInfo._quality, g._rankLevel + 1);
            if (info != null)
            {
                //检查道具
                CItem itemMaterial = GetCItemInfoByItemId(info._costItemId);
                if (itemMaterial != null && itemMaterial._count >= info._costItemNum)
                {
                    // A chip cost of 0 skips the chip check.
                    if (info._costChipNum > 0)
                    {
                        //检查碎片
                        CItem chip = GetCItemInfoByItemId(g._baseGeneralInfo._chipItemId);
                        if (chip != null && chip._count >= info._costChipNum)
                        {
                            return g;
                        }
                    }
                    else
                    {
                        return g;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 检查其他任务是否有完成
    /// </summary>
    /// <returns></returns>
    public bool CheckOtherMissionFinish()
    {
        foreach (COtherMission info in _otherMissionList)
        {
            if (info._isFinish)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查为通过的关卡是否通过
    /// </summary>
    /// <param name="stageId"></param>
    /// <returns></returns>
    public bool CheckCommonStage(int stageId)
    {
        // True once the stage has at least one star; false for an unknown stage.
        PGStageInfo info = GetCommonStage(stageId);
        if (info != null && info._star > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据武将Id 获取武将碎片
    /// </summary>
    /// <param name="generalId"></param>
    /// <returns></returns>
    public CItem GetGeneralChip(int generalId)
    {
        // Resolves the chip item id from the chip prototype of the general, then looks that id up
        // in the bag; null if either step misses.
        WSGeneralChipInfo baseInfo = Game.getGame()._wsGeneralChipInfoContainer.GetPrototypeByGeneralId(generalId);
        if (baseInfo == null)
        {
            return null;
        }
        return GetCItemInfoByItemId(baseInfo._itemId);
    }
    #endregion

    #region 活动
    public int GetAllCommonStar()
    {
        // Sums GetStar() over the common instances held, so instances not yet in the list add
        // nothing.
        int star = 0;
        foreach (PGInstanceInfo info in _commonInstanceList)
        {
            star += info.GetStar();
        }
        return star;
    }

    public int GetWinCommonStageCount()
    {
        int count = 0;
        foreach (PGInstanceInfo info in _commonInstanceList)
        {
            count += info.GetWinStageCount();
        }
        return count;
    }

    public int GetAllEliteStar()
    {
        int star = 0;
        foreach (PGInstanceInfo info in _eliteInstanceList)
        {
            star += info.GetStar();
        }
        return star;
    }
    #endregion

    #region 成就进度
    public WSConditionProgressInfo GetConditionProgress(int conditionId)
    {
        // Returns null for an unknown condition id. Types the client can evaluate are marked
        // By_Client with a computed _progress; all others are marked By_Server with _progress left
        // as constructed.
        WSConditionProgressInfo retInfo = new WSConditionProgressInfo();
        WSConditionInfo prototype = Game.getGame()._wsConditionContainer.GetPrototype(conditionId);
        if (prototype == null)
        {
            return null;
        }

        //根据客户端属性判断
        if (prototype._type == WSConditionType.Equip_Wear || prototype._type == WSConditionType.Equip_Upgrade ||
            prototype._type == WSConditionType.Equip_Refine || prototype._type == WSConditionType.Stage_Common_Star ||
            prototype._type == WSConditionType.Stage_Elite_Star || prototype._type == WSConditionType.Role_Level ||
            prototype._type == WSConditionType.Role_Power || prototype._type == WSConditionType.Stage_Common)
        {
            retInfo._type = WSConditionProgressType.By_Client;
            switch (prototype._type)
            {
                case WSConditionType.Stage_Common:
                    // Reports the id of the current stage rather than a count, and GetCurStage can
                    // append an instance as in GetCurInstanceInfo; with no current stage _progress
                    // stays as constructed.
                    PGStageInfo curStage = GetCurStage(true);
                    if (curStage != null)
                    {
                        retInfo._progress = curStage._id;
                    }
                    break;
                case WSConditionType.Equip_Wear:
                    int count = 0;
                    // Counts worn pieces whose quality is at least _value1 cast to QualityType.
                    QualityType minQualityType = (QualityType)prototype._value1;
                    foreach (CEquipInfo c in GetPlayerEquipList())
                    {
                        if (c._equipPosition != 0 && c._baseEquipInfo._equipQuality >= minQualityType)
                        {
                            count++;
                        }
                    }
                    retInfo._progress = count;
                    break;
                case WSConditionType.Equip_Upgrade:
                    int lvCount = 0;
                    // Counts worn pieces whose level is at least _value1, so levels 10, 20 and 25
                    // with _value1 20 give 2.
                    foreach (CEquipInfo c in GetPlayerEquipList())
                    {
                        if (c._equipPosition != 0 && c._level >= prototype._value1)
                        {
                            lvCount++;
                        }
                    }
                    retInfo._progress = lvCount;
                    break;
                case WSConditionType.Equip_Refine:
                    int refineLvCount = 0;
                    // Same count using RefineLevel.
                    foreach (CEquipInfo c in GetPlayerEquipList())
                    {
                        if (c._equipPosition != 0 && c.RefineLevel >= prototype._value1)
                        {
                            refineLvCount++;
                        }
                    }
                    retInfo._progress = refineLvCount;
                    break;
                case WSConditionType.Stage_Common_Star:
                    retInfo._progress = GetAllCommonStar();
                    break;
                case WSConditionType.Stage_Elite_Star:
                    retInfo._progress = GetAllEliteStar();
                    break;
                case WSConditionType.Role_Level:
                    retInfo._progress = _level;
                    break;
                case WSConditionType.Role_Power:
                    // Role_Power goes through CurBattlePower, so it reflects the battle cache.
                    retInfo._progress = CurBattlePower();
                    break;
            }
        }
        else
        {
            retInfo._type = WSConditionProgressType.By_Server;
        }

        return retInfo;
    }
    #endregion

    #region 道具
    /// <summary>
    /// 根据道具ID，获取玩家拥有数量
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetItemCount(int itemId)
    {
        // Configured currency ids return the matching counter; any other id returns the bag count,
        // 0 when not held. Ladder stone, jade and pyramid points have no branch here, so their ids
        // fall through to the bag.
        int ret = 0;
        Config config = Game.getGame()._config;
        if (itemId == config.goldItemId)
        {
            ret = _cardSoul;
        }
        else if (itemId == config.diamondItemId)
        {
            ret = _diamond;
        }
        else if (itemId == config.strengthItemId)
        {
            ret = _dailyStrength;
        }
        else if (itemId == config.hammerItemId)
        {
            ret = _hammer;
        }
        else if (itemId == config.honorItemId)
        {
            ret = _honor;
        }
        else if (itemId == config.armyProvisionId)
        {
            ret = _armyProvisions;
        }
        else if (itemId == config.hammerItemId)
        {
            ret = _hammer;
        }
        else if (itemId == config.wraithStoneId)
        {
            ret = _wraithStone;
        }
        else if (itemId == config.prestigeImteId)
        {
            ret = _prestige;
        }
        else
        {
            CItem cItem = GetCItemInfoByItemId(itemId);
            if (cItem != null)
            {
                ret = cItem._count;
            }
        }
        return ret;
    }
    #endregion

    #region 全局事件
    public void UpdateGolbalEvent(List<RoleAccumulateInfo> list)
    {
        // Merges incoming records into _globalEventList keyed on type and param: a match has its
        // value overwritten, and an unmatched record object is appended as it is. Records absent
        // from the incoming list are kept. With a key repeated in the incoming list, the first is
        // appended and the later one then updates that same object.
        for (int icount = 0; icount < list.Count; ++icount)
        {
            RoleAccumulateInfo serverInfo = list[icount];
            RoleAccumulateInfo info = null;
            for (int icount1 = 0; icount1 < _globalEventList.Count; ++icount1)
            {
                RoleAccumulateInfo info1 = _globalEventList[icount1];
                if (serverInfo.type == info1.type && serverInfo.param == info1.param)
                {
                    info1.value = serverInfo.value;
                    info = info1;
                    break;
                }
            }
            if(info == null)
            {
                _globalEventList.Add(serverInfo);
            }
        }
    } 
    #endregion
}
