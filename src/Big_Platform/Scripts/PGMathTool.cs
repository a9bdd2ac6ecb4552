/*
 * Computes how much a general adds to a stat when accompanying, using the general's rank as the
 * scale and friendAdd as an extra bonus.
 */
using UnityEngine;
using OfficerQualityType = ixteTro.OfficerQualityLevel;

public class PGMathTool
{
    /// <summary>
    /// Morale uses a flat value per rank plus friendAdd. Force, intellect and troops take the
    /// general's base value times a per-rank rate, with friendAdd added to that rate as a
    /// percentage.
    /// </summary>
    public static float GetAccompanyAddValue(GeneralInfo g,ixteTro.RetainerType type, int friendAdd = 0 )
    {
        
        float resultValue = 0;
        if (type == ixteTro.RetainerType.MORALE)
        {
            switch (g._rankLevel)
            {
                case OfficerQualityType.NORMAL:
                    resultValue = 20;
                    break;
                case OfficerQualityType.NORMALONE:
                    resultValue = 40;
                    break;
                case OfficerQualityType.NORMALTWO:
                    resultValue = 60;
                    break;
                case OfficerQualityType.ZHEN:
                    resultValue = 80;
                    break;
                case OfficerQualityType.ZHENONE:
                    resultValue = 100;
                    break;
                case OfficerQualityType.ZHENTWO:
                    resultValue = 120;
                    break;
                case OfficerQualityType.GUI:
                    resultValue = 150;
                    break;
                case OfficerQualityType.GUIONE:
                    resultValue = 180;
                    break;
                case OfficerQualityType.GUITWO:
                    resultValue = 210;
                    break;
                case OfficerQualityType.GUITHREE:
                    resultValue = 240;
                    break;
                case OfficerQualityType.SHEN:
                    resultValue = 300;
                    break;
            }
            // Example: a GUI general with friendAdd 10 gives 150 + 10 = 160. A rank missing from
            // the switch above gives just friendAdd.
            resultValue += friendAdd;
            return resultValue;
        }
        GeneralValueFloat bv = g._baseValue;
        // Retainer types other than force, intelligence and troops leave the value at 0, so the
        // result is 0.
        switch (type)
        {
            case ixteTro.RetainerType.FORCE:
                resultValue = bv._force;
                break;
            case ixteTro.RetainerType.INTELLIGENCE:
                resultValue = bv._intellect;
                break;
            case ixteTro.RetainerType.TROOPS:
                resultValue = bv._troops;
                break;
        }
        // Example: base force 200 at ZHEN with friendAdd 5 gives 200 × (0.19 + 0.05) = 48. A rank
        // missing from the switch returns the unscaled base value.
        switch (g._rankLevel)
        {
            case OfficerQualityType.NORMAL:
                resultValue *= 0.10f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.NORMALONE:
                resultValue *= 0.13f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.NORMALTWO:
                resultValue *= 0.16f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.ZHEN:
                resultValue *= 0.19f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.ZHENONE:
                resultValue *= 0.23f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.ZHENTWO:
                resultValue *= 0.27f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.GUI:
                resultValue *= 0.31f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.GUIONE:
                resultValue *= 0.35f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.GUITWO:
                resultValue *= 0.40f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.GUITHREE:
                resultValue *= 0.45f + (float)friendAdd / 100.0f;
                break;
            case OfficerQualityType.SHEN:
                resultValue *= 0.50f + (float)friendAdd / 100.0f;
                break;
        }
        return resultValue;
    }
}
