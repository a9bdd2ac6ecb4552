using System.Collections.Generic;

/// <summary>
/// The sum of a general's talents, per value they raise. Three values and the hp/attack/
/// defense "revise" parts are fractions (0.1 = +10%); the hp/attack/defense "value" parts
/// are flat; the combat percentages are fractions.
/// </summary>
public class PGTalentInfo
{
    // Talent kinds by the "type" column of p_talent (WSTalentInfo._talentType).
    public const int TYPE_FORCE = 1;
    public const int TYPE_INTELLECT = 2;
    public const int TYPE_TROOPS = 3;
    public const int TYPE_HP = 4;
    public const int TYPE_ATTACK = 5;
    public const int TYPE_DEFENSE = 6;
    public const int TYPE_ATTACK_ADD = 7;
    public const int TYPE_ATTACK_REDUCE = 8;
    public const int TYPE_SKILL_HARM = 9;
    public const int TYPE_SKILL_DEFENSE = 10;
    public const int TYPE_HIT = 11;
    public const int TYPE_HIT_DEFENSE = 12;
    public const int TYPE_STORMHIT = 13;
    public const int TYPE_STORMHIT_DEFENSE = 14;
    public const int TYPE_PARRY = 15;
    public const int TYPE_PARRY_BREAK = 16;
    public const int TYPE_MORALE = 17;

    public float _force;
    public float _intellect;
    public float _troops;
    public float _morale;

    public float _hpRevise;
    public float _hpValue;
    public float _attackRevise;
    public float _attackValue;
    public float _defenseRevise;
    public float _defenseValue;

    public float _attackAddPercent;
    public float _attackReducePercent;
    public float _skillHarmPercent;
    public float _skillDefensePercent;
    public float _hitPercent;
    public float _hitDefensePercent;
    public float _stormhitPercent;
    public float _stormHitDefensePercent;
    public float _parryPercent;
    public float _parryBreakPercent;

    /// <summary>
    /// Adds up the talents of a list. Hp, attack and defense talents count as a percentage
    /// when their valueType is 1 (WSTalentInfo._isAdd), else as a flat value.
    /// </summary>
    public static PGTalentInfo GetTalentValue(List<CTalentInfo> list)
    {
        PGTalentInfo ret = new PGTalentInfo();
        if (list == null)
        {
            return ret;
        }
        foreach (CTalentInfo talent in list)
        {
            if (talent == null || talent._baseInfo == null)
            {
                continue;
            }
            float value = talent.GetCurValue();
            bool percent = talent._baseInfo._isAdd;
            switch ((int)talent._baseInfo._talentType)
            {
                case TYPE_FORCE: ret._force += value; break;
                case TYPE_INTELLECT: ret._intellect += value; break;
                case TYPE_TROOPS: ret._troops += value; break;
                case TYPE_MORALE: ret._morale += value; break;
                case TYPE_HP:
                    if (percent) ret._hpRevise += value; else ret._hpValue += value;
                    break;
                case TYPE_ATTACK:
                    if (percent) ret._attackRevise += value; else ret._attackValue += value;
                    break;
                case TYPE_DEFENSE:
                    if (percent) ret._defenseRevise += value; else ret._defenseValue += value;
                    break;
                case TYPE_ATTACK_ADD: ret._attackAddPercent += value; break;
                case TYPE_ATTACK_REDUCE: ret._attackReducePercent += value; break;
                case TYPE_SKILL_HARM: ret._skillHarmPercent += value; break;
                case TYPE_SKILL_DEFENSE: ret._skillDefensePercent += value; break;
                case TYPE_HIT: ret._hitPercent += value; break;
                case TYPE_HIT_DEFENSE: ret._hitDefensePercent += value; break;
                case TYPE_STORMHIT: ret._stormhitPercent += value; break;
                case TYPE_STORMHIT_DEFENSE: ret._stormHitDefensePercent += value; break;
                case TYPE_PARRY: ret._parryPercent += value; break;
                case TYPE_PARRY_BREAK: ret._parryBreakPercent += value; break;
                default: break;
            }
        }
        return ret;
    }

    /// <summary>
    /// "Name：description" of a talent at a level, with its value filled in.
    /// </summary>
    public static string GetTalentIntro(int talentId, int level)
    {
        CTalentInfo talent = new CTalentInfo(talentId, level);
        if (talent._baseInfo == null)
        {
            return string.Empty;
        }
        return talent.GetCurIntro(true);
    }
}
