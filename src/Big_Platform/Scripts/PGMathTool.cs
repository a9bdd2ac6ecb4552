using UnityEngine;
using QualityType = ixteTro.OfficerQualityLevel;

public class PGMathTool
{
    public static float GetAccompanyAddValue(GeneralInfo g,ixteTro.RetainerType type, int friendAdd = 0 )
    {
        
        float resultValue = 0;
        if (type == ixteTro.RetainerType.MORALE)
        {
            switch (g._rankLevel)
            {
                case QualityType.NORMAL:
                    resultValue = 20;
                    break;
                case QualityType.NORMALONE:
                    resultValue = 40;
                    break;
                case QualityType.NORMALTWO:
                    resultValue = 60;
                    break;
                case QualityType.ZHEN:
                    resultValue = 80;
                    break;
                case QualityType.ZHENONE:
                    resultValue = 100;
                    break;
                case QualityType.ZHENTWO:
                    resultValue = 120;
                    break;
                case QualityType.GUI:
                    resultValue = 150;
                    break;
                case QualityType.GUIONE:
                    resultValue = 180;
                    break;
                case QualityType.GUITWO:
                    resultValue = 210;
                    break;
                case QualityType.GUITHREE:
                    resultValue = 240;
                    break;
                case QualityType.SHEN:
                    resultValue = 300;
                    break;
            }
            resultValue += friendAdd;
            return resultValue;
        }
        GeneralValueFloat bv = g._baseValue;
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
        switch (g._rankLevel)
        {
            case QualityType.NORMAL:
                resultValue *= 0.10f + (float)friendAdd / 100.0f;
                break;
            case QualityType.NORMALONE:
                resultValue *= 0.13f + (float)friendAdd / 100.0f;
                break;
            case QualityType.NORMALTWO:
                resultValue *= 0.16f + (float)friendAdd / 100.0f;
                break;
            case QualityType.ZHEN:
                resultValue *= 0.19f + (float)friendAdd / 100.0f;
                break;
            case QualityType.ZHENONE:
                resultValue *= 0.23f + (float)friendAdd / 100.0f;
                break;
            case QualityType.ZHENTWO:
                resultValue *= 0.27f + (float)friendAdd / 100.0f;
                break;
            case QualityType.GUI:
                resultValue *= 0.31f + (float)friendAdd / 100.0f;
                break;
            case QualityType.GUIONE:
                resultValue *= 0.35f + (float)friendAdd / 100.0f;
                break;
            case QualityType.GUITWO:
                resultValue *= 0.40f + (float)friendAdd / 100.0f;
                break;
            case QualityType.GUITHREE:
                resultValue *= 0.45f + (float)friendAdd / 100.0f;
                break;
            case QualityType.SHEN:
                resultValue *= 0.50f + (float)friendAdd / 100.0f;
                break;
        }
        return resultValue;
    }
}
