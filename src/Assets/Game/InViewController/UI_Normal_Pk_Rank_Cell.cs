/*
 * Fills one arena ranking row from an ArenaRankPlayerInfo and reports clicks on its background.
 * Init stores the info and callback and fills the labels, and OnBgClick, wired by name to _bg,
 * passes the stored rank order back to the caller.
 */
#region using

using ixteTro;
using UnityEngine;

#endregion

public class UI_Normal_Pk_Rank_Cell : OWTableViewCell {

    public GameObject _bg;

    public UISprite _spRank;
    public UILabel _labelRank;

    public UISprite _icon;
    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelWin;

    private OnDelegateWithInt _clickDel;
    private ArenaRankPlayerInfo _info;

    public void Init(ArenaRankPlayerInfo info, OnDelegateWithInt clickDel) {
        _info = info;
        _clickDel = clickDel;

        // Ranks 1 to 3 show a medal sprite and blank the number label. Any other rank, including 0
        // or a negative value, clears the sprite and prints the number, so rank 4 shows "4".
        if (_info.playerRankOrder == 1) {
            _spRank.spriteName = "sp_first";
            _labelRank.text = string.Empty;
        } else if (_info.playerRankOrder == 2) {
            _spRank.spriteName = "sp_second";
            _labelRank.text = string.Empty;
        } else if (_info.playerRankOrder == 3) {
            _spRank.spriteName = "sp_third";
            _labelRank.text = string.Empty;
        } else {
            _spRank.spriteName = string.Empty;
            _labelRank.text = _info.playerRankOrder.ToString();
        }

        _icon.spriteName = Game.getGame().GetPlayerIconByString(_info.playerIcon);
        _labelLevel.text = _info.playerLevel.ToString();
        _labelName.text = _info.playerName;
        _labelWin.text = _info.winCount.ToString();

        // OnBgClick is registered by its name string as the message sent when _bg is clicked, so
        // renaming the method breaks the click.
        WSUITools.GetOrAddUIButtonMessage(_bg, gameObject, "OnBgClick");
    }
    #region 回调

    private void OnBgClick() {
        // Both checks make a click before Init do nothing.
        if (_clickDel != null && _info != null) {
            _clickDel(_info.playerRankOrder);
        }
    }

    #endregion
}
