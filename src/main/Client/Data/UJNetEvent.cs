/// <summary>
/// One message received from the server, queued by Game until UpdateGame dispatches it on the main thread.
/// </summary>
public class UJNetEvent
{
    public int _cmd;
    public byte[] _ujObject;

    public UJNetEvent(int cmd, byte[] data)
    {
        _cmd = cmd;
        _ujObject = data;
    }
}
