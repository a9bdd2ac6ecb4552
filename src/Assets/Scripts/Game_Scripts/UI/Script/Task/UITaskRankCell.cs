/*
 * A table cell for one star-ranking entry. It shows the rank as a medal sprite or a number, then
 * the VIP level, name and star total. A null entry blanks every field.
 */
using UnityEngine;
using ixteTro;

public class UITaskRankCell : OWTableViewCell
{
    public UISprite _spRank;
    public UILabel _rank;
    public UILabel _name;
    public UILabel _starSum;
    public UILabel _labelVipLevel;

    public void Init(StarRankInfo info)
    {
        if (info == null)
        {
            this._spRank.spriteName = string.Empty;
            this._rank.text = string.Empty;
            this._name.text = string.Empty;
            this._starSum.text = string.Empty;
            this._labelVipLevel.text = string.Empty;
            return;
        }
        this.Rank(info.rank);
        // A VIP level of 5 shows "VIP5".
        this._labelVipLevel.text = "VIP" + info.vipLevel;
        this._name.text = info.name;
        this._starSum.text = info.star.ToString();
    }

    /// <summary>
    /// Ranks 1 to 3 show a medal sprite with empty text. Rank 0 or below shows the localised
    /// not-ranked text. Any other rank shows as a plain number, so 7 shows "7" with no sprite.
    /// </summary>
    private void Rank(int rank)
    {
        if (rank <= 0)
        {
            _rank.text = Language.Get("未上榜");
            this._spRank.spriteName = string.Empty;
        }
        else if (rank == 1)
        {
            this._spRank.spriteName = "sp_first";
            this._rank.text = string.Empty;
        }
        else if (rank == 2)
        {
            this._spRank.spriteName = "sp_second";
            this._rank.text = string.Empty;
        }
        else if (rank == 3)
        {
            this._spRank.spriteName = "sp_third";
            this._rank.text = string.Empty;
        }
        else
        {
            this._spRank.spriteName = string.Empty;
            this._rank.text = rank.ToString();
        }
    }
}
