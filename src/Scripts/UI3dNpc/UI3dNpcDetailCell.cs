/*
 * One cell of the NPC detail list, set up either as the NPC function button or as an intro entry;
 * OnCellClick runs the function delegate or shows the intro's talk UI, depending on which Init ran
 * last.
 */
using UnityEngine;

public class UI3dNpcDetailCell : MonoBehaviour {
	
	public UILabel _label;
	public UISprite _icon;
	
	private enum UICellType
	{
		FUNC = 1,
		INTRO,
	}

	private UICellType _type;
	private OnDelegateWithNoArgs _funcDel;
	private WSFuncIntroInfo _introInfo;
	
	public UI3dNpcDetailCell() { }
	
	public void InitWithFunc(string name, string spName, OnDelegateWithNoArgs clickDel)
	{
		_type = UICellType.FUNC;
		_funcDel = clickDel;
		
		_label.text = name;
		_icon.spriteName = spName;
	}
	
	public void InitWithIntro(WSFuncIntroInfo info)
	{
		_type = UICellType.INTRO;
		_introInfo = info;
		
		_label.text = info._title;
		_icon.spriteName = "sp_fun_chat";
	}
	
	public void OnCellClick()
	{
		// Before either Init, _type holds 0, which is neither FUNC (1) nor INTRO, so a click does
		// nothing.
		if(_type == UICellType.FUNC)
		{
			if(_funcDel != null)
			{
				_funcDel();
			}
		}
		else if(_type == UICellType.INTRO)
		{
			if(_introInfo != null)
			{
				Game.getGame().ShowTalkUI(_introInfo._talkId, null);
			}
		}
	}
}
