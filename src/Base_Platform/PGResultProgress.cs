using UnityEngine;

/// <summary>
/// Adds a progress counter and its total to a result.
/// </summary>
public class PGResultProgress : PGResult
{
    int _progress;
    int _count;
    
    public PGResultProgress()
    {
        _progress = 0;
        _count = 0;
    }

    public int Progress
    {
        get
        {
            return _progress;
        }

        set
        {
            // Progress is clamped to Count, so Count should be set first. With Count 10, assigning
            // 12 stores 10; with Count still 0, any positive value stores 0.
            _progress = value;
            if (_progress > _count)
                _progress = _count;
        }
    }

    public int Count
    {
        get
        {
            return _count;

        }

        set
        {
            _count = value;
        }
    }

    public void Reset()
    {
        base.Reset();
        _count = 0;
        _progress = 0;
    }
}
