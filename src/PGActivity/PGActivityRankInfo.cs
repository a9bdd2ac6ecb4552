/*
 * Holds one ranking activity: its id, config, time strings, the player's rank, the reward tiers
 * and the listed players.
 */
using UnityEngine;
using ixteTro;
using System.Collections.Generic;

public class PGActivityRankInfo {
    public int _id;
    public WSActivityInfo _baseInfo;
    public string _startTime;
    public string _endTime;
    public int _myRank;
    public List<ActivityRankAwardInfo> _cellList = new List<ActivityRankAwardInfo>();
    public List<ActivityRankPlayer> _rankList = new List<ActivityRankPlayer>();

    public PGActivityRankInfo()
    {

    }
}
