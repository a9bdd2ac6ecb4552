/// <summary>
/// Command numbers under the names of the request messages.
/// </summary>
public static class PacketType
{
    public const int CS_CityShareRequest = (int)CMD.FIEF_SHARE;
}
