/*
 * Draws one row of the title list and reports clicks on it. Init shows the title's texture, black
 * when unowned, plus its corner tag and selection marker. ClickCell sends the row's data to the
 * panel. Of the panel's two callbacks, the first receives the title data and the second receives
 * this row's selection marker, so the panel can hide the marker shown before.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class UITitleCell : OWTableViewCell
{
	public delegate void ClickCellCallback(CUITitleData titleData);
	public 	UISprite 				_back;
	public 	UISprite 				_select;
	public 	GameObject				_newTag;
	
	public 	PGUITextureTools		_title;
	public 	UILabel					_titleName;

	private CUITitleData			_data = new CUITitleData();
	private UITitleCell.ClickCellCallback	_callback;

	private Color _colorNormal = new Color(1f, 1f, 1f, 1f);	
	private Color _colorBlack = new Color(0f, 0f, 0f, 1f);	
	private OnDelegateWithGO 		_rightCall;
	public void Init(CUITitleData data, int curTitleID, UITitleCell.ClickCellCallback callback, OnDelegateWithGO rightTag)
	{
		_data = data;
		_title.InitTexture(data._wdTitleInfo._texName);
		if (data._isHave)
		{
			_title.GetComponent<UITexture>().color = _colorNormal;
		}
		else
		{
			_title.GetComponent<UITexture>().color = _colorBlack;
		}

		// The corner tag shows sp_dqpd for the worn, owned title and sp_new for a new one; for a
		// worn title that is not owned, the tag's state is left unchanged.
		if (Game.getGame()._playerInfo._playerTitleMG._curTitleID == data._id)
		{
			if (_data._isHave)
			{
				NGUITools.SetActive(_newTag, true);
				UISprite sprite = _newTag.GetComponent<UISprite>();
				if (sprite != null)
				{
					sprite.spriteName = "sp_dqpd";
				}
			}
		}
		else if (_data._isNew)
		{
			NGUITools.SetActive(_newTag, true);
			UISprite sprite = _newTag.GetComponent<UISprite>();
			if (sprite != null)
			{
				sprite.spriteName = "sp_new";
			}
		}
		else
		{
			NGUITools.SetActive(_newTag, false);
		}
		_callback = callback;
		_rightCall = rightTag;
		// The row matching curTitleID starts selected and reports its marker at once, so the panel
		// knows which marker to hide on the next selection.
		if(data._id == curTitleID)
		{
			_select.gameObject.SetActive(true);
			_rightCall(_select.gameObject);
		}
		else
		{
			_select.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Clearing _isNew hides the corner tag, except on the worn title, where the tag marks it as
	/// current.
	/// </summary>
	public void ClickCell()
	{
		_select.gameObject.SetActive(true);
		_data._isNew = false;
		if (Game.getGame()._playerInfo._playerTitleMG._curTitleID != _data._id)
		{
			NGUITools.SetActive(_newTag, _data._isNew);
		}
		_callback(_data);
		_rightCall(_select.gameObject);
	}
	private string GetName(string assetPath)
	{
		return CaptureWord(assetPath, "[一-龥]+");
	}
	/// <summary>
	/// Returns the first regex match, or an empty string when nothing matches; GetName matches a
	/// run of characters between 一 and 龥.
	/// </summary>
	private string CaptureWord(string src, string reg)
	{
		Regex regCapture = new Regex(reg);
		Match m = regCapture.Match(src);
		if (m.Success)
		{
			return m.Groups[0].Captures[0].Value;
		}
		return string.Empty;
	}
}
