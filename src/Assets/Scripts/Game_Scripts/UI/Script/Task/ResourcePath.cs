/// <summary>
/// Folders inside Assets/Resources. The interface packages (package_UI ...) lie directly in it.
/// </summary>
public class ResourcePath
{
    /// <summary>
    /// "." because the UI packages sit at the root of that folder.
    /// </summary>
    public const string RES_PATH_UI = ".";
}
