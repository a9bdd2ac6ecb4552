/*
 * Shows one reward slot of a sign-in calendar and reports clicks on it. init looks up the slot's
 * drop data, shows the first dropped item's icon and amount, and marks a VIP bonus. RefreshUI then
 * sets the slot's mask and marker from the player's sign count and sign type, using the index
 * stored by init. So init must run before RefreshUI or Click.
 */
using UnityEngine;
using ixteTro;
using ProtoBuf;

public class UISignCell : OWTableViewCell
{
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _count;
	public GameObject _vip;
	public UILabel _vipLabel;
	public GameObject _mask;
	public UISprite _state;
	private OnDelegateWithInt _delegate;
	private int _cellIndex;

	void Start () {
	
	}	
	
	public void init(SignDataInfo info, int cellIndex, OnDelegateWithInt del )
	{
		this._cellIndex = cellIndex;
	
		this._delegate = del;
		// Clicking this object sends a "Click" message to this object, which calls the private
		// Click method below.
		WSUITools.GetOrAddUIButtonMessage(this.gameObject,this.gameObject,"Click");
		WSDropInfoContainer container = Game.getGame()._wsDropInfoContainer;
		WSDropInfo _wsDropInfo = container.GetPrototype(info.dropId);
		// Only the first item and the first amount in the drop are shown, so the drop is expected
		// to have at least one entry.
		DropItem item = Game.getGame().GetItemDisplayInfo(_wsDropInfo._dropItemIds[0]);
		
		_background.atlas = item._atlas;
		_icon.atlas = item._atlas;
		_frame.atlas = item._atlas;
		
		_background.spriteName = item.background;
		_icon.spriteName = item.icon;
		_frame.spriteName = item.frame;
		
		if(_wsDropInfo._dropItemNums[0] > 0)
		{
			_count.text = "x" + _wsDropInfo._dropItemNums[0].ToString();
		}
		else
		{
			_count.text = string.Empty;
		}
		
		if(info.vipLevel > 0)
		{
			_vip.SetActive(true);
			_vipLabel.text = "V" + info.vipLevel + Language.Get("双倍");
		}
		else
		{
			_vip.SetActive(false);
		}
	}
	
	public void RefreshUI()
	{
		int signCount = Game.getGame()._playerInfo._signCount;
		SignDataType type = Game.getGame()._playerInfo._signType;
		
		// Slots below signCount are masked. Slot signCount gets the orange marker, and later slots
		// stay plain. Example: with signCount 3, slots 0 to 2 are masked and slot 3 is orange.
		if(type == SignDataType.none)
		{
			if(_cellIndex < signCount)
			{
				_state.gameObject.SetActive(false);
				_mask.SetActive(true);
			}			
			else if(_cellIndex == signCount)
			{
				_state.gameObject.SetActive(true);
				_state.spriteName = "sp_sign_orange";
				_mask.SetActive(false);
			}
			else
			{
				_state.gameObject.SetActive(false);
				_mask.SetActive(false);
			}
		}
		else if(type == SignDataType.once)
		{
			if(_cellIndex < signCount - 1)
			{
				_state.gameObject.SetActive(false);				
				_mask.SetActive(true);
			}			
			else if(_cellIndex == signCount - 1)
			{
				_state.gameObject.SetActive(true);
				_state.spriteName = "sp_sign_purple";
				_mask.SetActive(false);
			}
			else
			{
				_state.gameObject.SetActive(false);
				_mask.SetActive(false);
			}
		}
		else if(type == SignDataType.doubles)
		{
			if(_cellIndex < signCount)
			{
				_state.gameObject.SetActive(false);
				_mask.SetActive(true);
			}
			else
			{
				_state.gameObject.SetActive(false);
				_mask.SetActive(false);
			}
		}
	}
	
	private void Click()
	{
		if(_delegate != null)
		{
			_delegate(this._cellIndex);
		}
	}
}
