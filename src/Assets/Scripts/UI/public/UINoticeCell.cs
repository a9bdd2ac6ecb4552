/*
 * Shows one notice's title and content in a table cell, and opens tapped links that begin with
 * "http".
 */
using UnityEngine;

public class UINoticeCell : OWTableViewCell
{
    public UISprite _background;
    public UILabel _title;
    public UILabel _content;
    public LinkURL _linkURL;

    public void UpdateInfo(Global.NoticeInfo info)
    {
        _title.text = info.title;
        _content.text = info.content;

        if(info.title.Length > 0)
        {
            // A non-empty title sizes the background to the title width plus 50; for example, a
            // title width of 120 gives 170.
            _background.width = _title.width + 50;
        }
        
        _linkURL.Init(new OnDelegateWithStr(this.LinkURL));
    }

    private void LinkURL(string uString)
    {
        if(!string.IsNullOrEmpty(uString) && uString.StartsWith("http"))
        {
            Application.OpenURL(uString);
        }
    }
}
