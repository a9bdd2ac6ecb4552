/*
 * Shows one equipment slot of a general. A filled slot shows the piece's icon, quality frame and
 * background, level and coloured name, with a change button. An empty slot shows a plus button,
 * enabled only if some unworn piece of this slot's type exists, and a grey recommended icon if one
 * is given. Clicks reach OnChange and OnDetail through button messages, and these call the
 * delegates passed to Init. Each refresh also shows an upgrade arrow when the piece reports it can
 * be upgraded, moving up and down in a ping-pong tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIArmyEquipItem : MonoBehaviour {
	
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UISprite _spLevel;
	public UILabel _labelLevel;
	public UILabel _labelInfo;
	public UISprite _btnSp;
	public UIButton _btn;

	//..加1提示
	public GameObject _tipUpgrade;
	
	private WSEquipType _type;
	private CEquipInfo _equip;
	/// <summary>
	/// Kept so a click on an empty slot can report the recommended item id.
	/// </summary>
	private WSEquipInfo _recommendEquip;
	
	private OnDelegateWithInt _changeDel;
	private OnDelegateWithLong _detailDel;
	private OnDelegateWithInt _emptyClickDel;
	
	private GameObject _longPressObj;
	
	public void Init( WSEquipType type, CEquipInfo equip, OnDelegateWithInt changeDel, WSEquipInfo recommendEquip,
		OnDelegateWithLong detailDel, OnDelegateWithInt emptyDel )
	{
		_type = type;
		_equip = equip;
		_changeDel = changeDel;
		_detailDel = detailDel;
		_emptyClickDel = emptyDel;
		
		RefreshUI( _equip, recommendEquip );
	}
	
	public void RefreshUI( CEquipInfo equip, WSEquipInfo recommendEquip )
	{
		_equip = equip;
		_recommendEquip = recommendEquip;
		
		if( equip != null )
		{
			_icon.spriteName = equip._baseItemInfo._icon;
			NGUITools.SetGrey( _icon.gameObject, false, true );
			
			WSEquipInfo info = (WSEquipInfo)equip._baseItemInfo;
			_frame.spriteName = Global.GetIconFrame( info._equipQuality );
			_background.spriteName = Global.GetIconBackground( info._equipQuality );
			
			_spLevel.gameObject.SetActive( true );
			_labelLevel.text = equip._level.ToString();
			
			string colorStr = Global.GetColorByQuality( info._equipQuality );
			_labelInfo.text = "[" + colorStr + "]" + equip._baseItemInfo._name + "[-]";
			
			_btnSp.spriteName = "btn_refresh_normal";
			_btn.normalSprite = "btn_refresh_normal";
			NGUITools.SetGrey( _btn.gameObject, false, true );
			
			WSUITools.GetOrAddUIButtonMessage( _btn.gameObject, this.gameObject, "OnChange" );
			WSUITools.GetOrAddUIButtonMessage( _icon.gameObject, this.gameObject, "OnDetail" );
		}
		else
		{
			_frame.spriteName = Global.GetIconFrame( ixteTro.OfficerQualityLevel.NORMAL );
			_background.spriteName = Global.GetIconBackground( ixteTro.OfficerQualityLevel.NORMAL );
			_labelLevel.text = string.Empty;
			
			_spLevel.gameObject.SetActive( false );
			
			bool change = false;
			List<CEquipInfo> list = Game.getGame()._playerInfo.GetPlayerEquipList();
			foreach( CEquipInfo info in list )
			{
				WSEquipInfo ws = (WSEquipInfo)info._baseItemInfo;
				// A piece with position 0 counts as unworn, and one match of this slot's type is
				// enough.
				if( info._equipPosition == 0 && ws._eType == _type )
				{
					change = true;
					break;
				}
			}
			
			_btnSp.spriteName = "btn_jia";
			_btn.normalSprite = "btn_jia";
			if( change )
			{
				_labelInfo.text = Language.Get( "点击添加{0}", Global.getTypeName( _type ) );
				NGUITools.SetGrey( _btn.gameObject, false, true );
				WSUITools.GetOrAddUIButtonMessage( _btn.gameObject, this.gameObject, "OnChange" );
			}
			else
			{
				_labelInfo.text = Language.Get("无装备");
				NGUITools.SetGrey( _btn.gameObject, true, true );
			}
			
			if( recommendEquip != null )
			{
				// The recommended icon is shown grey but is still wired to OnDetail.
				_icon.spriteName = recommendEquip._icon;
				NGUITools.SetGrey( _icon.gameObject, true, false );
				WSUITools.GetOrAddUIButtonMessage( _icon.gameObject, this.gameObject, "OnDetail" );
			}
			else
			{
				_icon.spriteName = string.Empty;
				NGUITools.SetGrey( _icon.gameObject, true, true );
			}
		}
		
		InitTipArrow ();
		ResetTipAnim ();
	}
	
	private void OnChange()
	{
		_changeDel( (int)_type );
	}
	
	private void OnDetail()
	{
		// An empty slot reports only when both the delegate and a recommendation exist; a filled
		// slot reports its equipment id.
		if( _equip == null )
		{
			if( _emptyClickDel != null && _recommendEquip != null )
			{
				_emptyClickDel( _recommendEquip._itemId );
			}
		}
		else
		{
			if( _detailDel != null )
			{
				_detailDel( _equip._id );
			}
		}
	}

	private void InitTipArrow()
	{
		bool isGuide = false;
		bool showGuide = false;

		// isGuide is never set to true here, so the arrow depends only on CheckEquipUpgrade.
		if (!isGuide && _equip != null && _equip.CheckEquipUpgrade()) 
		{
			showGuide = true;
		}
		
		_tipUpgrade.SetActive(showGuide);
	}

	public void ResetTipAnim()
	{
		// Unity cannot start a coroutine on an inactive object, so the method returns early in
		// that case.
		if( !this.gameObject.activeInHierarchy ) return;
		
		if( _tipUpgrade.activeInHierarchy )
		{
			// Stops the running tween first so restarts do not stack.
			iTween.Stop( _tipUpgrade );
			StartCoroutine( StartTipUpgradeAnim() );
		}
	}

	private IEnumerator StartTipUpgradeAnim()
	{
		// Resets to the base position, waits one frame, then moves 8 units up and back every 0.3s.
		_tipUpgrade.transform.localPosition = new Vector3( -78f, 27f, 0f );
		yield return null;
		
		Hashtable ht = new Hashtable();
		ht.Add("time", .3f);
		ht.Add("position", new Vector3( -78f, 35f, 0f ));
		ht.Add("islocal", true);
		ht.Add("loopType", iTween.LoopType.pingPong);

		iTween.MoveTo(_tipUpgrade, ht);
	}
	
	public CEquipInfo GetEquip()
	{
		return _equip;
	}
}
