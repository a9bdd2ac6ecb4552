/*
 * Stores per-character on/off flags in PlayerPrefs, with a fixed set of key names for first-time
 * and guide features.
 */
using UnityEngine;

public class PGPlayerData
{
    public static string KEY_STAGE_ELITE = "first_stageElite";
    public static string KEY_MONEY_TREE = "first_moneyTree";
    public static string KEY_STAGE_PROVING = "first_stageProving";
    public static string KEY_STAGE_EQUIP = "first_stageEquip";
    public static string KEY_STAGE_Tactics = "first_stageTactics";
    public static string KEY_FAMOUS = "first_famous";
    public static string KEY_EXPLORE = "first_explore";
    public static string KEY_EQUIP_COMPOSE = "first_equip_compose";
    public static string KEY_GUIDE_EQUIP_COMPOSE = "guide_equip_compose";
    public static string KEY_BATTLE_ANIM_SKIP = "battle_anim_skip";
    public static string KEY_FIRST_SKILL = "first_skill";
    public static string KEY_FIRST_COMBO = "first_combo";

    /// <summary>
    /// 传人的key是自动加上玩家ID的所以也不知到是不是拥有该功能
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void SetBool(string key,bool value)
    {
        int v = 0;
        if (value)
            v = 1;

        // The key is prefixed with the current role id, so flags are kept per character. For
        // example, role 1001 with KEY_FIRST_SKILL gives "1001first_skill". Player info must
        // already be loaded, and Save writes to disk at once.
        PlayerPrefs.SetInt(Game.getGame()._playerInfo._roleId.ToString() + key, v);
        PlayerPrefs.Save();
    }

    public static bool GetBool(string key)
    {
        // A missing key reads as false, and any stored non-zero value reads as true.
        int v = PlayerPrefs.GetInt(Game.getGame()._playerInfo._roleId.ToString() + key, 0);
        if (v == 0)
            return false;
        return true;
    }
}
