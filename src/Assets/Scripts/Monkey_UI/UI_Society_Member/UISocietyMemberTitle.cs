/*
 * Sets a table row's background sprite name and title text from the given strings.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;

public class UISocietyMemberTitle : OWTableViewCell {

	public UISprite _bg;
	public UILabel _labelTitle;
	
	public void Init(string bg, string title)
	{
		_bg.spriteName = bg;
		_labelTitle.text = title;
	}
}
