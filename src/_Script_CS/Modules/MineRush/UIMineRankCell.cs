/*
 * Fills one row of the mine ranking table: either a society row showing its flag or a player row
 * showing its icon. Both kinds share the same rank, name and point display.
 */
using UnityEngine;

public class UIMineRankCell : OWTableViewCell {

    public UISprite _spriteRank;
    public UILabel _labelRank;
    public UILabel _labelName;
    public UILabel _labelPoint;

    public UISprite _flag;

    public UISprite _icon;

    public void SetView(ixteTro.MineRankSocieytInfo info) {
        SetView(info.order, info.societyInfo.societyName, info.point);

        NGUITools.SetActive(_flag.gameObject, true);
        NGUITools.SetActive(_icon.transform.parent.gameObject, false);

        // flag
        string path = Game.getGame()._config.GetSocietyIcon(info.societyInfo.societyFlagId); 
        // An empty flag path hides the flag sprite instead of leaving the old one showing.
        if (!string.IsNullOrEmpty(path)) {
            _flag.enabled = true;
            _flag.spriteName = path;
        } else {
            _flag.enabled = false;
        }
    }

    public void SetView(ixteTro.MineRankInfo info) {
        SetView(info.order, info.roleInfo.roleName, info.point);

        NGUITools.SetActive(_flag.gameObject, false);
        NGUITools.SetActive(_icon.transform.parent.gameObject, true);

        // icon
        string path = Game.getGame().GetIconNameWithIconId(info.roleInfo.roleIcon);
        // An empty icon path leaves the sprite name as it was.
        if (!string.IsNullOrEmpty(path)) {
            _icon.spriteName = path;
        }
    }

    private void SetView(int order, string name, int point) {
        
        // rank
        SetRank(order);
        
        // name
        _labelName.text = name;
        
        // point
        _labelPoint.text = point.ToString();
    }

    private void SetRank(int rank) {

        // Both rank displays are reset first so that only one shows. Ranks 1 to 3 use sprites, and
        // any other rank, such as 7, 0 or -1, shows as text.
        _spriteRank.enabled = false;
        _labelRank.text = string.Empty;

        if (rank == 1) {
            _spriteRank.enabled = true;
            _spriteRank.spriteName = "sp_kuang1st";
        } else if (rank == 2) {
            _spriteRank.enabled = true;
            _spriteRank.spriteName = "sp_kuang2nd";
        } else if (rank == 3) {
            _spriteRank.enabled = true;
            _spriteRank.spriteName = "sp_kuang3rd";
        } else {
            _labelRank.text = rank.ToString();
        }
    }

}
