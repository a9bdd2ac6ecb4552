using ixteTro;

/// <summary>
/// State of the running sky-ladder (real-time PvP) match: the enemy's disconnect, the ladder
/// result and the fight's drops, kept until the result screen has shown them.
/// </summary>
public class PGSkyLadderInfo
{
    public bool _isEnemyOffline;
    public SkyLadderBattleResultResponse _battleResp;
    public FightEndResponse _dropResp;

    public void ResetAll()
    {
        _isEnemyOffline = false;
        _battleResp = null;
        _dropResp = null;
    }
}
