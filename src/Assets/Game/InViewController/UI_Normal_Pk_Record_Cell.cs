/*
 * Fills one battle record row: a win or lose logo, the rank change arrow and amount, and the
 * enemy's icon, level, name and formatted time. Clicking _btnDetail reports the row's zero-based
 * position to the callback.
 */
#region using

using System;
using ixteTro;
using UnityEngine;

#endregion

public class UI_Normal_Pk_Record_Cell : OWTableViewCell {

    public UISprite _spLogo;
    public UILabel _labelChange;
    public UISprite _spChange;
    public UISprite _icon;
    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelTime;
    public GameObject _btnDetail;

    private ArenaRecordInfo _info;
    private OnDelegateWithInt _clickDel;

    #region initialize

    public void Init(ArenaRecordInfo info, OnDelegateWithInt del) {
        _info = info;
        _clickDel = del;

        if (_info.isWin) {
            _spLogo.spriteName = "sp_win";
        } else {
            _spLogo.spriteName = "sp_lose";
        }

        // A positive change shows a green arrow rotated 180 degrees. A negative change shows the
        // red arrow unrotated with the absolute value, so -3 shows "3". Zero clears both the
        // sprite and the label.
        if (_info.rankChange > 0) {
            _spChange.spriteName = "sp_arrow_green";
            _spChange.transform.localEulerAngles = new Vector3(0, 0, 180);
            _labelChange.text = _info.rankChange.ToString();
        } else if (_info.rankChange < 0) {
            _spChange.spriteName = "sp_arrow_red2";
            _spChange.transform.localEulerAngles = Vector3.zero;
            int value = 0 - _info.rankChange;
            _labelChange.text = value.ToString();
        } else {
            _spChange.spriteName = string.Empty;
            _labelChange.text = string.Empty;
        }

        _icon.spriteName = Game.getGame().GetPlayerIconByString(_info.enemyIcon);
        _labelLevel.text = _info.enemyLevel.ToString();
        _labelName.text = _info.enemyName;
        _labelTime.text = Global.FormatTime(_info.time);

        WSUITools.GetOrAddUIButtonMessage(_btnDetail, gameObject, "OnDetail");
    }
    #endregion

    #region 回调

    private void OnDetail() {
        if (_info == null) {
            return;
        }

        if (_clickDel != null) {
            // Subtracting one turns Index into the zero-based position that the parent's
            // OnItemClick checks against its record list.
            _clickDel(Index - 1);
        }
    }

    #endregion
}
