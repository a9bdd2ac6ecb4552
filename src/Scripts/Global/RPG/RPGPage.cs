/// <summary>
/// A page of the city that a mission or an item source leads to: which page, its name and icon.
/// </summary>
public class RPGPage
{
    public UIPageName page;
    public string name;
    public string spriteName;

    public RPGPage()
    {
        page = UIPageName.None;
        name = string.Empty;
        spriteName = string.Empty;
    }

    public RPGPage(UIPageName page, string name, string spriteName)
    {
        this.page = page;
        this.name = name;
        this.spriteName = spriteName;
    }
}
