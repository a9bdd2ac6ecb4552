/*
 * Shows a ranked player's details in a popup: icon, level, name, rank, wins, power, officer heads
 * and the sociaty row. Init fills everything and wires _maskUI to Close. Close plays the scale
 * tween backward, waits 0.3 seconds and then destroys the popup.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using UnityEngine;

#endregion

public class UI_Normal_Pk_Rank_Detail : MonoBehaviour {

    public GameObject _maskUI;
    public UISprite _icon;
    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelRank;
    public UILabel _labelWin;
    public UILabel _labelPower;
    public List<UI_General_Head_No_Name> _headList = new List<UI_General_Head_No_Name>();
    public GameObject _sociatyUI;
    public UILabel _labelSociaty;
    public TweenScale _tweenScale;

    #region 回调

    public void OnScaleAniFinished(Transform target) {
    }

    #endregion

    #region initialize

    public void Init(ArenaRankPlayerInfo info) {
        _icon.spriteName = Game.getGame().GetPlayerIconByString(info.playerIcon);
        _labelLevel.text = info.playerLevel.ToString();
        _labelName.text = info.playerName;
        _labelRank.text = info.playerRankOrder.ToString();
        _labelWin.text = info.winCount.ToString();
        _labelPower.text = info.playerPower.ToString();

        // Heads are filled pairwise up to the shorter list, so 5 heads and 3 officers activates
        // heads 0 to 2.
        for (int i = 0; i < _headList.Count && i < info.officerInfos.Count; i++) {
            _headList[i].gameObject.SetActive(true);
            _headList[i].Init(info.officerInfos[i]);
        }

        // Hides the leftover heads. When there are more officers than heads, the start index is
        // already past Count and nothing runs.
        for (int i = info.officerInfos.Count; i < _headList.Count; i++) {
            _headList[i].gameObject.SetActive(false);
        }

        // An empty sociaty string hides the whole row instead of showing a blank label.
        if (info.sociaty.Equals(string.Empty)) {
            _sociatyUI.SetActive(false);
        } else {
            _sociatyUI.SetActive(true);
            _labelSociaty.text = info.sociaty;
        }

        WSUITools.GetOrAddUIButtonMessage(_maskUI, gameObject, "Close");
    }

    private void Close() {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex) {

        _tweenScale.Play(false);
        // The 0.3 second wait lets the reverse scale tween play before the object is destroyed.
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    #endregion
}
