/*
 * Holds one general's battle panel data: its cell, icon names, status, bubble text, id tag and
 * morale.
 */
using UnityEngine;

public class UIBattleGroupItem
{
    //武将
    public UIBattleMainGeneralCell _go;
    public string _generalIcon = string.Empty;
    public string _generalFrame = string.Empty;
    public E_BattleGeneralsStatus _generalsStatus;
    public string _text = string.Empty;   //气泡提示
    public string _tag = string.Empty;   //武将id,用于标记
    public float _morale;
}
