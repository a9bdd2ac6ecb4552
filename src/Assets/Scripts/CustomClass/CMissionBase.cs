/// <summary>
/// Progress of one mission as the server reports it (achievements use it as is; main and
/// target/daily missions derive from it).
/// </summary>
public class CMissionBase
{
    public int _id;
    public bool _isFinish;
    public int _progress;
}
