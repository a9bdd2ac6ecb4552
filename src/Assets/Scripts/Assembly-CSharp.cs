/*
 * Declares the shared vocabulary of the client: battle kinds, network command codes, distribution
 * channels, unit, item and socket states, sort and UI modes, plus callback signatures and
 * data-source interfaces for table and scroll views. Nothing here holds state or runs logic. Each
 * enum member stands for a fixed integer, so values stored, sent or compared elsewhere depend on
 * the numbers written or implied here rather than on declaration order. Several enums start at 1,
 * which leaves default(T) = 0 without a name. Two enums give one value several names.
 */
using UnityEngine;

/// <summary>
/// Members run without gaps from 1 to 11; zero has no member, so an unassigned BattleType field
/// reads as 0 and matches none of the named cases.
/// </summary>
public enum BattleType
{
    PVE_NORMAL = 1,
    PVP_NORMAL = 2,
    PVP_REAL_TIME = 3,
    PVE_FIEF_NPC = 4,
    PVE_FIEF_ROB = 5,
    PVE_PROVING = 6,
    PVP_EXPLORE = 7,
    PVP_TEST = 8,
    PVE_SOCIETY_STAGE = 9,
    PVP_JADE_ROB = 10,
    PVP_WORLD_MINE_ROB = 11
}

/// <summary>
/// The null member is -1 while the real kinds start at 1, so default(BulletType), which is 0, is
/// neither BULLET_TYPE_NULL nor a real kind; a field meant to hold "no bullet" has to be set to
/// BULLET_TYPE_NULL explicitly.
/// </summary>
public enum BulletType
{
    BULLET_TYPE_NULL = -1,
    BULLET_TYPE_PARALLEL = 1,
    BULLET_TYPE_PARABOLA = 2,
    BULLET_TYPE_PARABOLA2 = 3
}

/// <summary>
/// Names sharing a prefix mostly share a thousands block (1xxx role, 2xxx fight, 3xxx cards, 4xxx
/// items), but declaration order does not follow the numbers: CMD_QUEUE_INFO = 1015 appears before
/// CMD_ROLE_MOVE = 1004. Every value lies between 100 and 32767, so each fits a signed 16-bit
/// integer. Adding a code means picking a number not already taken, not just appending a name.
/// </summary>
public enum CMD
{
    Test = 100,
    CMD_CREATE_ROLE = 1001,
    CMD_GET_PLAYER_INFO = 1002,
    CMD_LOGIN = 1003,
    CMD_QUEUE_INFO = 1015,
    CMD_ROLE_MOVE = 1004,
    CMD_ROLE_MOVE_STOP = 1005,
    CMD_ROLE_INTO_ROOM = 1006,
    CMD_ROLE_LEAVE_ROOM = 1007,
    CMD_CHANGE_SCENE = 1008,
    CMD_OTHER_ROLE_MOVE_INFO = 1009,
    CMD_SELF_INTO_ROOM = 1010,
    CMD_SELF_LEAVE_ROOM = 1011,
    CMD_ROLE_UPGRADE = 1012,
    CMD_ROLE_MODIFY_USERNAME = 1013,
    CMD_ROLE_MODIFY_ICON = 1032,
    ACCOUNT_LOGIN_OTHER_PLACE = 1014,
    CMD_BUY_STRENGTH = 1020,
    CMD_BUY_COIN = 1021,
    CMD_SIGN_LIST = 1030,
    CMD_SIGN = 1031,
    CMD_PLAYER_MONEY_CHECK = 1040,
    CMD_ROLE_OTHER_INFO = 1041,
    CMD_PUSH_COIN = 1101,
    CMD_GET_FORMATION = 2001,
    CMD_SAVE_FORMATION = 2002,
    CMD_PVE_START = 2003,
    CMD_FIGHT_INFO_CHANGE = 2004,
    CMD_BUFF_START = 2005,
    CMD_BUFF_END = 2006,
    CMD_FIGHT_UNIT_DEAD = 2007,
    CMD_FIGHT_END = 2008,
    COMBO_SKILL_VALUE = 2009,
    CMD_RELEASE_BUFF = 2010,
    CMD_PAUSE_END = 2011,
    CMD_ONE_ON_ONE = 2012,
    CMD_SPECIAL_EFFECT = 2013,
    CMD_AI_SKILL = 2014,
    CMD_PVP_REQ = 2015,
    CMD_PVP_FORMATION = 2016,
    CMD_PVP_READY = 2017,
    CMD_PVP_START = 2018,
    CMD_PVP_OFFLINE = 2019,
    CMD_PVP_ENEMY_CHANGE = 2020,
    CMD_PVP_ENEMY_SKILL = 2021,
    CMD_END_PAUSE = 2022,
    AUTO_FIGHT_BEGIN = 2023,
    AUTO_FIGHT_END = 2024,
    RELEASE_COMBO_SKILL = 2025,
    AI_COMBO_SKILL = 2026,
    PVP_FIGHT_LOAD_FINISH = 2027,
    PVP_FIGHT_ALL_LOAD_FINISH = 2028,
    PVP_OTHER_COMBO_SKILL = 2029,
    ARENA_FORMATION_GET = 2030,
    ARENA_FORMATION_SET_UP = 2031,
    FIGHT_IMAGE = 2032,
    PVP_CANCEL = 2033,
    FIGHT_GIVE_UP = 2034,
    CMD_ALL_CARDS = 3001,
    CMD_ONE_CARD = 3002,
    CMD_GET_TEAM = 3003,
    CMD_TEAM_CHANGE = 3004,
    CMD_ACCOMPANY_CHANGE = 3005,
    CMD_GENERAL_RESOLVE = 3006,
    CMD_CARD_UPGRADE = 3007,
    CMD_UP_QUALITY = 3008,
    CMD_CARD_COMPOSE = 3009,
    DRAW_CARD = 3010,
    GET_PUB_INFO = 3011,
    FAMOUS_ALL = 3012,
    FAMOUS_UPGRADE = 3013,
    FAMOUS_QUICK_UPGRADE = 3014,
    CMD_CARD_UPGRADE_STAR = 3020,
    CMD_CARD_UPGRADE_STEP_IN_STAR = 3021,
    CMD_ALL_ITEMS = 4001,
    CMD_ONE_EQUIP = 4002,
    CMD_ONE_ITEM = 4003,
    CMD_EQUIP_UPGRADE_BY_EQUIP = 4004,
    CMD_EQUIP_UPGRADE_BY_BOOK = 4005,
    CMD_COMPOSE_EQUIP = 4006,
    CMD_SELL_EQUIP = 4007,
    CMD_SELL_ITEM = 4008,
    CMD_OPEN_BOX = 4010,
    CMD_SELL_ALL = 4011,
    CMD_EQUIP_RECONVER = 4012,
    CMD_GENERALS_CHIP_RECONVER = 4013,
    CMD_ITEM_USE = 4015,
    CMD_EQUIP_CHANGE = 4009,
    CMD_EQUIP_REFINE = 4014,
    CMD_ALL_COMMON_INSTANCE = 5001,
    CMD_ALL_ELITE_INSTANCE = 5002,
    CMD_ELITE_BUY_COUNT = 5006,
    CMD_STAR_AWARD = 5004,
    CMD_QUICK_FIGHT = 5005,
    CMD_HERO_INSTANCE = 5003,
    CMD_HERO_BUY_COUNT = 5007,
    CMD_STAR_COMMON_RANK = 5008,
    CMD_STAR_ELITE_RANK = 5009,
    CMD_ALL_TECHNOLOGY = 6001,
    CMD_TECH_STRENGTHEN = 6002,
    CMD_TECH_UPGRADE = 6003,
    CMD_TECH_RESET_BY_DIAMOND = 6005,
    FIEF_GET_ALL = 7001,
    FIEF_NPC_FIGHT = 7002,
    FIEF_SOW_SEED = 7003,
    FIEF_REMOVE_SEED = 7004,
    FIEF_GAIN = 7005,
    FIEF_SEARCH = 7006,
    FIEF_DEFEND_RECORD = 7007,
    FIEF_ROB_FIGHT = 7008,
    FIEF_ROB_RESULT = 7009,
    FIEF_SHARE = 7010,
    FIEF_RED_PACKET_LIST = 7011,
    FIEF_CHACK_PACKET_DETAIL = 7012,
    FIEF_ROB_PACKET = 7013,
    FIEF_PUSH_PACKET = 7014,
    MAIN_MISSION_TALK_FINISH = 8001,
    MAIN_MISSION = 8002,
    RECEIVE_MISSION = 8003,
    GET_ALL_OTHER_MISSION = 8004,
    OTHER_MISSION_REWARD = 8005,
    MISSION_DAILY = 8006,
    MISSION_DAILY_REWARD = 8007,
    MISSION_DAILY_PUSH = 8008,
    ARENA_INIT = 9001,
    ARENA_CHANGE_ENEMY = 9002,
    ARENA_BATTLE = 9003,
    ARENA_RANK_LIST = 9004,
    ARENA_RECORD = 9005,
    ARENA_BATTLE_RESULT = 9006,
    ARENA_RESET_CD = 9007,
    ARENA_BUY_COUNT = 9008,
    ARENA_NEED_REFRESH = 9009,
    SKY_LADDER_SEARCH = 9010,
    SKY_LADDER_SEARCH_CANCEL = 9011,
    SKY_LADDER_SEARCH_SUCCESS = 9012,
    SKY_LADDER_RANK = 9013,
    SKY_LADDER_INIT = 9014,
    SKY_LADDER_BATTLE_RESULT = 9015,
    SKY_LADDER_BUY_MATCH_COUNT = 9016,
    SKY_LADDER_HEART_BEAT = 9017,
    SKY_LADDER_LOCAL_RANK = 9018,
    ARENA_FIRST_PLAYER = 9020,
    MAIL_ALL = 10001,
    MAIL_READ = 10002,
    MAIL_GET_EXTRA = 10003,
    MAIL_RECEIVE = 10004,
    MAIL_DELETE = 10005,
    STORE_CHECK = 11003,
    STORE_REFRESH = 11001,
    STORE_BUY = 11002,
    STORE_CHECK_STATE = 11005,
    STORE_BLACK_BUSINESSMAN = 11004,
    STORE_GROCERY_LIST = 11010,
    STORE_GROCERY_PURCHASE = 11011,
    PROVING_LIST = 12001,
    PROVING_FIGHT = 12002,
    PROVING_COUNT_BUY = 12003,
    PROVING_STAGE_WIPE = 12004,
    /// <summary>
    /// These two codes belong numerically to the 5xxx block even though they are declared among the
    /// 12xxx and 13xxx codes; 5010 and 5011 sit just past the 5001 to 5009 codes above.
    /// </summary>
    TACTICS_LIST = 5010,
    TACTICS_BUY_COUNT = 5011,
    GUIDE_INIT = 13001,
    GUIDE_FINISH = 13002,
    NOTICE = 14001,
    NOTICE_ROLL = 19001,
    EXPLORE_INIT = 16001,
    EXPLORE_CONFIRM = 16002,
    EXPLORE_GET_FORMATION = 16003,
    EXPLORE_SAVE_FORMATION = 16004,
    EXPLORE_CHANGE_GUIDE = 16005,
    EXPLORE_RESET = 16006,
    EXPLORE_FIGHT = 16007,
    EXPLORE_OPEN_BOX = 16008,
    EXPLORE_BUY_COUNT = 16009,
    EXPLORE_BUY_ITEM = 16010,
    VIP_GIFT_LIST = 15001,
    VIP_GIFT_BUY = 15002,
    CHANNEL_SHIELD_LIST = 17001,
    CHANNEL_SHIELD_PLAYER = 17003,
    CHANNEL_UNSHIELD_PLAYER = 17004,
    CHANNEL_SEND_CHAT = 17002,
    CHANNEL_PUBLIC_COUNT = 17005,
    CONTACTS_LIST = 18001,
    CONTACTS_WISH_LIST = 18002,
    CONTACTS_CONFIRML_LIST = 18004,
    CONTACTS_ADD = 18005,
    CONTACTS_ADD_NICK = 18013,
    CONTACTS_REMOVE = 18006,
    CONTACTS_GIVE_STRENGTH = 18007,
    CONTACTS_GET_STRENGTH = 18008,
    CONTACTS_GET_ALL_STRENGTH = 18014,
    CONTACTS_CHECK = 18009,
    CONTACTS_REFUSE_ADD = 18011,
    CONTACTS_ACCEPT_ADD = 18010,
    CONTACTS_RECOMMEND_LIST = 18003,
    CONTACTS_UPDATE = 18012,
    COUPON_EXCHANGE = 20001,
    IAP_VERIFY_IOS = 21001,
    IAP_SDK_GET_TRANSACTION_ID = 21002,
    IAP_SDK_TRANSACTION_CHECK = 21003,
    IAP_SDK_TRANSACTION_FINISHED = 21004,
    IAP_VIRGIN_LIST = 21005,
    Tencent_Query = 21006,
    Tencent_Verify = 21007,
    IAP_ITEM_ORDER = 21008,
    SOCIETY_STATE_CHECK = 22026,
    SOCIETY_LIST = 22001,
    SOCIETY_APPLY = 22002,
    SOCIETY_REVOKE = 22003,
    SOCIETY_CREATE = 22004,
    SOCIETY_DISBAND = 22014,
    SOCIETY_SEARCH = 22005,
    SOCIETY_CHECK = 22006,
    SOCIETY_QUIT = 22007,
    SOCIETY_APPLY_LIST = 22018,
    SOCIETY_APPLY_ACCEPT = 22019,
    SOCIETY_APPLY_REFUSE = 22020,
    SOCIETY_UPGRADE_MEMBER = 22015,
    SOCIETY_REMOVE_MEMBER = 22021,
    SOCIETY_DONATE = 22008,
    SOCIETY_SETTING = 22022,
    SOCIETY_EDIT_NOTICE = 22016,
    SOCIETY_CHECK_DONATE = 22028,
    SOCIETY_CHECK_LOG = 22027,
    SOCIETY_MEMBER_BE_REMOVED = 22046,
    SOCIETY_PUSH_JOIN_SUCCESS = 22048,
    SOCIETY_CONTRIBUTE_LIST = 22049,
    SOCIETY_CHANGE_FLAG = 22050,
    SOCIETY_CHANGE_JOB = 22051,
    SOCIETY_CLASS_NAME = 22052,
    SOCIETY_INVITE = 22053,
    SOCIETY_INVITE_LIST = 22054,
    SOCIETY_INVITE_ANSWER = 22055,
    SOCIETY_TECH_CHECK = 22056,
    SOCIETY_TECH_CONTRIBUTE_CHECK = 22057,
    SOCIETY_TECH_CONTRIBUTE_DO = 22058,
    SOCIETY_SHOP_INIT = 22059,
    SOCIETY_SHOP_BUY = 22060,
    SOCIETY_SHOP_IMPORT = 22061,
    SOCIETY_MINE_INIT = 22062,
    SOCIETY_MINE_COLLECT = 22063,
    SOCIETY_KICK_LEADER = 22064,
    ACTIVITY_FIRST_CHARGE_INIT = 23001,
    ACTIVITY_FIRST_CHARGE_GET = 23002,
    ACTIVITY_CHECK = 23003,
    ACTIVITY_BUY_FUND = 23004,
    ACTIVITY_NORMAL_GET = 23005,
    ACTIVITY_FUND_GET = 23006,
    ACTIVITY_WELFARE_GET = 23007,
    ACTIVITY_SHARE_GET = 23008,
    ACTIVITY_GIFT_INIT = 23009,
    ACTIVITY_GIFT_BUY = 23010,
    ACTIVITY_VIP_GIFT_INIT = 23011,
    ACTIVITY_VIP_GIFT_BUY = 23012,
    ACTIVITY_SEVEN_INIT = 23013,
    ACTIVITY_SEVEN_DAY_AWARD = 23014,
    ACTIVITY_SEVEN_BUY_HALF = 23015,
    ACTIVITY_SEVEN_ACHIEVEMENT = 23016,
    ACTIVITY_GET_WELCINE_OLD = 23017,
    ACTIVITY_EXCHANGE_GET = 23018,
    ACTIVITY_ONLINE_CHECK = 23019,
    ACTIVITY_ONLINE_GET = 23020,
    ACTIVITY_SOCIETY_BUFF = 23021,
    TITLE_HAVES = 24001,
    TITLE_CHANGE = 24002,
    TITLE_LOOK = 24003,
    TITLE_NEW = 24004,
    TITLE_REPLACE = 24005,
    ACHIEVEMENT_HAVES = 25001,
    ACHIEVEMENT_REWARD = 25002,
    ACHIEVEMENT_FINISH = 25003,
    RANKING_LEVEL = 25101,
    RANKING_WAR = 25102,
    RANKING_ARMY = 25103,
    RANKING_HERO = 25104,
    RANKING_CHECK = 25105,
    RANKING_JADE_SOCIETY = 25106,
    JADE_INIT = 26001,
    JADE_EXIST = 26002,
    JADE_CHECK_PAGE = 26003,
    JADE_TABLE_SIT = 26004,
    JADE_TABLE_LEAVE = 26005,
    JADE_TABLE_READY = 26006,
    JADE_TABLE_READY_CANCEL = 26007,
    JADE_TABLE_START = 26008,
    JADE_TABLE_KICK = 26009,
    JADE_TABLE_PLAYER_SIT = 26010,
    JADE_TABLE_PLAYER_READY = 26011,
    JADE_TABLE_PLAYER_CANCEL_READY = 26012,
    JADE_TABLE_PLAYER_LEAVE = 26013,
    JADE_TABLE_ROB_SEAT = 26014,
    JADE_TABLE_ROB_PLAYER = 26015,
    JADE_TABLE_ROB_RESULT = 26016,
    JADE_TABLE_BE_ROB = 26017,
    JADE_TABLE_BE_ROB_SEAT = 26018,
    JADE_GET = 26019,
    JADE_ENTER_LOBBY = 26020,
    JADE_GET_REFRESH = 26021,
    JADE_PUSH_SELF_COMPOSE = 26022,
    JADE_PUSH_OTHER_COMPOSE = 26023,
    JADE_SELF_COMPOSE_AWARD = 26024,
    JADE_PUSH_RECORD = 26025,
    JADE_COMPOSE_ONCE = 26026,
    JADE_ROB_COUNT_BUY = 26027,
    JADE_ROB_CD_RESET = 26028,
    JADE_TRACK = 26029,
    MINE_ONE = 27000,
    MINE_PLAYER_STATE = 27001,
    MINE_HOLE_UPDATE = 27002,
    MINE_HOLE_CHECK = 27010,
    MINE_HOLE_OCCUPY = 27011,
    MINE_HOLE_ATTACK = 27012,
    MINE_HOLE_GUARD_HIRE = 27013,
    MINE_HOLE_GUARD_FIRE = 27014,
    MINE_HOLE_LEAVE = 27015,
    MINE_LEAVE = 27016,
    MINE_FIGHT_END_EARLY = 27017,
    MINE_RANK = 27020,
    MINE_LOG = 27030,
    GLOBAL_SETTING = 30000,
    GLOBAL_INSTANCE_STATE = 30001,
    PYRAMID_CODE_CREATE = 31001,
    PYRAMID_CODE_VERIFY = 31002,
    PYRAMID_CODE_BIND = 31003,
    PYRAMID_BIND_STATE = 31004,
    PYRAMID_CHILD_LIST = 31005,
    PYRAMID_PARENT_REWARD_LIST = 31006,
    PYRAMID_GET_REWARD = 31007,
    GLOBAL_EVENT_PUST = 30002,
    GLOBAL_ITEM_STATUS_PUST = 30010,
    /// <summary>
    /// 32767 is short.MaxValue, the largest value any member here has; a code above it would no
    /// longer fit a signed 16-bit field.
    /// </summary>
    CENTER_LOGIN = 32767,
    VIETNAM_FB_SHARE_SUCCESS = 32001,
    VIETNAM_FB_SHARE_AWARD = 32002,
    VIETNAM_FB_SHARE_CHECK = 32003,
    /// <summary>
    /// Numerically this falls inside the 9xxx block, after ARENA_FIRST_PLAYER = 9020, although it
    /// is declared last; new 9xxx codes have to avoid 9999.
    /// </summary>
    CMD_HEART_BEAT = 9999
}

public delegate void CellSelectedCallBack(int selfIndex);

/// <summary>
/// The channels are numbered 0 through 44 without gaps and NONE is -1. default(ChannelType) is
/// therefore 0, the first listed channel, not NONE, so a field meant to start unset has to be
/// assigned NONE.
/// </summary>
public enum ChannelType
{
    Channel_IxteTro_Official = 0,
    Channel_Laohu_Official = 1,
    Channel_Laohu_Jailbreak = 2,
    Channel_TongBu_Jailbreak = 3,
    Channel_Baidu_Jailbreak = 4,
    Channel_PP_Jailbreak = 5,
    Channel_DJ_Jailbreak = 6,
    Channel_Kuaiyong_Jailbreak = 7,
    Channel_XY_Jailbreak = 8,
    Channel_iTools_Jailbreak = 9,
    Channel_AS_Jailbreak = 10,
    Channel_Haima_Jailbreak = 11,
    Channel_iApple_Jailbreak = 12,
    Channel_eFun_iOS = 13,
    Channel_VTC_iOS = 14,
    Channel_ElroTor_iOS = 15,
    Android_UC = 16,
    Android_360 = 17,
    Android_Dangle = 18,
    Android_Baidu = 19,
    Android_Xiaomi = 20,
    Android_Oppo = 21,
    Android_Laohu = 22,
    Android_Wandoujia = 23,
    Android_Anzhi = 24,
    Android_Tencent = 25,
    Android_37Wan = 26,
    Android_YingYongHui = 27,
    Android_MuZhiWan = 28,
    Android_PPS = 29,
    Android_JinLi = 30,
    Android_YaoWan = 31,
    Android_ZHZW = 32,
    Android_YiWan = 33,
    Android_KuPai = 34,
    Android_StarGame = 35,
    Android_JiFeng = 36,
    Android_Efun = 37,
    Android_Vtc = 38,
    Android_ElroTor_Google = 39,
    Android_ElroTor_Asus = 40,
    Android_Ralvilor = 41,
    Channel_Normal = 42,
    Channel_OurGame = 43,
    Channel_ralviLor_iOS = 44,
    NONE = -1
}

public enum ColorCorrectionMode
{
    Simple,
    Advanced
}

public enum DialogType
{
    DIALOG_TYPE_DEFAULT,
    DIALOG_TYPE_STAGE
}

/// <summary>
/// Implicit numbering gives ITEM = 1, DIAMOND = 2, MONEY = 3. DrawType numbers its members
/// differently (Money = 1, Diamond = 2), so casting the integer from one enum to the other turns
/// DrawType.Money into DrawCostType.ITEM; convert by name, not by value.
/// </summary>
public enum DrawCostType
{
    ITEM = 1,
    DIAMOND,
    MONEY
}

/// <summary>
/// Money = 1, Diamond = 2, Holy = 3; zero has no member.
/// </summary>
public enum DrawType
{
    Money = 1,
    Diamond,
    Holy
}

public enum ECVersionType
{
    E_VERSION_TYPE_OUT,
    E_VERSION_TYPE_OUT_TEST,
    E_VERSION_TYPE_IN,
    E_VERSION_TYPE_IN_TEST
}

public enum EResLoadType
{
    E_RESLOAD_TYPE_STATIC,
    E_RESLOAD_TYPE_DYNAMIC,
    E_RESLOAD_TYPE_DYNAMIC_PART,
    E_RESLOAD_TYPE_FILE
}

/// <summary>
/// EBegin is 0 and ESucess is 16, the last member; each of the fifteen members in between, 1 to 15,
/// names a failure point. A status strictly between the two therefore marks an error.
/// </summary>
public enum EResourceLoaderStatus
{
    EBegin,
    ECreateDirectoryError,
    ELoadLocalConfigError_1,
    ELoadPackageConfigError_1,
    ELoadPackageConfigError_2,
    ECopyPackageError,
    ECopyPackageError_2,
    ECopyPackageError_3,
    ELoadLocalConfigError_2,
    ELoadLocalConfigError_3,
    ECheckLocalPackageError,
    ELoadServerConfigError,
    EDownloadPackageError,
    EDownloadPackageWriteFileError,
    ESaveConfigError,
    ENotDownloadSucess,
    ESucess
}

/// <summary>
/// CARD_QUALITY takes the value 3 from its position and E_SORT_MORALE takes 4. Inserting a member
/// earlier shifts both, so any stored or transmitted sort value would change meaning.
/// </summary>
public enum ESortType
{
    E_SORT_INTELLIGENCE,
    E_SORT_STRENGTH,
    E_SORT_TROOPS,
    CARD_QUALITY,
    E_SORT_MORALE
}

public enum E_BattleGeneralsStatus
{
    Normal,
    ActiveSkill,
    Silence,
    Vertigo,
    Death
}

/// <summary>
/// NULL is 0, so a fresh value reads as NULL; the remaining eight states run 1 to 8 in declared
/// order.
/// </summary>
public enum EquipRecommendState
{
    NULL,
    Already_Wear,
    Not_Wear_Wearable,
    Not_Wear_Limit,
    Need_Equip,
    Need_Equip_Compose_Wearable,
    Need_Equip_Compose_Limit,
    Need_Material_Wearable,
    Need_Material_Limit
}

public enum FiefRoleType
{
    PLAYER,
    NPC
}

public enum FirstBattleGeneralType
{
    SELF = 1,
    ENEMY
}

/// <summary>
/// NULL is 1, not 0, so default(FormatModelTitleType) is an unnamed 0 rather than NULL; NAME = 2
/// and HP_AND_MORALE = 3.
/// </summary>
public enum FormatModelTitleType
{
    NULL = 1,
    NAME,
    HP_AND_MORALE
}

public enum GameQuality
{
    low,
    middle,
    high
}

/// <summary>
/// UNKNOW = 0, MALE = 1, FEMALE = 2. SexType numbers the sexes differently (Female = 0, Male = 1).
/// Casting SexType.Male (1) to Gender gives MALE, but SexType.Female (0) gives UNKNOW.
/// </summary>
public enum Gender
{
    UNKNOW,
    MALE,
    FEMALE
}

/// <summary>
/// WEI through QUN are 1 to 4 and ALL is 5. ALL is an ordinary member, not a combination of bits,
/// so testing for it is an equality check.
/// </summary>
public enum GeneralCamp
{
    GENERAL_CAMP_WEI = 1,
    GENERAL_CAMP_SHU,
    GENERAL_CAMP_WU,
    GENERAL_CAMP_QUN,
    GENERAL_CAMP_ALL
}

public enum GeneralClassify
{
    GENERAL_CLASSIFY_CARD = 1,
    GENERAL_CLASSIFY_FUSHANG
}

/// <summary>
/// ALL is 0 here and is also the default, while MALE = 1 and FEMALE = 2 line up with Gender's
/// values.
/// </summary>
public enum GeneralGender
{
    ALL,
    MALE,
    FEMALE
}

/// <summary>
/// POSITION_1 to POSITION_5 equal 1 to 5, matching the digit in each name. GENERAL_POSITION_NONE is
/// an alias of IDLE, both 0, so either name may come back from ToString for 0, and a switch cannot
/// list both as separate cases.
/// </summary>
public enum GeneralPosition
{
    IDLE,
    POSITION_1,
    POSITION_2,
    POSITION_3,
    POSITION_4,
    POSITION_5,
    GENERAL_POSITION_NONE = IDLE
}

public enum GeneralQuality
{
    GENERAL_QUALITY_1 = 1,
    GENERAL_QUALITY_2,
    GENERAL_QUALITY_3,
    GENERAL_QUALITY_4,
    GENERAL_QUALITY_5
}

public enum GeneralStatus
{
    GENERAL_STATUS_NULL,
    GENERAL_STATUS_IDLE,
    GENERAL_STATUS_MOVE,
    GENERAL_STATUS_NAVIGATION,
    GENERAL_STATUS_ATTACK,
    GENERAL_STATUS_DIE
}

public enum GeneralType
{
    GENERAL_TYPE_YONG = 1,
    GENERAL_TYPE_JIANG,
    GENERAL_TYPE_ZHI,
    GENERAL_TYPE_CE
}

public enum GeneralType2
{
    Physical = 1,
    Magic,
    Defense,
    Assist
}

public enum GWStageType
{
    CommonStage = 1,
    EliteStage,
    HeroInstance
}

public enum GWType
{
    Description = 1,
    Stage,
    Page
}

public enum IAPItemType
{
    MonthCard = 1,
    Diamond
}

/// <summary>
/// LANG_CHINESE and Lang_cn are aliases of Lang_zhCN, all 0, so a switch cannot list them as
/// separate cases and ToString on 0 may return any of the three names; Lang_en is 2.
/// </summary>
public enum LangType
{
    Lang_zhCN,
    Lang_zhTW,
    Lang_en,
    LANG_CHINESE = Lang_zhCN,
    Lang_cn = Lang_zhCN
}

public enum MineQuality
{
    Normal = 1,
    Rare
}

public enum MineralType
{
    Null,
    Gold,
    Diamond,
    Chip
}

public enum NavTarget
{
    None,
    Mission,
    SkyLadder
}

public enum NoticeType
{
    Common,
    Urgent,
    NoticeTypeStatic,
    NoticeTypeDynamic
}

/// <summary>
/// Called with the table and a row index, and returns the cell for that index.
/// </summary>
public interface OWTableViewDelegate
{
    OWTableViewCell ConfigCellAtTable(OWTableView table, int index);
}


public delegate void OnDelegateWithBool(bool b);

public delegate void OnDelegateWithFloat(float f);

public delegate void OnDelegateWithGO(GameObject go);

public delegate void OnDelegateWithGOInt(GameObject parent, int n);

public delegate void OnDelegateWithInt(int n);

public delegate void OnDelegateWithInt2(int m, int n);

/// <summary>
/// The optional parameter lets callers invoke the delegate with no argument, which passes null, so
/// handlers must accept a null item.
/// </summary>
public delegate void OnDelegateWithItem(CItem item = null);

public delegate void OnDelegateWithLong(long ln);

public delegate void OnDelegateWithNoArgs();

public delegate void OnDelegateWithPGFamousItem(PGFamousItem item);

public delegate void OnDelegateWithStr(string str);

public delegate void OnDelegateWithVector2(Vector2 delta);

public delegate void OnEventCallback(string result);

/// <summary>
/// Takes the platform's WWW request object, so a handler reads the outcome through its error, text
/// and bytes properties.
/// </summary>
public delegate void OnHttpEventCallback(WWW www);

public enum OtherMissionFinishType
{
    LEVEL = 1,
    PVE_STAGE,
    FIEF_COUNT,
    FIEF_ROB_COUNT,
    CARD,
    CARD_STAR,
    CARD_QUALITY_LEVEL,
    CARD_COLLECT
}

/// <summary>
/// The values step by 5 (5, 10, 15) rather than running 0 to 2, so they cannot index a
/// three-element array directly.
/// </summary>
public enum PGExploreHideId
{
    Hide1 = 5,
    Hide2 = 10,
    Hide3 = 15
}

public enum PGFiefType
{
    OWN = 1,
    ENEMY
}

public enum PGTechnologyType
{
    WEAPON = 1,
    ARMOUR,
    SHIELD,
    SPECIAL
}

/// <summary>
/// The values are declared out of order (1, 3, 2, 6) and no member has 0, 4 or 5, so casting any of
/// those integers gives an unnamed PlatformType.
/// </summary>
public enum PlatformType
{
    Platform_IOS_jailbreak = 1,
    Platform_IOS_Official = 3,
    Platform_Anroid = 2,
    Platform_WP = 6
}

public enum PreResourceType
{
    PreGameObject = 1,
    PreAudioClip
}

/// <summary>
/// Six grades, from GRAY = 1 to RED = 6. GeneralQuality has only five (1 to 5), so QualityType.RED
/// cast to GeneralQuality has no named counterpart.
/// </summary>
public enum QualityType
{
    QUALITY_TYPE_GRAY = 1,
    QUALITY_TYPE_GREEN,
    QUALITY_TYPE_BLUE,
    QUALITY_TYPE_PURPLE,
    QUALITY_TYPE_ORANGE,
    QUALITY_TYPE_RED
}

/// <summary>
/// The body nodes run 0 to 14. ROLE_NODE_CAMERA restarts the numbering at 100, so TARGET = 101,
/// COUNT = 102 and MAX = 103. COUNT's value is therefore 102, not the number of body nodes (15).
/// </summary>
public enum RoleNodeType
{
    ROLE_NODE_NULL,
    ROLE_NODE_HEAD,
    ROLE_NODE_BODY,
    ROLE_NODE_HAND_L,
    ROLE_NODE_HAND_R,
    ROLE_NODE_FOOT,
    ROLE_NODE_FOLLOW_HEAD,
    ROLE_NODE_FOLLOW_BODY,
    ROLE_NODE_FOLLOW_HAND_L,
    ROLE_NODE_FOLLOW_HAND_R,
    ROLE_NODE_FOLLOW_FOOT,
    FOOT_STAY,
    ARM_L_FOLLOW,
    ARM_R_FOLLOW,
    HEAD_TOP,
    ROLE_NODE_CAMERA = 100,
    ROLE_NODE_TARGET,
    ROLE_NODE_COUNT,
    ROLE_NODE_MAX
}

/// <summary>
/// Off = 0, middle = 1, high = 2, normal = 3, so numeric comparison ranks normal above high;
/// GameQuality, by contrast, runs low = 0, middle = 1, high = 2.
/// </summary>
public enum RPGEffectType
{
    Off,
    middle,
    high,
    normal
}

public enum RPGPlayerStatus
{
    RPGPLAYER_STATUS_NULL,
    RPGPLAYER_STATUS_MOVE,
    RPGPLAYER_STATUS_IDLE
}

public enum SDKInfoType
{
    ConfigFile,
    ChannelCode,
    ChannelAppId,
    BundleIdentifier
}

/// <summary>
/// The row count, each row's height and each row's GameObject are requested through separate calls,
/// so rows need not share a height.
/// </summary>
public interface SSScrollViewDataDelegate
{
    int NumberOfRows();

    float HeightForRowAtIndex(int index);

    GameObject CellForRowAtIndex(int index);
}


/// <summary>
/// Female = 0 and Male = 1, the reverse of the pairing a cast to Gender would need.
/// </summary>
public enum SexType
{
    Female,
    Male
}

public enum SkillPlayStatus
{
    SKILL_PLAY_STATUS_IDLE = 1,
    SKILL_PLAY_STATUS_PLAYING,
    SKILL_PLAY_STATUS_CDING
}

public enum SkyLadderNameType
{
    SELECT = 1,
    OTHER
}

/// <summary>
/// cmd arrives as a plain int, not CMD, so a handler casts it to compare with CMD members, and
/// values with no CMD member can still reach it. The state parameter uses SocketStatus, not
/// SocketConnectStatus.
/// </summary>
public interface SocketClassListener
{
    void OnSocketReceive(int cmd, byte[] data);

    void OnSocketStatus(int tag, SocketStatus state);
}

/// <summary>
/// SUCCESS is 2 here, while CONNECT_SUCCESS is 1 in SocketStatus, so the two enums cannot be
/// converted into each other by casting their values.
/// </summary>
public enum SocketConnectStatus
{
    SOCKET_CONNECT_NULL,
    SOCKET_CONNECT_ING,
    SOCKET_CONNECT_SUCCESS,
    SOCKET_CONNECT_FAIL
}

public enum SocketStatus
{
    SOCKET_STATUS_NULL,
    SOCKET_STATUS_CONNECT_SUCCESS,
    SOCKET_STATUS_CONNECT_FAIL,
    SOCKET_STATUS_SEND_SUCCESS,
    SOCKET_STATUS_SEND_FAIL,
    SOCKET_STATUS_DISCONNECTION
}


public enum UIArmyState
{
    NORMAL = 1,
    VIEW_ACCOMPANY,
    VIEW_CARD
}

public enum UIEquipDetailType
{
    Strengthen = 1,
    Refine
}

/// <summary>
/// Battle = 1 through Arena = 4; zero has no member.
/// </summary>
public enum UIFormationType
{
    Battle = 1,
    JUST_SET,
    Explore,
    Arena
}
