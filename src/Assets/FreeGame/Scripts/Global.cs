/*
 * Settings the rest of the game reads, plus the interface helpers it shares. RESLOADTYPE decides,
 * per package, whether a path goes to an asset bundle or to Resources.Load. Officer ranks are
 * reduced by ToQuality to one of the quality tiers, and each sprite name is a fixed prefix joined
 * to that tier's colour word. Names and time texts go through Language.Get. The relative times and
 * countdowns measure against the server clock from Game.getGame().getTimeTag(), in milliseconds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using ixteTro;

/// <summary>
/// The game's settings (version, channel, language, paths, how resources are loaded)
/// and the small helpers the interface shares (colours, sprite names, names of types, time texts).
/// A desktop run loads everything from the Resources folder and takes its client config from this machine.
/// </summary>
public class Global
{
    #region settings

    // 测试版本: Default goes to the "TestLogin" chooser instead of "MainGame"
    public static bool TEST_VERSION = false;
    public static bool LOG = true;
    public static bool LOG_CMD = false;
    // false: every guide step counts as done
    public static bool GUIDE = true;
    public static bool SendStepToGA = false;
    public static bool IsFullPackage = true;

    public static ECVersionType E_VERSION_TYPE = ECVersionType.E_VERSION_TYPE_IN_TEST;
    /// <summary>
    /// FILE is neither of the two dynamic modes, so every IsDynamicLoad overload returns false and
    /// each package is read through Resources.Load with the slash-trimmed path.
    /// </summary>
    public static EResLoadType RESLOADTYPE = EResLoadType.E_RESLOAD_TYPE_FILE;

    // the channel the game is built for (Unity builds one per channel): the game's own account sign-in (LoginController:
    // sendLogin with user id and token), or the ChannelType that GAME_CHANNEL names (e.g. Android_Vtc)
    public static ChannelType Channel = (ChannelType)Enum.Parse(typeof(ChannelType), Environment.GetEnvironmentVariable("GAME_CHANNEL") ?? "Channel_OurGame");
    public static LangType Lang = LangType.Lang_zhCN;

    public static string AppId = "1";
    public static string AppKey = "ixtetro";
    public static string AppSecurityKey = "ixtetro";
    public static string eFunAppKey = string.Empty;
    public static string eFunFacebookLink = string.Empty;

    public static string ClientVersion = "1.0.0";
    public static int ResourceVersion = 0;

    public static string DeviceUID = string.Empty;

    // RPGEffectType value: 0 off, 1 middle, 2 high (PlayerPrefs "IxteTro_QualityType")
    public static int CurGameQuality = CommonDefine.GameQuality.HIGH;

    /// <summary>
    /// Any platform that is not the iPhone player, the desktop included, counts as Android here, so
    /// GetPlatformStr gives "android" on a desktop run.
    /// </summary>
    public static PlatformType Platform
    {
        get
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return PlatformType.Platform_IOS_Official;
            }
            return PlatformType.Platform_Anroid;
        }
    }

    #endregion

    #region paths

    public static string LOCAL_FILE_PATH_ROOT = "file://";
    public static string STREAM_FILE_PATH_ROOT = "file://";

    public static string FILE_USER_LOGIN = string.Empty;
    public static string PATH_CONFIG = string.Empty;
    public static string PACKAGE_RESOURCE_SOURCE_PATH = string.Empty;
    public static string PACKAGE_RESOURCE_TARGET_PATH = string.Empty;

    // set by LoginController once the account is known
    public static string FOLDER_USER = string.Empty;
    public static string FILE_USER_PRELUDE = string.Empty;

    // the client config (server list, versions, download urls) of a desktop run: Resources/client_config.xml
    public const string CLIENT_CONFIG_FILE = "client_config.xml";

    /// <summary>
    /// Null is stored as empty so GetPayInfo and other joins never format a null device id.
    /// </summary>
    public static void SetDeviceUID(string uid)
    {
        DeviceUID = uid == null ? string.Empty : uid;
    }

    /// <summary>
    /// Where the client config is fetched from, tried in order. Always this machine: the file in the Resources folder.
    /// </summary>
    public static List<string> GetConfigURLList()
    {
        List<string> list = new List<string>();
        // A single entry: LOCAL_FILE_PATH_ROOT, Application.dataPath and
        // "/Resources/client_config.xml" joined as one url, so the fetcher has one place to try.
        list.Add(LOCAL_FILE_PATH_ROOT + Application.dataPath + "/Resources/" + CLIENT_CONFIG_FILE);
        return list;
    }

    /// <summary>
    /// Urls of a file kept beside the client config (notices ...).
    /// </summary>
    public static string[] GetConfigPathList(string fileName)
    {
        return new string[] { LOCAL_FILE_PATH_ROOT + Application.dataPath + "/Resources/" + fileName };
    }

    public static string GetPlatformStr()
    {
        return Platform == PlatformType.Platform_Anroid ? "android" : "ios";
    }

    public static string GetSDKInfo(SDKInfoType type)
    {
        switch (type)
        {
            case SDKInfoType.ChannelCode:
                return Channel.ToString();
            case SDKInfoType.ChannelAppId:
                return AppId;
            case SDKInfoType.BundleIdentifier:
                return "com.ixtetro.game";
            default:
                return string.Empty;
        }
    }

    public static string GetPayInfo(string payId, string name, int count, int price, string transId)
    {
        // The device id is appended last; until SetDeviceUID runs it is empty and the string ends
        // in "deviceId=". The other values are joined as they are given, without escaping.
        return string.Format("payId={0}&name={1}&count={2}&price={3}&transId={4}&deviceId={5}", payId, name, count, price, transId, DeviceUID);
    }

    public static string GetShareInfoForEfun()
    {
        // With eFunFacebookLink left empty this gives just "link=".
        return string.Format("link={0}", eFunFacebookLink);
    }

    #endregion

    #region resource load type

    /// <summary>
    /// Whether resources come from downloaded asset bundles (false: Resources folder).
    /// </summary>
    public static bool IsDynamicLoad()
    {
        return RESLOADTYPE == EResLoadType.E_RESLOAD_TYPE_DYNAMIC || RESLOADTYPE == EResLoadType.E_RESLOAD_TYPE_DYNAMIC_PART;
    }

    /// <summary>
    /// Whether one package (package_UI, package_Data ...) comes from an asset bundle.
    /// DYNAMIC_PART: only the packages that were downloaded to the package folder.
    /// </summary>
    public static bool IsDynamicLoad(string package)
    {
        // DYNAMIC means every package is read from a bundle, whatever name is asked.
        if (RESLOADTYPE == EResLoadType.E_RESLOAD_TYPE_DYNAMIC)
        {
            return true;
        }
        if (RESLOADTYPE == EResLoadType.E_RESLOAD_TYPE_DYNAMIC_PART)
        {
            // Only the first segment names the package. For example, "/package_UI/icons/a" trims
            // to "package_UI/icons/a" and is cut at the first slash to "package_UI".
            string name = package.Trim('/');
            int index = name.IndexOf('/');
            if (index >= 0)
            {
                name = name.Substring(0, index);
            }
            // The name is joined straight onto the target path, so that path must end with its
            // separator. A package counts as downloaded only if its data file exists there now, so
            // the answer changes as soon as the file is written or removed.
            return System.IO.File.Exists(PACKAGE_RESOURCE_TARGET_PATH + name + PackageLoader.DATA_EXT);
        }
        return false;
    }

    /// <summary>
    /// path: "/package_xxx/..." without extension. When false, fullPath is the path for Resources.Load.
    /// </summary>
    public static bool IsDynamicLoad(string path, out string fullPath)
    {
        // fullPath is set in both cases; the leading slash is dropped because Resources.Load paths
        // are relative. The package test trims its own copy of the path.
        fullPath = path.TrimStart('/');
        return IsDynamicLoad(path);
    }

    #endregion

    #region colours

    public static string Black(object text)
    {
        // NGUI colour markup: "[rrggbb]" opens a colour and "[-]" returns to the previous one, so
        // these wraps can nest inside other coloured text.
        return "[000000]" + text + "[-]";
    }

    public static string Brown(object text)
    {
        return "[44250a]" + text + "[-]";
    }

    public static string RedBrown(object text)
    {
        return "[b23c00]" + text + "[-]";
    }

    public static string Red(object text)
    {
        return "[ff0000]" + text + "[-]";
    }

    public static string Green(object text)
    {
        return "[008400]" + text + "[-]";
    }

    // colour code (without brackets) of a quality, on dark backgrounds
    public static string GetColorByQuality(QualityType q)
    {
        // Any quality not listed, including none, shows white.
        switch (q)
        {
            case QualityType.QUALITY_TYPE_GREEN: return "00ff00";
            case QualityType.QUALITY_TYPE_BLUE: return "00b4ff";
            case QualityType.QUALITY_TYPE_PURPLE: return "e040ff";
            case QualityType.QUALITY_TYPE_ORANGE: return "ff9600";
            case QualityType.QUALITY_TYPE_RED: return "ff0000";
            default: return "ffffff";
        }
    }

    public static string GetColorByQuality(GeneralQuality q)
    {
        // The two enums are offset by one: a GeneralQuality of value n is read as the QualityType
        // of value n + 1, and a value that lands outside the cases above falls to white.
        return GetColorByQuality((QualityType)((int)q + 1));
    }

    // colour code of a quality, on light backgrounds
    public static string GetColorByQuality2(QualityType q)
    {
        switch (q)
        {
            case QualityType.QUALITY_TYPE_GREEN: return "008400";
            case QualityType.QUALITY_TYPE_BLUE: return "0060c0";
            case QualityType.QUALITY_TYPE_PURPLE: return "8000a0";
            case QualityType.QUALITY_TYPE_ORANGE: return "c05000";
            case QualityType.QUALITY_TYPE_RED: return "c00000";
            // The default here is the same brown that Brown() writes, matching the
            // light-background text.
            default: return "44250a";
        }
    }

    #endregion

    #region quality sprites

    private static QualityType ToQuality(OfficerQualityLevel level)
    {
        // Each advanced step of a rank keeps the rank's tier: the ZHEN steps are blue, the GUI
        // steps purple and SHEN orange. The normal ranks and anything else are green, so no
        // officer rank reaches red.
        switch (level)
        {
            case OfficerQualityLevel.ZHEN:
            case OfficerQualityLevel.ZHENONE:
            case OfficerQualityLevel.ZHENTWO:
                return QualityType.QUALITY_TYPE_BLUE;
            case OfficerQualityLevel.GUI:
            case OfficerQualityLevel.GUIONE:
            case OfficerQualityLevel.GUITWO:
            case OfficerQualityLevel.GUITHREE:
                return QualityType.QUALITY_TYPE_PURPLE;
            case OfficerQualityLevel.SHEN:
                return QualityType.QUALITY_TYPE_ORANGE;
            default:
                return QualityType.QUALITY_TYPE_GREEN;
        }
    }

    // "+1", "+2" ... of the advanced steps of one rank
    private static int RankStep(OfficerQualityLevel level)
    {
        // Used only by GetGeneralsNameSuffix; a zero means no suffix.
        switch (level)
        {
            case OfficerQualityLevel.NORMALONE:
            case OfficerQualityLevel.ZHENONE:
            case OfficerQualityLevel.GUIONE:
                return 1;
            case OfficerQualityLevel.NORMALTWO:
            case OfficerQualityLevel.ZHENTWO:
            case OfficerQualityLevel.GUITWO:
                return 2;
            case OfficerQualityLevel.GUITHREE:
                return 3;
            default:
                return 0;
        }
    }

    private static string ColorName(QualityType q)
    {
        switch (q)
        {
            case QualityType.QUALITY_TYPE_GREEN: return "green";
            case QualityType.QUALITY_TYPE_BLUE: return "blue";
            case QualityType.QUALITY_TYPE_PURPLE: return "purple";
            case QualityType.QUALITY_TYPE_ORANGE: return "orange";
            case QualityType.QUALITY_TYPE_RED: return "red";
            // Only reached for a quality outside the five tiers, so every sprite family needs a
            // "gray" variant.
            default: return "gray";
        }
    }

    public static string GetIconBackground(QualityType q)
    {
        return "sp_frame_" + ColorName(q);
    }

    public static string GetIconBackground(OfficerQualityLevel level)
    {
        return GetIconBackground(ToQuality(level));
    }

    public static string GetIconFrame(QualityType q)
    {
        return "sp_border_" + ColorName(q);
    }

    public static string GetIconFrame(OfficerQualityLevel level)
    {
        return GetIconFrame(ToQuality(level));
    }

    public static string GetPieceBackground(QualityType q)
    {
        return "sp_piece_frame_" + ColorName(q);
    }

    public static string GetPieceBackground(OfficerQualityLevel level)
    {
        return GetPieceBackground(ToQuality(level));
    }

    /// <summary>
    /// Unlike its neighbours, this one has no QualityType overload; callers holding a quality must
    /// go through a rank.
    /// </summary>
    public static string GetPieceFrame(OfficerQualityLevel level)
    {
        return "sp_piece_border_" + ColorName(ToQuality(level));
    }

    public static string GetNameBorderSpriteName(QualityType q)
    {
        return "sp_name_" + ColorName(q);
    }

    public static string GetNameBorderSpriteName(OfficerQualityLevel level)
    {
        return GetNameBorderSpriteName(ToQuality(level));
    }

    public static string GetGeneralCardFrame(OfficerQualityLevel level)
    {
        return "sp_card_border_" + ColorName(ToQuality(level));
    }

    public static string GetGeneralCardBackground(OfficerQualityLevel level)
    {
        return "sp_card_frame_" + ColorName(ToQuality(level));
    }

    public static string GetGeneralHpBackground(OfficerQualityLevel level)
    {
        return "sp_hp_" + ColorName(ToQuality(level));
    }

    public static string GetArmyTypeSpriteName(OfficerQualityLevel level)
    {
        return "sp_armytype_" + ColorName(ToQuality(level));
    }

    // colour tag that opens a name in the colour of the rank
    public static string GetPrefixByRankLevel(OfficerQualityLevel level)
    {
        return "[" + GetColorByQuality(ToQuality(level)) + "]";
    }

    public static string GetGeneralsNameSuffix(OfficerQualityLevel level, bool withColor)
    {
        // For example, GUITHREE gives 3, so the suffix is "+3"; with colour it is "[e040ff]+3[-]",
        // the purple of its tier.
        int step = RankStep(level);
        if (step == 0)
        {
            return string.Empty;
        }
        if (withColor)
        {
            return "[" + GetColorByQuality(ToQuality(level)) + "]+" + step + "[-]";
        }
        return "+" + step;
    }

    public static string GetGeneralQualityName(OfficerQualityLevel level)
    {
        string name;
        // ToQuality never returns red, so the four cases cover every officer rank. ZHENONE, for
        // example, gives "[00b4ff]" followed by the blue name, "+1" and "[-]". The suffix is asked
        // for without colour so the closing tag ends the whole name.
        switch (ToQuality(level))
        {
            case QualityType.QUALITY_TYPE_BLUE: name = Language.Get("真"); break;
            case QualityType.QUALITY_TYPE_PURPLE: name = Language.Get("鬼"); break;
            case QualityType.QUALITY_TYPE_ORANGE: name = Language.Get("神"); break;
            default: name = Language.Get("普通"); break;
        }
        return "[" + GetColorByQuality(ToQuality(level)) + "]" + name + GetGeneralsNameSuffix(level, false) + "[-]";
    }

    public static string GetMoneyIconSpriteName(MoneyType type)
    {
        switch (type)
        {
            case MoneyType.Money: return "sp_money";
            case MoneyType.Diamond: return "sp_diamond";
            // Other currencies follow the enum member's name in lower case: a member named Gold
            // would need a sprite "sp_gold".
            default: return "sp_" + type.ToString().ToLower();
        }
    }

    #endregion

    #region names

    public static string GetArmyTypeName(ArmyType type)
    {
        switch (type)
        {
            case ArmyType.ARMY_TYPE_QIANG: return Language.Get("枪兵");
            case ArmyType.ARMY_TYPE_QI: return Language.Get("骑兵");
            case ArmyType.ARMY_TYPE_GONG: return Language.Get("弓兵");
            // Any other army type, the "all" filter among them, gets the same label as the camp
            // filter below.
            default: return Language.Get("全部");
        }
    }

    public static string GetNameByArmyType(ArmyType type)
    {
        return GetArmyTypeName(type);
    }

    public static string GetCampNameWithCampType(GeneralCamp camp)
    {
        switch (camp)
        {
            case GeneralCamp.GENERAL_CAMP_WEI: return Language.Get("魏");
            case GeneralCamp.GENERAL_CAMP_SHU: return Language.Get("蜀");
            case GeneralCamp.GENERAL_CAMP_WU: return Language.Get("吴");
            case GeneralCamp.GENERAL_CAMP_QUN: return Language.Get("群");
            default: return Language.Get("全部");
        }
    }

    public static string GetMemberTitle(SociatyJob job)
    {
        switch (job)
        {
            case SociatyJob.R5: return Language.Get("军团长");
            case SociatyJob.R4: return Language.Get("副军团长");
            case SociatyJob.R3: return Language.Get("精英");
            case SociatyJob.R2: return Language.Get("成员");
            default: return Language.Get("新兵");
        }
    }

    public static string GetSocietyJoinLimitIntro(SociatyJoinLimit limit)
    {
        switch (limit)
        {
            case SociatyJoinLimit.Everyone: return Language.Get("任何人可加入");
            case SociatyJoinLimit.Apply: return Language.Get("需要申请");
            default: return Language.Get("禁止加入");
        }
    }

    public static string GetServerStateDescribe(int status)
    {
        // Only DISABLE reads as maintenance; every other status, including unknown values, reads
        // as normal.
        if (status == (int)UILoginServerInfo.ServerStatus.DISABLE)
        {
            return Language.Get("维护中");
        }
        return Language.Get("正常");
    }

    public static string GetTypeName(RetainerType type)
    {
        switch (type)
        {
            case RetainerType.FORCE: return Language.Get("武力");
            case RetainerType.INTELLIGENCE: return Language.Get("智力");
            case RetainerType.TROOPS: return Language.Get("统帅");
            case RetainerType.MORALE: return Language.Get("士气");
            case RetainerType.WISE: return Language.Get("谋略");
            default: return string.Empty;
        }
    }

    public static string getTypeName(WSEquipType type)
    {
        switch (type)
        {
            case WSEquipType.Weapon: return Language.Get("武器");
            case WSEquipType.Armor: return Language.Get("护甲");
            case WSEquipType.Cloak: return Language.Get("披风");
            case WSEquipType.Token: return Language.Get("兵符");
            default: return string.Empty;
        }
    }

    // the other generals of a combo skill, "A、B"
    public static string GetComboSkillGeneralsIntro(int selfId, int[] generalIds)
    {
        List<string> names = new List<string>();
        // The general whose skill is shown is skipped, and so is any id with no prototype, so the
        // list can come out empty, which gives an empty string.
        foreach (int id in generalIds)
        {
            if (id == selfId)
            {
                continue;
            }
            WSGeneralBaseInfo g = Game.getGame().GetGeneralProtype(id);
            if (g != null)
            {
                names.Add(g._name);
            }
        }
        // Joined with the localised list separator rather than a comma.
        return string.Join(Language.Get("、"), names.ToArray());
    }

    public static string GetComboSkillIntro(WSSkillInfo skill, int[] generalIds)
    {
        return skill._describe;
    }

    /// <summary>
    /// The city page a config entry leads to: the id is the UIPageName value.
    /// </summary>
    public static RPGPage GetRPGPage(int id)
    {
        // An id that is not a defined page falls back to None, so a bad config entry still gives a
        // page, titled by the enum name and drawn with "sp_page_none".
        UIPageName page = Enum.IsDefined(typeof(UIPageName), id) ? (UIPageName)id : UIPageName.None;
        return new RPGPage(page, Language.Get(page.ToString()), "sp_page_" + page.ToString().ToLower());
    }

    #endregion

    #region numbers and time

    public static string GetFormatNum(long num)
    {
        // Integer division drops the remainder: 1234567 gives 123 with the ten-thousands unit.
        // Anything below a million, 999999 for example, is printed in full.
        if (num >= 1000000)
        {
            return Language.Get("{0}万", num / 10000);
        }
        return num.ToString();
    }

    // how long ago a server time (milliseconds since 1970) was
    public static string FormatTime(long time)
    {
        // A time ahead of the server clock gives a negative count, which falls into the first
        // case.
        long seconds = (Game.getGame().getTimeTag() - time) / 1000;
        if (seconds < 60)
        {
            return Language.Get("刚刚");
        }
        if (seconds < 3600)
        {
            // For example, 90 seconds shows as 1 minute and 7200 seconds as 2 hours; each unit
            // rounds down.
            return Language.Get("{0}分钟前", seconds / 60);
        }
        if (seconds < 86400)
        {
            return Language.Get("{0}小时前", seconds / 3600);
        }
        return Language.Get("{0}天前", seconds / 86400);
    }

    // hh:mm:ss
    public static string FormatTimeCountdown(int seconds)
    {
        return WSTools.GetTimeStr(seconds);
    }

    /// <summary>
    /// isStartTime: time is when a span of total milliseconds began (server time); else time is the milliseconds left.
    /// </summary>
    public static string FormatTimeCountdown(long time, bool isStartTime, long total)
    {
        // For example, started at 1000 with a total of 60000 while the server clock reads 31000:
        // 1000 + 60000 - 31000 = 30000 ms left, shown as 30 seconds. A span already over clamps to
        // zero.
        long left = isStartTime ? time + total - Game.getGame().getTimeTag() : time;
        return FormatTimeCountdown((int)(Math.Max(0, left) / 1000));
    }

    #endregion

    #region interface helpers

    /// <summary>
    /// Shows the first star children of a star row and hides the others; offsetX moves the row.
    /// </summary>
    public static void SetStar(GameObject starRoot, int star, float offsetX = 0f)
    {
        if (starRoot == null)
        {
            return;
        }
        Transform t = starRoot.transform;
        // For example, a star value of 3 on a row of five children shows the first three. Zero or
        // less hides them all, and a value above the child count shows them all.
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(i < star);
        }
        // An offset of exactly zero leaves the row where it is instead of moving it to x = 0.
        if (offsetX != 0f)
        {
            Vector3 pos = t.localPosition;
            t.localPosition = new Vector3(offsetX, pos.y, pos.z);
        }
    }

    public static void SetFamousSignByGeneralsQuality(GeneralQuality quality, GameObject starRoot)
    {
        SetStar(starRoot, (int)quality);
    }

    // the red "something new" mark of a button: its child named UPDATE_STATE_NAME
    public const string UPDATE_STATE_NAME = "UpdateState";

    public static void SetObjectUpdateState(GameObject go, bool show)
    {
        if (go == null)
        {
            return;
        }
        // Transform.Find with a plain name looks only at direct children, so the mark must sit
        // right under the button.
        Transform mark = go.transform.Find(UPDATE_STATE_NAME);
        if (mark != null)
        {
            mark.gameObject.SetActive(show);
        }
    }

    /// <summary>
    /// Lines the objects up side by side, centred on x = 0, with space pixels between them.
    /// </summary>
    public static void CenterAlignment(List<GameObject> list, float space)
    {
        float total = 0;
        List<float> widths = new List<float>();
        foreach (GameObject go in list)
        {
            // The first widget found under each object gives its width. An object without one
            // counts as zero wide but still takes a gap.
            UIWidget w = go.GetComponentInChildren<UIWidget>();
            float width = w != null ? w.width : 0;
            widths.Add(width);
            total += width;
        }
        total += space * Math.Max(0, list.Count - 1);

        // For example, widths 100 and 60 with space 10 make a total of 170, so x starts at -85.
        // The first centre is -35 (spanning -85 to 15), x moves to 25, and the second centre is 55
        // (spanning 25 to 85).
        float x = -total / 2;
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 pos = list[i].transform.localPosition;
            list[i].transform.localPosition = new Vector3(x + widths[i] / 2, pos.y, pos.z);
            x += widths[i] + space;
        }
    }

    // distance between two cells of the battle formation grid
    public const float FORMATION_CELL = 2.0f;

    public static Vector3 GetFormationOffset(BattleFormation formation)
    {
        // Grid cells become world units on the ground plane: _x = 1 and _y = -2 give (2, 0, -4).
        return new Vector3(formation._x * FORMATION_CELL, 0, formation._y * FORMATION_CELL);
    }

    #endregion

    #region input check

    public static bool VerifyEmail(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[\w\.\-]+@[\w\-]+(\.[\w\-]+)+$");
    }

    // letters, digits and chinese only
    public static bool VerifyNick(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[A-Za-z0-9\u4e00-\u9fa5]+$");
    }

    public static bool VerifyNumber(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[0-9]+$");
    }

    // 6 to 16 letters or digits
    public static bool VerifyPasswold(string text)
    {
        return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[A-Za-z0-9]{6,16}$");
    }

    // a chinese (wide) character counts 2
    public static int CalculateStringLength(string text)
    {
        int length = 0;
        foreach (char c in text)
        {
            // Any char above 0xff counts as wide, not only Chinese, so "ab中" measures 4. Each char
            // is one UTF-16 unit, so a character outside the basic plane counts 4.
            length += c > 0xff ? 2 : 1;
        }
        return length;
    }

    public static int GetNickMax()
    {
        return 12;
    }

    #endregion

    #region notice

    public class NoticeInfo
    {
        public string title = string.Empty;
        public string content = string.Empty;
    }

    /// <summary>
    /// Notice text: a line starting with '#' begins a notice and holds its title, the lines after it are its content.
    /// </summary>
    public static List<NoticeInfo> ParseNoticeText(string text)
    {
        List<NoticeInfo> list = new List<NoticeInfo>();
        NoticeInfo cur = null;
        StringBuilder content = new StringBuilder();
        // Carriage returns are removed first, so Windows and Unix line endings split the same way.
        foreach (string raw in text.Replace("\r", string.Empty).Split('\n'))
        {
            if (raw.StartsWith("#"))
            {
                if (cur != null)
                {
                    cur.content = content.ToString().TrimEnd('\n');
                }
                cur = new NoticeInfo();
                cur.title = raw.Substring(1).Trim();
                list.Add(cur);
                content.Length = 0;
            }
            else
            {
                // Text before the first '#' line still becomes a notice, one with an empty title.
                if (cur == null)
                {
                    cur = new NoticeInfo();
                    list.Add(cur);
                }
                // Blank lines inside a notice are kept. Only the trailing newlines are trimmed
                // when the notice closes, so "#A\nx\n\ny\n#B\nz" gives A with "x\n\ny" and B with
                // "z".
                content.Append(raw).Append('\n');
            }
        }
        if (cur != null)
        {
            cur.content = content.ToString().TrimEnd('\n');
        }
        return list;
    }

    #endregion
}
