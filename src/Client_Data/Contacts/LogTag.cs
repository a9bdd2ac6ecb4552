/// <summary>
/// The type argument of Game.DebugPort (1: logged as received, anything else: as sent).
/// REQUEST: the server's answer to a request of this client, so it is logged as received.
/// </summary>
public static class LogTag
{
    /// <summary>
    /// Must stay 1: DebugPort treats only 1 as received.
    /// </summary>
    public const int REQUEST = 1;
}
