/*
 * Shows a square card for either an owned general or a general chip. The GeneralInfo overload of
 * UpdateInfo shows level, power, camp, a state badge and an optional check mark, and sends taps to
 * Check. The CItem overload hides those widgets, shows a slider of owned chips against the
 * required count, and sends taps to ClickChip. Each overload sets the visibility of the shared
 * widgets itself, so a reused cell can switch between the two modes.
 */
using UnityEngine;

public class UICardSquareCellScript : OWTableViewCell
{
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public GameObject _star;
	public UISprite _typeIcon;
	public UILabel _typeLabel;
	public UISprite _nameBorder;
	public UILabel _nameLabel;

	public UILabel _powerLabel;
	//国家
	public UILabel _campLabel;

	public GameObject _checkObject;

	public UISprite _state;

	
	#region Function
	
	void Start ()
	{
	}
	
	#endregion

	public GameObject _levelObject;
	public UILabel _levelLabel;
	private bool _decompose;
	private GeneralInfo _gInfo;
	private int _listIndex;
	private OnDelegateWithInt _intDelegate;
	private OnDelegateWithBool _boolDelegate;
	private bool _isChecked;

	public void UpdateInfo(GeneralInfo gInfo, int index, OnDelegateWithInt del, 
	                       bool decompose = false, 
	                       bool isChecked = false,
	                       OnDelegateWithBool boolDel = null )
	{
		// Connects taps on this object to its Check method; the chip overload connects them to
		// ClickChip instead.
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Check");

		_decompose = decompose;
		_gInfo = gInfo;
		_listIndex = index;
		_intDelegate = del;

		// Turns back on the widgets the chip overload hides and hides its slider, so a reused cell
		// shows general mode correctly.
		_powerLabel.gameObject.SetActive(true);
		_campLabel.gameObject.SetActive(true);
		_checkObject.SetActive(true);
		_levelObject.SetActive(true);

		_slider.gameObject.SetActive(false);

		_background.spriteName = Global.GetIconBackground(gInfo._rankLevel);
		_icon.spriteName = gInfo._baseGeneralInfo._icon;
		_frame.spriteName = Global.GetIconFrame(gInfo._rankLevel);
		Global.SetStar(_star,gInfo._star,0);
		
		_typeIcon.spriteName = Global.GetArmyTypeSpriteName(gInfo._rankLevel);
		_typeLabel.text = Global.GetArmyTypeName(gInfo._baseGeneralInfo._armyType);
		_nameBorder.spriteName = Global.GetNameBorderSpriteName(gInfo._rankLevel);
		_nameLabel.text = gInfo.Name;
		
		_levelLabel.text =string.Empty+ gInfo.Lv;

		// Power is cut to an int before it is formatted.
		_powerLabel.text = Language.Get("战力:{0}", ((int)gInfo.GetValue(false,false)._power).ToString());
		_campLabel.text = Language.Get("国家") + ":" + Global.GetCampNameWithCampType(gInfo._baseGeneralInfo._camp);


		// IDLE hides the badge; BATTLE, ACCOMPANY and FIEF each get their own sprite, and any
		// other state hides the badge too.
		if(gInfo.State == ixteTro.OfficerState.IDLE){
			_state.gameObject.SetActive(false);
		}else{
			_state.gameObject.SetActive(true);
			if(gInfo.State == ixteTro.OfficerState.BATTLE){
				_state.spriteName = "sp_shangzhen";
			}else if(gInfo.State == ixteTro.OfficerState.ACCOMPANY){
				_state.spriteName = "sp_suijun";
			}else if(gInfo.State == ixteTro.OfficerState.FIEF){
				_state.spriteName = "sp_fengdi";
			}else{
				_state.gameObject.SetActive(false);
			}
		}


		_isChecked = isChecked;
		_boolDelegate = boolDel;
		
		// The check mark shows only in decompose mode, where it follows isChecked; otherwise it
		// stays hidden whatever isChecked is.
		if( !decompose )
		{
			_checkObject.SetActive(false);
		}
		else{
			_checkObject.SetActive(_isChecked);
		}
	}

	public UISlider _slider;
	public UILabel _sliderLabel;

	private OnDelegateWithItem _itemDelegate;
	private CItem _itemInfo;
	public void UpdateInfo(CItem info, int index, OnDelegateWithItem del = null)
	{
		_itemInfo = info;
		_itemDelegate = del;
		
		WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "ClickChip");

		// The explicit cast throws InvalidCastException if the item's base info is not a
		// WSGeneralChipInfo.
		WSGeneralChipInfo chipInfo = (WSGeneralChipInfo)info._baseItemInfo;
		WSGeneralInfo gInfo = chipInfo._tarGeneralInfo;

		_powerLabel.gameObject.SetActive(false);
		_campLabel.gameObject.SetActive(false);
		_state.gameObject.SetActive(false);
		_checkObject.SetActive(false);
		_levelObject.SetActive(false);

		_slider.gameObject.SetActive(true);

		// Chips always use NORMAL quality art and zero stars, whatever the target general's
		// quality.
		_background.spriteName = Global.GetPieceBackground(ixteTro.OfficerQualityLevel.NORMAL);
		_icon.spriteName = gInfo._icon;
		_frame.spriteName = Global.GetPieceFrame(ixteTro.OfficerQualityLevel.NORMAL);
		Global.SetStar(_star,0,0);
		
		_typeIcon.spriteName = Global.GetArmyTypeSpriteName(ixteTro.OfficerQualityLevel.NORMAL);
		_typeLabel.text = Global.GetArmyTypeName(gInfo._armyType);
		_nameBorder.spriteName = Global.GetNameBorderSpriteName(ixteTro.OfficerQualityLevel.NORMAL);
		_nameLabel.text = gInfo._name;

		// Float division keeps the fraction; for example, 3 owned of 10 needed gives 0.3 and the
		// text "3/10".
		_slider.value = (float)info._count/(float)(chipInfo._value);
		_sliderLabel.text = info._count.ToString() + "/" + chipInfo._value.ToString();

		// Icon and frame stay grey while the count is below the requirement and regain colour once
		// it is reached, so 10/10 shows in colour.
		if(info._count < chipInfo._value){
			NGUITools.SetGrey(_icon.gameObject,true,true);
			NGUITools.SetGrey(_frame.gameObject,true,true);
		}else{
			NGUITools.SetGrey(_icon.gameObject,false,true);
			NGUITools.SetGrey(_frame.gameObject,false,true);
		}
	}

	/// <summary>
	/// The int delegate always receives the index first. In decompose mode the check state then
	/// toggles, the mark updates, and the optional bool delegate receives the new state, which is
	/// also returned. Outside decompose mode the method returns false without changing anything.
	/// </summary>
	public bool Check(GameObject sender)
	{
		_intDelegate( _listIndex );
		if( _decompose )
		{
			if( _isChecked )
			{
				_isChecked = false;
			}
			else
			{
				_isChecked = true;
			}
			
			_checkObject.SetActive( _isChecked );
			
			if(_boolDelegate != null ){
				_boolDelegate( _isChecked );
			}
			
			return _isChecked;
		}
		
		return false;
	}
	
	private void ClickChip(){
		_itemDelegate(_itemInfo);
	}
}
