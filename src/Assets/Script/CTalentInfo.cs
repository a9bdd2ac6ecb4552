/*
 * Wraps a talent prototype, looked up by id in the game's talent container, together with a level.
 * From the two it derives the talent's numeric value, its display text and whether it applies to a
 * given general. The value grows linearly with level, and the text is the prototype's description
 * with "[value]" filled in. The current-level and next-level variants differ only in the level
 * they pass down.
 */
using UnityEngine;

public class CTalentInfo {

    public int _level;
    public WSTalentInfo _baseInfo;

    public CTalentInfo() { }
    /// <summary>
    /// When no prototype exists for the id, this logs an error but leaves _baseInfo null. Every
    /// other method reads _baseInfo fields without a check, so they need a prototype that was
    /// found.
    /// </summary>
    public CTalentInfo(int talentId, int level = 0) {
        _level = level;
        _baseInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId);
        if (_baseInfo == null) {
            Debuger.LogError("talent null:" + talentId);
        }
    }

    /// <summary>
    /// The value is linear in level: with _value 5 and _grownValue 2, level 3 gives 5 + 2*3 = 11,
    /// and the next level gives 13.
    /// </summary>
    float GetValue(int level) {
        float value = _baseInfo._value + _baseInfo._grownValue * level;
        return value;
    }

    public float GetCurValue() {
        return GetValue(_level);
    }

    public float GetNextValue() {
        return GetValue(_level + 1);
    }

    string GetIntro(int level, bool containName) {
        string ret = string.Empty;
        if (containName) {
            ret = ret + _baseInfo._name + "：";
        }
        // Every "[value]" occurrence is replaced by the float's default text, such as "11" for
        // 11f.
        ret += _baseInfo._describe.Replace("[value]", GetValue(level).ToString());
        return ret;
    }

    public string GetCurIntro(bool containName) {
        return GetIntro(_level, containName);
    }

    public string GetNextIntro(bool containName) {
        return GetIntro(_level + 1, containName);
    }

    /// <summary>
    /// Self-scoped talents and generals without a position never count. Otherwise the scope is
    /// matched against the base general's gender, army type or camp, and any scope without a case
    /// here yields false.
    /// </summary>
    public bool IsTeamTalentWork(GeneralInfo g) {
        if (_baseInfo._scopeType == WSTalentScopeType.Self) {
            return false;
        }
        if (g._position == GeneralPosition.GENERAL_POSITION_NONE) {
            return false;
        }

        WSGeneralInfo g_base = g._baseGeneralInfo;

        bool flag = false;
        switch (_baseInfo._scopeType) {
            case WSTalentScopeType.All:
                flag = true;
                break;
            case WSTalentScopeType.Female:
                if (g_base._gender == GeneralGender.FEMALE) {
                    flag = true;
                }
                break;
            case WSTalentScopeType.Gong:
                if (g_base._armyType == ArmyType.ARMY_TYPE_GONG) {
                    flag = true;
                }
                break;
            case WSTalentScopeType.Male:
                if (g_base._gender == GeneralGender.MALE) {
                    flag = true;
                }
                break;
            case WSTalentScopeType.Qi:
                if (g_base._armyType == ArmyType.ARMY_TYPE_QI) {
                    flag = true;
                }
                break;
            case WSTalentScopeType.Qiang:
                if (g_base._armyType == ArmyType.ARMY_TYPE_QIANG) {
                    flag = true;
                }
                break;
            case WSTalentScopeType.Shu:
                if (g_base._camp == GeneralCamp.GENERAL_CAMP_SHU) {
                    flag = true;
                }
                break;
            case WSTalentScopeType.Wei:
                if (g_base._camp == GeneralCamp.GENERAL_CAMP_WEI) {
                    flag = true;
                }
                break;
            case WSTalentScopeType.Wu:
                if (g_base._camp == GeneralCamp.GENERAL_CAMP_WU) {
                    flag = true;
                }
                break;
        }

        return flag;
    }
}
