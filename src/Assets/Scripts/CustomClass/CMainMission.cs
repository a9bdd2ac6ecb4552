using ixteTro;

/// <summary>
/// The player's current main (story) mission. Its id follows the config row it points at.
/// </summary>
public class CMainMission : CMissionBase
{
    private WSMainMissionInfo _base;

    public int _nextId;
    public DropResult dropResult;

    /// <summary>
    /// Config row of the current main mission; setting it moves the mission to that row
    /// (a new mission starts unfinished, its next mission is the row's successor).
    /// </summary>
    public WSMainMissionInfo _baseData
    {
        get { return _base; }
        set
        {
            int newId = value != null ? value._id : 0;
            if (newId != _id)
            {
                _isFinish = false;
                _progress = 0;
                dropResult = null;
            }
            _base = value;
            _id = newId;
            _nextId = value != null ? value._next : 0;
        }
    }
}
