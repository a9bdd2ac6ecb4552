/*
 * One row of the contribution ranking. Ranks 1 to 3 use a medal sprite with no rank text, and
 * other ranks show the number with no sprite. The row also shows the member's icon, name and
 * level, and their weekly, daily and total contribution.
 */
using UnityEngine;
using ixteTro;

public class UISocietyContributeRankCell : OWTableViewCell
{
    public UISprite _spRank;
    public UILabel _labelRank;
    public UISprite _icon;
    public UILabel _labelName;
    public UILabel _labelLevel;
    public UILabel _labelWeek;
    public UILabel _labelDay;
    public UILabel _labelAll;

    public void Init(SociatyContributeInfo info)
    {
        if (info.rank == 1)
        {
            _spRank.spriteName = "sp_first";
            _labelRank.text = string.Empty;
        }
        else if (info.rank == 2)
        {
            _spRank.spriteName = "sp_second";
            _labelRank.text = string.Empty;
        }
        else if (info.rank == 3)
        {
            _spRank.spriteName = "sp_third";
            _labelRank.text = string.Empty;
        }
        else
        {
            _spRank.spriteName = string.Empty;
            _labelRank.text = info.rank.ToString();
        }
        _icon.spriteName = Game.getGame().GetIconNameWithIconId(info.roleCardInfo.roleIcon);
        _labelName.text = info.roleCardInfo.roleName;
        _labelLevel.text = "Lv." + info.roleCardInfo.roleLevel;
        _labelWeek.text = Language.Get("本周贡献") + "：" + Global.GetFormatNum(info.valueWeek);
        _labelDay.text = Language.Get("今日贡献") + "：" + Global.GetFormatNum(info.valueToday);
        _labelAll.text = Language.Get("总贡献") + "：" + Global.GetFormatNum(info.valueAll);
    }
}
