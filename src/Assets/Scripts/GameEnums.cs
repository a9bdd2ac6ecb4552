// Game enums the scripts use that the decompiled Assembly-CSharp.cs lacks.

public enum ArmyStatus
{
    /// <summary>
    /// Statuses start at 1, so an ArmyStatus field never assigned holds 0, which names no status;
    /// Enum.IsDefined returns false for it.
    /// </summary>
    ARMY_STATUS_IDLE = 1,
    ARMY_STATUS_MOVE = 2,
    ARMY_STATUS_NAVIGATION = 3,
    ARMY_STATUS_ATTACK = 4,
    ARMY_STATUS_DIE = 5
}

public enum ArmyType
{
    /// <summary>
    /// ARMY_TYPE_ALL takes 0, the value of default(ArmyType), so a field never assigned reads as
    /// ARMY_TYPE_ALL rather than as any of the three kinds at 1 to 3.
    /// </summary>
    ARMY_TYPE_ALL = 0,
    ARMY_TYPE_QIANG = 1,
    ARMY_TYPE_GONG = 2,
    ARMY_TYPE_QI = 3
}

public enum BattleGeneralType
{
    BATTLE_GENERAL_SELF = 1,
    BATTLE_GENERAL_FRIEND = 2,
    BATTLE_GENERAL_ENEMY_AI = 3,
    BATTLE_GENERAL_ENEMY_REAL = 4
}

public enum ErrorCode
{
    /// <summary>
    /// The single member is 0, the default of the type, so an ErrorCode that was never set already
    /// equals ERROR_SUCCESS; the same holds for LogTYPE.INFO and State.STATE_SUCCESS.
    /// </summary>
    ERROR_SUCCESS = 0
}

public enum LogTYPE
{
    INFO = 0
}

public enum NoticePriorityType
{
    NoticePriorityTypeFloat = 1
}

// What a player in the city reported last (OtherRoleMoveInfo): a move (CMD_ROLE_MOVE) or a stop (CMD_ROLE_MOVE_STOP)
public enum RoleMoveType
{
    ROLE_MOVE = 1,
    ROLE_MOVE_STOP = 2
}

public enum State
{
    STATE_SUCCESS = 0
}

/// <summary>
/// With no members, a value of this type can only come from casting an int, and ToString prints the
/// bare number; the same goes for the other member-less enums in this file.
/// </summary>
public enum WS3dNpcType
{
}

public enum WSAchieveWayStageType
{
    Common = 1,
    Elite = 2
}

public enum WSAchieveWayType
{
    // stages: the way type that UIEquipRecommendDetailGet and PlayerInfo.CheckEquipRecommendState read as 2
    ACHIEVEWAY_STAGE = 2
}

public enum WSActivityType
{
    /// <summary>
    /// Values run from 1 to 23 with no gaps, so a number read from data outside that range still
    /// casts to WSActivityType but has no name.
    /// </summary>
    Normal_Charge = 1,
    Normal_Level = 2,
    Normal_Seven = 3,
    Normal_Consume = 4,
    Rank_Arena = 5,
    Rank_Skyladder = 6,
    Fund_Grow = 7,
    Fund_Welfare = 8,
    Share_Wx = 9,
    Exchange = 10,
    Describe_Thank = 11,
    Old_User_Return = 12,
    Normal_Count_Common_Stage = 13,
    Normal_Count_Elite_Stage = 14,
    Normal_Count_Arena = 15,
    Normal_Count_SkyLadder = 16,
    Normal_Count_SkyLadder_Win = 17,
    Normal_Count_Store_Refresh = 18,
    Server_Charge_Once = 19,
    Society_Charge = 20,
    Normal_Count_Jade_Compose = 21,
    Normal_Count_Jade_Rob = 22,
    Normal_Charge_Continue = 23
}

public enum WSBuffEffectStrType
{
    NONE = 0,
    ONLY_TEXT = 1,
    TEXT_AND_NUM = 2
}

public enum WSConditionProgressType
{
    By_Server = 1,
    By_Client = 2
}

public enum WSConditionType
{
    Role_Level = 1,
    Role_Power = 2,
    Stage_Common = 3,
    Stage_Common_Star = 4,
    Stage_Elite_Star = 5,
    Stage_Hero = 6,
    Stage_Explore = 7,
    Equip_Wear = 8,
    Equip_Upgrade = 9,
    Equip_Refine = 10,
    Arena_Rank = 11,
    Store_Refresh = 12,
    Sky_Ladder_Count = 13,
    Sky_Ladder_Level = 14,
    Society_Contribute = 15,
    Society_Harm = 16,
    Society_Boss = 17,
    Tech_Qiang = 18,
    Tech_Gong = 19,
    Tech_Qi = 20,
    Famous_Count = 21,
    Famous_Level = 22,
    Fief_Sow = 23,
    Fief_Search = 24,
    Fief_Rob = 25
}

/// <summary>
/// Because Token and the four names below all hold 4, Enum.GetValues yields 4 five times and
/// ToString of 4 may print any of those names; compare numbers, never names.
/// </summary>
public enum WSEquipType
{
    Weapon = 1,
    Armor = 2,
    Cloak = 3,
    Token = 4,
    // older names of the last slot: the game's loops over the four slots end at any of them
    Horse = 4,
    Jewelry = 4,
    Shoes = 4,
    Tail = 4
}

public enum WSExploreStageType
{
    NORMAL = 1,
    HIDE = 2
}

/// <summary>
/// WEI, SHU and WU are 1 to 3 here, 2 to 4 in WSSkillTargetType2 and 3 to 5 in WSTalentScopeType,
/// so a cast between them changes the name: (WSSkillTargetType2)WSFamousType.SHU is WEI.
/// </summary>
public enum WSFamousType
{
    WEI = 1,
    SHU = 2,
    WU = 3
}

public enum WSFiefQuality
{
}

public enum WSFiefUpgradeCosttype
{
}

public enum WSFirstBattleSkillType
{
    SELF = 1,
    TARGET = 2,
    ALL_SELF = 3,
    ALL_ENEMY = 4
}

public enum WSGuideType
{
    FIRST_BATTLE = 1,
    CARD_DRAW_1 = 2,
    STAGE_2 = 3,
    ARMY_EDIT = 4,
    CARD_DRAW_2 = 5,
    STAGE_3 = 6,
    ARMY_EQUIP = 7,
    STAGE_4 = 8,
    CARD_UPGRADE = 9,
    EQUIP_UPGRADE = 10,
    MISSION_TALK = 11,
    MISSION_BATTLE = 12,
    MISSION_AWARD = 13,
    GENERAL_4 = 14,
    EQUIP_COMPOSE = 15,
    STAGE_EQUIP = 16,
    STAGE_ACTIVITY = 17,
    STAGE_SPECIAL = 18,
    TECH = 19,
    FIEF = 20,
    ARENA = 21,
    FAMOUS = 22,
    MONEY_TREE = 23,
    CHANGE_MODEL = 24,
    Tactics = 25
}

public enum WSHelpType
{
    General_Battle = 1,
    General_Upgrade = 2,
    General_Upquality = 3,
    General_Accompany = 4,
    Equip_New = 5,
    Equip_Upgrade = 6,
    Equip_Compose = 7,
    Mission_Day = 8,
    Mission_Other = 9,
    Stage_Normal = 10,
    Tech = 11
}

public enum WSJadeRecordType
{
}

public enum WSMissionType
{
    BATTLE = 1
}

public enum WSOpenType
{
    STAGE_ELITE = 1,
    STAGE_EQUIP = 2,
    STAGE_PROVING = 3,
    TECH = 4,
    FIEF = 5,
    ARENA = 6,
    SKY_LADDER = 7,
    EXPLORE = 8,
    SOCIETY = 9,
    FAMOUS = 10,
    TACTICS = 11,
    MONEY_TREE = 12,
    JADE = 13,
    MAIL = 14
}

public enum WSReconverType
{
    Strength = 1
}

public enum WSSeedType
{
    STONE = 1,
    DIAMOND = 2,
    CARD_SOUL = 3
}

public enum WSSkillTargetType
{
    TARGET_SELF = 1,
    TARGET_ENEMY = 2,
    TARGET_ALL = 3,
    SELF_FRIEND = 4,
    SELF_ENEMY = 5,
    SELF_ALL = 6
}

/// <summary>
/// A separate scale from WSSkillTargetType: the same number names different targets, for example 1
/// is TARGET_SELF there and ALL here.
/// </summary>
public enum WSSkillTargetType2
{
    ALL = 1,
    WEI = 2,
    SHU = 3,
    WU = 4,
    MALE = 5,
    FEMALE = 6,
    GONG = 7,
    QI = 8,
    QIANG = 9,
    FORCE_MAX = 10,
    INTELLECT_MAX = 11,
    TROOPS_MAX = 12,
    FAR_SELF = 13,
    FAR_ENEMY = 14,
    CLOSE_SELF = 15,
    CLOSE_ENEMY = 16
}

public enum WSSocietyContributeType
{
}

public enum WSSocietyTechNormalType
{
}

public enum WSStageType
{
    Normal = 1,
    Boss_Small = 2,
    Boss_Big = 3
}

public enum WSTalentActionType
{
    Null = 0,
    Stormhit = 1,
    Double = 2,
    HpDrink = 3,
    Parry = 4,
    StrikeBack = 5,
    HitOffset = 6
}

public enum WSTalentScopeType
{
    All = 1,
    Self = 2,
    Wei = 3,
    Shu = 4,
    Wu = 5,
    Male = 6,
    Female = 7,
    /// <summary>
    /// Gong, Qi and Qiang are 8, 9 and 10 here, while ArmyType has QIANG 1, GONG 2, QI 3 and
    /// WSSkillTargetType2 has GONG 7, QI 8, QIANG 9, so no fixed offset turns one of these enums
    /// into another.
    /// </summary>
    Gong = 8,
    Qi = 9,
    Qiang = 10
}

public enum WSTalentTargetType
{
    Self = 1
}

public enum WSTalentType
{
}

public enum WSTalkSide
{
    LEFT = 1
}

public enum WSTitleType
{
    INVALID = 0,
    CHENG_JIU = 1,
    TIAN_TI = 2,
    WU_SHUANG = 3,
    XI_TONG = 4,
    XIAN_SHI = 5
}

public enum WiEffectType
{
    T_EFFECT = 1,
    T_FLY = 2,
    T_WORD = 3,
    T_UP = 4,
    T_BACK = 5,
    T_COLOR = 6,
    T_PARTID = 7,
    T_ALL_EFFECT = 8,
    S_BULLET_P = 9,
    S_BULLET_P2 = 10,
    S_BULLET_L = 11,
    S_SCALE_TIME = 12,
    SHAKE = 13,
    CAMERA = 14
}

// Which money bars the top player-data panel shows; single kinds are bits, the upper-case names are sets.
[System.Flags]
public enum UserMoneyType
{
    /// <summary>
    /// Each single kind is its own bit, so a set is an OR of kinds and (set &amp; kind) != 0 tests
    /// membership: HONOR is 1 | 2 | 8 = 11, and 11 &amp; Honor gives 8, so Honor is in it.
    /// </summary>
    Money = 1,
    Diamond = 2,
    Strength = 4,
    Honor = 8,
    ArmyProvision = 16,
    LadderStone = 32,
    Oblation = 64,
    Wraith = 128,
    Contribute = 256,
    /// <summary>
    /// ArmyProvisions, with an s, is the set 1 | 2 | 16 = 19, and ArmyProvision is the single bit
    /// 16; HasFlag(ArmyProvisions) needs all three bits set.
    /// </summary>
    ArmyProvisions = Money | Diamond | ArmyProvision,
    JINBI_DIAMOND = Money | Diamond,
    JINBI_DIAMOND_TILI = Money | Diamond | Strength,
    GENERAL_INFO = Money | Diamond,
    /// <summary>
    /// HERO_EXP and JINBI_DIAMOND_TILI are both 7, just as GENERAL_INFO and JINBI_DIAMOND are both
    /// 3, so ToString of 7 or 3 may print either name and a switch cannot have a case for each.
    /// </summary>
    HERO_EXP = Money | Diamond | Strength,
    HONOR = Money | Diamond | Honor,
    MoneyHonour = Money | Honor,
    MONEY_SOUL = Money | Wraith,
    SKY_LADDER = Money | Diamond | LadderStone,
    WRAITH_STONE = Money | Diamond | Wraith,
    LX = Money | Diamond | Oblation
}
