/*
 * Holds a grid entry's strings, selection flag and two OnDelegateWithStr callbacks, with no logic.
 */
using ixteTro;

public class UIGridViewItem
{
	public string _tag;

	public string _name;

	public string _spriteName;

	public bool _isSel;

	public string _buttonName;

	public OnDelegateWithStr _delegate;

	public OnDelegateWithStr _delegate2;

	public UIGridViewItem()
	{
	}
}
