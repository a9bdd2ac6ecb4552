using UnityEngine;

/// <summary>
/// Adds the loaded Unity object to a result.
/// </summary>
public class PGResultObject :  PGResult
{
    Object _object = null;
	public PGResultObject()
	{
        _object = null;
	}

    public Object Obj
    {
        get
        {
            return _object;
        }

        set
        {
            _object = value;
        }
    }

    /// <summary>
    /// Hides the base Reset, so when called through a PGResult reference the object is not cleared.
    /// </summary>
    public void Reset()
    {
        base.Reset();

        _object = null;
    }

    public void Success(Object obj,string msg ="")
    {
        Success(msg);
        _object = obj;
    }
}
