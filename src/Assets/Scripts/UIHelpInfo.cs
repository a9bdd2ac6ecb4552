/*
 * Pairs a help config entry with the general its tip opens, if any.
 */
using UnityEngine;
using ixteTro;

public class UIHelpInfo {

    public GeneralInfo _goToGeneral;
    public WSHelpInfo _baseInfo;

}
