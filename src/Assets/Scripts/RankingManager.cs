/*
 * Caches the ranking lists received for the level, war, army and hero boards, plus the player's
 * own rank per board type. Lists are read by 1-based rank: rank n is element n-1. IsRanking
 * reports whether a board has any entries at all. GetInfo always returns null for the army board,
 * whose entries have a different type and are read through getArmyInfo.
 */
using System.Collections.Generic;
using ixteTro;


public class RankingManager
{

    public List<RankingInfo> _rankingLevelInfoList = new List<RankingInfo>();
    public List<RankingInfo> _rankingWarInfoList = new List<RankingInfo>();
    public List<RankingArmyInfo> _rankingArmyInfoList = new List<RankingArmyInfo>(); //军团排行榜
    public List<RankingInfo> _rankingHeroInfoList = new List<RankingInfo>();
    /// <summary>
    /// The player's own rank keyed by board type.
    /// </summary>
    public Dictionary<RankingType, int> _myRank = new Dictionary<RankingType, int>();


    public bool IsRanking(RankingType type)
    {
        bool ret = false;

        switch (type)
        {
            case RankingType.Level:
                if (_rankingLevelInfoList.Count > 0)
                {
                    ret = true;
                }
                break;
            case RankingType.War:
                if (_rankingWarInfoList.Count > 0)
                {
                    ret = true;
                }
                break;
            case RankingType.Army:
                if (_rankingArmyInfoList.Count > 0)
                {
                    ret = true;
                }
                break;
            case RankingType.Hero:
                if (_rankingHeroInfoList.Count > 0)
                {
                    ret = true;
                }
                break;
        }

        return ret;
    }

	//获取个人排行榜排名
    public RankingInfo GetInfo(RankingType type, int ranking)
    {
        switch (type)
        {
            case RankingType.Level:
                // Rank 3 with five entries returns element 2; rank 6 fails the count check and
                // falls through to null.
                if (_rankingLevelInfoList.Count >= ranking)
                {
                    return _rankingLevelInfoList[ranking - 1];
                }
                break;
            case RankingType.War:
                if (_rankingWarInfoList.Count >= ranking)
                {
                    return _rankingWarInfoList[ranking - 1];
                }
                break;
            case RankingType.Army:
                break;
            case RankingType.Hero:
                if (_rankingHeroInfoList.Count >= ranking)
                {
                    return _rankingHeroInfoList[ranking - 1];
                }
                break;

        }

        return null;
    }

    //获取军团排行榜排名
    public RankingArmyInfo getArmyInfo(int ranking)
    {
        // Same 1-based lookup as GetInfo: rank 1 returns the first entry, and a rank above the
        // count returns null.
        if (_rankingArmyInfoList.Count >= ranking)
        {
            return _rankingArmyInfoList[ranking - 1];
        }

        return null;
    }
}
