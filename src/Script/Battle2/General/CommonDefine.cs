/// <summary>
/// Shared constants. GameQuality: the graphics quality kept in Global.CurGameQuality (the values of RPGEffectType).
/// </summary>
public class CommonDefine
{
    public static class GameQuality
    {
        public const int LOW = 0;
        public const int MIDDLE = 1;
        public const int HIGH = 2;
    }
}
