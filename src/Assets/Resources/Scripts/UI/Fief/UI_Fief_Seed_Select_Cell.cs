/*
 * A table cell showing one seed item: its sprites, name, count and per-harvest result. The
 * background switches between a selected and a default sprite. A click highlights this cell and
 * passes the item id to the select callback, which un-highlights the previous cell.
 */
using UnityEngine;

public class UI_Fief_Seed_Select_Cell:OWTableViewCell
{
	public UISprite _bg;
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _labelName;
	public UILabel _labelTip;
	public UILabel _labelValue;
	public UISprite _sp;
	public UILabel _labelCount;
	public CItem _item;
	OnDelegateWithInt _selectDel;

	public void Init(CItem item,OnDelegateWithInt selectDel)
	{
		_item=item;
		_selectDel=selectDel;
		WSSeedInfo seedInfo = (WSSeedInfo)_item._baseItemInfo;

		_background.spriteName = seedInfo._background;
		_icon.spriteName = seedInfo._icon;
		_frame.spriteName = seedInfo._frame;
		_labelCount.text = _item._count.ToString();
		
		_labelName.text=seedInfo._name;
		_labelValue.text = "x" + seedInfo._result;
		_sp.spriteName=seedInfo._resultSpriteName;

		SetDefault();

		// The cell's own click is routed to OnSeedSelect.
		WSUITools.GetOrAddUIButtonMessage(gameObject,gameObject,"OnSeedSelect");
	}

	public void SetSelect()
	{
		_bg.spriteName="sp_huodongbg2";
	}

	public void SetDefault()
	{
		_bg.spriteName="sp_huodongbg";
	}

	void OnSeedSelect()
	{
		SetSelect();
		if(_selectDel!=null&&_item!=null)
			_selectDel(_item._itemId);
	}
}
