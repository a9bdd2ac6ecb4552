/// <summary>
/// A target or daily mission with its config row (WSMissionDailyInfo for daily ones).
/// </summary>
public class COtherMission : CMissionBase
{
    public WSOtherMissionInfo _baseData;
}
