/*
 * Shows the enemy from a battle record in a panel: icon, level, name, power and officer heads.
 * Clicking _maskUI calls Disappear, which only deactivates the panel, so the parent can show it
 * again for the next tapped row.
 */
#region using

using System.Collections.Generic;
using ixteTro;
using UnityEngine;

#endregion

public class UI_Normal_Pk_Record_Detail : MonoBehaviour {

    public GameObject _maskUI;
    public UISprite _icon;
    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelPower;
    public List<UI_General_Head_No_Name> _headList = new List<UI_General_Head_No_Name>();

    #region initialize

    public void Init(ArenaRecordInfo info) {
        _icon.spriteName = Game.getGame().GetPlayerIconByString(info.enemyIcon);
        _labelLevel.text = info.enemyLevel.ToString();
        _labelName.text = info.enemyName;
        _labelPower.text = info.enemyPower.ToString();

        // Heads are paired with officers up to the shorter list, and the next loop hides the
        // leftover heads.
        for (int i = 0; i < _headList.Count && i < info.enemyOfficerInfos.Count; i++) {
            _headList[i].gameObject.SetActive(true);
            _headList[i].Init(info.enemyOfficerInfos[i]);
        }

        for (int i = info.enemyOfficerInfos.Count; i < _headList.Count; i++) {
            _headList[i].gameObject.SetActive(false);
        }

        WSUITools.GetOrAddUIButtonMessage(_maskUI, gameObject, "Disappear");
    }

    private void Disappear() {
        gameObject.SetActive(false);
    }

    #endregion
}
