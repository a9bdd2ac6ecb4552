/// <summary>
/// Server-wide double-reward periods (end times in ms since 1970, from GlobalSettingResponse).
/// </summary>
public class PlayerGlobalSetting
{
    public long _commDoubleEndTime;
    public long _eliteDoubleEndTime;
    public long _provingDoubleEndTime;
    public long _heroDoubleEndTime;
    public long _exploreDoubleEndTime;
    public long _tacticsDoubleEndTime;
}
