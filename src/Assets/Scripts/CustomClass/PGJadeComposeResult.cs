using ixteTro;

/// <summary>
/// The outcome of the player's own jade composing, until the table panel has shown it.
/// </summary>
public class PGJadeComposeResult
{
    public bool _isShowing;
    public JadeSelfComposePushResponse _resp;
}
