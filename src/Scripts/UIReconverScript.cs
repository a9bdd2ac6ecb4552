/*
 * Two pieces of the Reconver screen's UI. UIReconverCell draws one icon from an item, from a
 * general, or from a bare item id and count, and its click reports back according to the tag it
 * was filled with. UIReconverGeneralsChip is a count picker held between 1 and the item's count.
 * It shows "selected/max" and, in its right cell, the selected count multiplied by the chip's
 * _reconverValue.
 */
using UnityEngine;
public class UIReconverCell : OWTableViewCell
{
	
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;	
	
	public UILabel _labelNumber;
	
	public UILabel _labelName;
	
	public UILabel _labelLv;
	
	public GameObject _sign;
		
	OnDelegateWithGO _goDelegate;
	CItem _item;
	OnDelegateWithItem _itemDelegate;
	
	GeneralInfo _gInfo;
	OnDelegateWithLong _longDelegate;

	/// <summary>
	/// Decides which branch Click runs. It is set by the item and general UpdateInfo overloads.
	/// </summary>
	UIReconverPanel.TAG _currentTag;
	/// <summary>
	/// Check state for Equip and Generals cells. No UpdateInfo overload resets it.
	/// </summary>
	bool _isChecked;				
	/// <summary>
	/// A null item leaves the cell unchanged. The count label shows only when more than one is
	/// held, and the level box shows only for equipment, whose level comes from the CEquipInfo
	/// cast.
	/// </summary>
	public void UpdateInfo(CItem item,int cellIndex,UIReconverPanel.TAG t,OnDelegateWithItem del,OnDelegateWithGO godel)
	{
		if(item == null)
		{
			return;
		}
		
		_item = item;
		_currentTag = t;
		_itemDelegate = del;
		_goDelegate = godel;
				
		WSUITools.GetOrAddUIButtonMessage(this.gameObject,this.gameObject,"Click");
		
		DropItem displayInfo = Game.getGame().GetItemDisplayInfo(item._itemId);
		_background.atlas = displayInfo._atlas;
		_icon.atlas = displayInfo._atlas;
		_frame.atlas = displayInfo._atlas;

		_background.spriteName =  displayInfo.background;
		_icon.spriteName = displayInfo.icon;
		_frame.spriteName = displayInfo.frame;

		_labelName.text = displayInfo._baseItem._name;

		if(item._count > 1)
		{
			_labelNumber.text = item._count.ToString();
		}
		else
		{
			_labelNumber.text = string.Empty;
		}
		
		if(item._itemType == ixteTro.ItemType.equip)
		{
			NGUITools.SetActive(_labelLv.transform.parent.gameObject,true);
			_labelLv.text = ((CEquipInfo)item)._level.ToString();

		}
		else
		{
			NGUITools.SetActive(_labelLv.transform.parent.gameObject,false);
		}
		
	}
	
	/// <summary>
	/// Background and frame come from the general's _rankLevel; only the atlas and icon come from
	/// the item display info.
	/// </summary>
	public void UpdateInfo(GeneralInfo ginfo,UIReconverPanel.TAG t,OnDelegateWithLong dellong)
	{
		if(ginfo == null)
		{
			return;
		}
		
		_gInfo = ginfo;
		_currentTag = t;
		_longDelegate = dellong;
		
		WSUITools.GetOrAddUIButtonMessage(this.gameObject,this.gameObject,"Click");
		
		DropItem displayInfo = Game.getGame().GetItemDisplayInfo(ginfo._baseGeneralInfo._itemId);
		_background.atlas = displayInfo._atlas;
		_icon.atlas = displayInfo._atlas;
		_frame.atlas = displayInfo._atlas;
		
		_background.spriteName = Global.GetIconBackground(ginfo._rankLevel);
		_icon.spriteName = displayInfo.icon;
		_frame.spriteName =Global.GetIconFrame(ginfo._rankLevel);
		
		_labelName.text = ginfo.Name;
		_labelNumber.text = string.Empty;
		
		_labelLv.text = ginfo.Lv.ToString();		
	}
	
	/// <summary>
	/// Display-only fill. Clearing _itemDelegate means Click reports no item, and the number is
	/// always shown, even when it is 1.
	/// </summary>
	public void UpdateInfo(int itemId,int num)
	{
		_itemDelegate = null;
		DropItem displayInfo = Game.getGame().GetItemDisplayInfo(itemId);
		_background.atlas = displayInfo._atlas;
		_icon.atlas = displayInfo._atlas;
		_frame.atlas = displayInfo._atlas;

		_background.spriteName =  displayInfo.background;
		_icon.spriteName = displayInfo.icon;
		_frame.spriteName = displayInfo.frame;
		
		_labelName.text = displayInfo._baseItem._name;		
		_labelNumber.text = num.ToString();

		NGUITools.SetActive(_labelLv.transform.parent.gameObject,false);
	}
	
	/// <summary>
	/// Equip and Generals cells toggle _isChecked and the sign before reporting. GeneralsChip cells
	/// report the item and this GameObject without toggling.
	/// </summary>
	void  Click()
	{

		if(_currentTag == UIReconverPanel.TAG.Equip)
		{
			_isChecked = !_isChecked;
			NGUITools.SetActive (_sign,_isChecked);
			if(_itemDelegate != null)
			{
				_itemDelegate(_item);
			}
			
		}
		else if(_currentTag == UIReconverPanel.TAG.GeneralsChip)
		{

			if(_itemDelegate != null)
			{
				_itemDelegate(_item);
			}
			
			if(_goDelegate != null)
			{
				_goDelegate(this.gameObject);
			}
		}
		else if(_currentTag == UIReconverPanel.TAG.Generals)
		{
			_isChecked = !_isChecked;
			NGUITools.SetActive (_sign,_isChecked);
			if(_longDelegate != null)
			{
				_longDelegate(_gInfo._gID);
			}	
		}
	}

			
}
public class UIReconverGeneralsChip : MonoBehaviour {
		
	public GameObject _btnMinus;
	public GameObject _btnPlus;
	public GameObject _btnMax;
	
	/// <summary>
	/// Kept at 1 or more by Minus and at no more than _max by Plus and Max.
	/// </summary>
	public int _selectedCount = 1;
	int _max;
	
	public UILabel _label;
	
	public UIReconverCell _leftCell;
	public UIReconverCell _rightCell;
	
	CItem _item;
	
	void Start () {
	
	}
		
	/// <summary>
	/// _item is stored before the null check, so after a null item UpdateCountLabel does nothing.
	/// Each valid call resets the count to 1 and sets _max to the item's _count.
	/// </summary>
	public void UpdateInfo(CItem item)
	{
		_item = item;
		
		if(item == null)
		{
			return;
		}

		WSUITools.GetOrAddUIButtonMessage(_btnMinus,this.gameObject,"Minus");
		WSUITools.GetOrAddUIButtonMessage(_btnPlus,this.gameObject,"Plus");
		WSUITools.GetOrAddUIButtonMessage(_btnMax,this.gameObject,"Max");

		
		DropItem displayInfo = Game.getGame().GetItemDisplayInfo(item._itemId);

		_leftCell._icon.spriteName = displayInfo.icon;
		_leftCell._labelName.text = displayInfo._baseItem._name;
		_leftCell._labelNumber.text = string.Empty;
		
		_selectedCount = 1;
		_max = item._count;
		UpdateCountLabel();
	}

	void Minus()
	{
		_selectedCount --;
		
		if(_selectedCount < 1)
		{
			_selectedCount = 1;
		}
		
		UpdateCountLabel();
	}
	
	void Plus()
	{
		_selectedCount ++;
		if(_selectedCount > _max)
		{
			_selectedCount = _max;
		}
		
		UpdateCountLabel();
	}
	
	void  Max()
	{
		_selectedCount = _max;
		
		UpdateCountLabel();
	}
	
	void UpdateCountLabel()
	{
		if(_item == null)
		{
			return;
		}
		// With 3 chosen out of 10 held, the label reads "3/10".
		_label.text = _selectedCount+ "/" +_max;

		WSGeneralChipInfo i = (WSGeneralChipInfo)_item._baseItemInfo;
		// The right cell shows the total for the chosen count: with _reconverValue 5 and 3
		// selected, it shows 15.
		_rightCell._labelNumber.text = string.Empty+_selectedCount*(i._reconverValue);
	}
}
