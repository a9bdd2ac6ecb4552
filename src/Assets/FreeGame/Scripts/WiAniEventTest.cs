// Switch of the animation-event test mode (off in the game; MainGame clears it at start).
public class WiAniEventTest
{
    public static bool _eTest = false;
}
