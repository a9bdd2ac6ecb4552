/// <summary>
/// The society contest buff activity (asked for with SendActivitySocietyBuff); no answer fills it yet.
/// </summary>
public class PGActivitySocietyBuffInfo {
    public PGActivitySocietyBuffInfo()
    {

    }
}
