/*
 * Carries the status and message of an operation that callers poll until it leaves ENull, as the
 * config download in MainGame does.
 */
using UnityEngine;

public class PGResult
{
    public enum EStatus
    {
        ENull = 0, //未设置值
        EFail = 1, //失败
        ESuccess = 2,//成功
    }

    protected EStatus _status;
    protected string _message;

	public PGResult()
	{
        _status = EStatus.ENull;
		_message = string.Empty;
	}

    public EStatus Status
    {
        get
        {
            return _status;
        }
    }

    public string Message
    {
        get
        {
            return _message;
        }
    }

    public void Success(string msg="")
    {
        _message = msg;
        _status = EStatus.ESuccess;
    }

	public void Error(string errMsg)
	{
        _status = EStatus.EFail;
		_message = errMsg;
	}

    public void Runing(string msg)
    {
        // Changes only the message, so the status stays ENull while progress text is updated.
        _message = msg;
    }

    public void Reset()
    {
        _status = EStatus.ENull;
        _message = string.Empty;
    }
}
