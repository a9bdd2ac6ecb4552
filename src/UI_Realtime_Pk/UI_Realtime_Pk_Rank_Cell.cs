/*
 * Fills one row of the ladder rank table from a SkyLadderRankInfo and reports taps back by row
 * index. The first three rows show a medal sprite with an empty rank label, and later rows show
 * the entry's rank order. The panel resolves the reported index against its current list.
 */
using UnityEngine;
using ixteTro;

public class UI_Realtime_Pk_Rank_Cell : OWTableViewCell
{
    public UISprite _spRank;
    public UILabel _labelRank;
    public UISprite _icon;
    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelScore;
    public UILabel _labelVipLevel;

    private OnDelegateWithInt _clickDel;
    private int _curIndex;

    public void Init(OnDelegateWithInt clickDel, SkyLadderRankInfo info, int i)
    {
        _clickDel = clickDel;
        _curIndex = i;

        // The medal is chosen by row index, not by playerRankOrder.
        if (_curIndex == 0)
        {
            _spRank.spriteName = "sp_first";
            _labelRank.text = string.Empty;
        }
        else if (_curIndex == 1)
        {
            _spRank.spriteName = "sp_second";
            _labelRank.text = string.Empty;
        }
        else if (_curIndex == 2)
        {
            _spRank.spriteName = "sp_third";
            _labelRank.text = string.Empty;
        }
        else
        {
            _spRank.spriteName = string.Empty;
            _labelRank.text = info.playerRankOrder.ToString();
        }

        _icon.spriteName = Game.getGame().GetPlayerIconByString(info.playerIcon);
        _labelLevel.text = info.playerLevel.ToString();

        string serverName = LCClientConfig.Instance.GetServerName(info.serverId, true);
        // The full-width colon is added only when a server name exists, so without one the row
        // shows just the player name.
        if (!string.IsNullOrEmpty(serverName)) serverName += "：";
        _labelName.text = serverName + info.playerName;

        _labelScore.text = info.score.ToString();
        _labelVipLevel.text = "VIP" + info.vipLevel.ToString();
    }

    public void OnBgClick()
    {
        if (_clickDel != null)
        {
            // Reports the stored row index rather than the rank order.
            _clickDel(_curIndex);
        }
    }
}
