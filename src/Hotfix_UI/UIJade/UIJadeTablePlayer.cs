/*
 * Fills one seat widget from player info, or blanks it for an empty seat. It stores a click
 * delegate that `ClickIcon` calls later.
 */
using UnityEngine;
using ixteTro;

public class UIJadeTablePlayer : MonoBehaviour
{
	public UISprite _icon;
	public UILabel _name;
	public UILabel _level;
	public GameObject _objLevel;
	public GameObject _objReady;
	
	private OnDelegateWithNoArgs _clickDel = null;
	
	public void Init(JadeTablePlayerInfo info,OnDelegateWithNoArgs clickDel,bool isInCompose)
	{
		_clickDel = clickDel;
		// An empty seat clears icon, name and level and hides both the level and ready markers.
		if(info == null)
		{
			_icon.spriteName = string.Empty;
			_name.text = string.Empty;
			_level.text = string.Empty;
			_objLevel.SetActive(false);
			_objReady.SetActive(false);
		}
		else
		{
			_icon.spriteName = Game.getGame().GetIconNameWithIconId(info.icon);
			_name.text = info.name;
			_objLevel.SetActive(true);
			_level.text = info.level.ToString();
			//合成的时候不显示已经准备好了的提示
			if(isInCompose)
			{
				_objReady.SetActive(false);
			}
			else
			{
				_objReady.SetActive(info.isReady);
			}
		}
	}
	
	public void ClickIcon()
	{
		// Clicking an icon does nothing when no delegate was given to `Init`.
		if(_clickDel != null)
		{
			_clickDel();
		}
	}
	
}
