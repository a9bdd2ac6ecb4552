/// <summary>
/// One achievement as the mission panel shows it: the server progress and its config row.
/// </summary>
public class CAchievement
{
    public CMissionBase _cMissionBase;
    public WSAchievementInfo _achievementInfo;
}
