/// <summary>
/// The full values of one general (three values, hp/attack/defense, combat percentages,
/// morale and power) as GeneralInfo.GetValue computes them.
/// </summary>
public class PGValueInfo
{
    public float _force;
    public float _intellect;
    public float _troops;
    public float _hp;
    public float _attackValue;
    public float _defenseValue;
    public float _morale;
    public float _power;

    public float _attackAddPercent;
    public float _attackReducePercent;
    public float _skillHarmPercent;
    public float _skillDefensePercent;
    public float _hitPercent;
    public float _hitDefensePercent;
    public float _stormHitPercent;
    public float _stormHitDefensePercent;
    public float _parryPercent;
    public float _parryBreakPercent;

    public GeneralValueFloat _threeValueGeneral;
    public GeneralValueFloat _threeValueEquip;
    public GeneralValueFloat _threeValueAccompany;

    /// <summary>
    /// Power: the three values (as GeneralValueFloat._power), raised by the combat percentages.
    /// </summary>
    public void CalculatePower()
    {
        float percent = _attackAddPercent + _attackReducePercent + _skillHarmPercent + _skillDefensePercent
            + _hitPercent + _hitDefensePercent + _stormHitPercent + _stormHitDefensePercent
            + _parryPercent + _parryBreakPercent;
        _power = (_force + _intellect + _troops) * (1f + percent);
    }

    /// <summary>
    /// Hp from troops: the general factor, the army bonus (强/气 troops), then the talents'
    /// percentage and flat value.
    /// </summary>
    public static float GetHp(float troops, ArmyType armyType, float revise, float value)
    {
        Config config = Game.getGame()._config;
        float armyFactor = 0f;
        if (armyType == ArmyType.ARMY_TYPE_QIANG)
        {
            armyFactor = config.FactorQiangHP;
        }
        else if (armyType == ArmyType.ARMY_TYPE_QI)
        {
            armyFactor = config.FactorQiHP;
        }
        return troops * config.FactorGeneralsHP * (1f + armyFactor) * (1f + revise) + value;
    }

    /// <summary>
    /// Attack from force: the general factor, the army bonus (弓/气 troops), then the talents.
    /// </summary>
    public static float GetAttackValue(float force, ArmyType armyType, float revise, float value)
    {
        Config config = Game.getGame()._config;
        float armyFactor = 0f;
        if (armyType == ArmyType.ARMY_TYPE_GONG)
        {
            armyFactor = config.FactorGongAttack;
        }
        else if (armyType == ArmyType.ARMY_TYPE_QI)
        {
            armyFactor = config.FactorQiAttack;
        }
        return force * config.FactorGeneralsPhysicalAttack * (1f + armyFactor) * (1f + revise) + value;
    }

    /// <summary>
    /// Defense from force: the general factor, then the talents.
    /// </summary>
    public static float GetDefenseValue(float force, float revise, float value)
    {
        Config config = Game.getGame()._config;
        return force * config.FactorGeneralsPhysicalDefense * (1f + revise) + value;
    }
}
