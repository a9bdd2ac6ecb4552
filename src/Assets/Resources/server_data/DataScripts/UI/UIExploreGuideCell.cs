/*
 * Shows one selectable guide. Init clears the check hook, sets the icon and name, and builds one
 * bonus line per positive stat. A click reports the guide id to the owner's callback and then
 * shows the hook.
 */
using UnityEngine;

using ixteTro;

public class UIExploreGuideCell : MonoBehaviour {
	
	public UISprite _icon;
	public UISprite _frame;
	
	public GameObject _hook;
	
	public UILabel _name;
	public UILabel _add;
	
	private ExploreGuideInfo _info;
	
	private OnDelegateWithInt _selectDel;
	
	public void Init(ExploreGuideInfo info, OnDelegateWithInt del)
	{
		_info = info;
		_selectDel = del;
		SetUnSelect();
		
		_icon.spriteName = Game.getGame().GetPlayerIconByString(info.icon);
		_name.text = info.name;
		
		// For example, forceAdd 10 and moraleAdd 5 give two lines, force +10% then morale +5.
		// Morale has no percent sign, and a newline is added only after an earlier line.
		string str = string.Empty;
		if (info.forceAdd > 0)
		{
			str += Language.Get("武力") + "＋" + info.forceAdd + "%";
		}
		if (info.intellectAdd > 0)
		{
			if (str.Length > 0)
			{
				str += System.Environment.NewLine;
			}
			str += Language.Get("智力") + "＋" + (info.intellectAdd) + "%";
		}
		if (info.troopsAdd > 0)
		{
			if (str.Length > 0)
			{
				str += System.Environment.NewLine;
			}
			str += Language.Get("兵力") + "＋" + (info.troopsAdd) + "%";
		}
		if (info.moraleAdd > 0)
		{
			if (str.Length > 0)
			{
				str += System.Environment.NewLine;
			}
			str += Language.Get("士气") + "＋" + (info.moraleAdd);
		}
		
		_add.text = str;
	}
	
	public void SelectClick()
	{
		// The callback runs first because the owner hides the previous hook. If the chosen cell is
		// clicked again, its hook is hidden and then shown again.
		_selectDel(_info.guideId);
		
		_hook.SetActive(true);
	}
	
	public int GetGuideId()
	{
		return _info.guideId;
	}
	
	public void SetUnSelect()
	{
		_hook.SetActive(false);
	}
}
