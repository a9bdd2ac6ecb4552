/*
 * Draws one formation slot head. A general at the position shows its icon, rank frame, background
 * and stars. An empty slot shows a green cross if the position is open, or a greyed lock if not.
 * Clicking an open slot marks it selected and passes the general's id (0 for an empty slot) to the
 * click delegate, while clicking a locked one reports the monarch level that opens it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Army_Head : MonoBehaviour 
{
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public GameObject _arrow;

	public GameObject _star;
	public UISprite _cross;
	
	/// <summary>
	/// Id of the general in the slot, 0 when the slot is empty.
	/// </summary>
	private long _gId;

	private OnDelegateWithLong _clickDel;
	
	private GeneralPosition _position;
	
	public void Init(GeneralPosition pos,OnDelegateWithLong clickDel)
	{
		_clickDel = clickDel;
		_position = pos;
		GeneralInfo general = Game.getGame()._playerInfo.GetGeneralWithPos(_position);
		if (general != null)
		{
			NGUITools.SetGrey(this.gameObject,false);
			_icon.gameObject.SetActive(true);
			_icon.spriteName = general._baseGeneralInfo._icon;
			_cross.gameObject.SetActive(false);
			_frame.spriteName = Global.GetIconFrame(general._rankLevel);
			_background.spriteName = Global.GetIconBackground(general._rankLevel);

			Global.SetStar(_star,general._star,-2f);
			_gId = general._gID;
		}
		else
		{
			_icon.gameObject.SetActive(false);
			
			_cross.gameObject.SetActive(true);
			_frame.spriteName = Global.GetIconFrame(ixteTro.OfficerQualityLevel.NORMAL);
			_background.spriteName = Global.GetIconBackground(ixteTro.OfficerQualityLevel.NORMAL);
			Global.SetStar(_star,0,0);

			//是否阵形开启
			bool isOpen = Game.getGame()._playerInfo.IsGeneralPositionOpen(_position);
			if (isOpen)
			{
				_cross.spriteName = "sp_cross_green";
				CheckCrossAnim();
				
				NGUITools.SetGrey(this.gameObject,false);
			}
			else
			{
				_cross.spriteName = "sp_lock";
				NGUITools.SetGrey(this.gameObject,true,false);
			}
			
			_gId = 0;
		}

		_arrow.SetActive(false);
		WSUITools.GetOrAddUIButtonMessage(this.gameObject, gameObject,"OnHeadClick");
	}
	
	/// <summary>
	/// Only shows this head's arrow and does not touch other heads.
	/// </summary>
	public void SetSelect()
	{
		_arrow.SetActive(true);
	}
	
	public void SetUnSelect()
	{
		_arrow.SetActive(false);
	}

	public void UpdateFrame(GeneralInfo info)
	{
		_frame.spriteName = Global.GetIconFrame(info._rankLevel);
		_background.spriteName = Global.GetIconBackground(info._rankLevel);
	}
	
	void OnHeadClick()
	{
		//是否阵形开启
		bool isOpen = Game.getGame()._playerInfo.IsGeneralPositionOpen(_position);
		
		if (isOpen)
		{
			if (_clickDel != null)
			{
				SetSelect();
				_clickDel(_gId);
			}
		}
		else
		{
			int level = Game.getGame()._playerInfo.GetGeneralPositionOpenLevel(_position);
			WSMessageDlg.DoModal(Language.Get("君主等级达到{0}级开启",level.ToString()), true);
		}
	}
	
	public long GetId()
	{
		return _gId;
	}
	
	//检查准备上阵的高亮
	private void CheckCrossAnim()
	{
		// Coroutines cannot start on an inactive GameObject, so the animation check is skipped
		// there.
		if (gameObject.activeInHierarchy == false)
			return ;
		
		// Any running pulse is stopped first so repeated Init calls do not stack tweens; the cross
		// pulses only when the player has a new battle general.
		iTween.Stop(_cross.gameObject);		
		
		if (Game.getGame()._playerInfo.HasNewBattleGeneral())
		{
			StartCoroutine(StartCrossAnim());
		}
	}
	
	private IEnumerator StartCrossAnim()
	{
		// The scale is reset and one frame passes before the tween starts; then the cross grows to
		// 1.1 times its size and back every 0.5 seconds.
		_cross.gameObject.transform.localScale = Vector3.one;
		yield return null;
		
		Hashtable ht = new Hashtable();
		ht.Add("time",0.5f);
		ht.Add("scale",Vector3.one * 1.1f);
		ht.Add("islocal",true);
		ht.Add("loopType",iTween.LoopType.pingPong);
		
		iTween.ScaleTo(_cross.gameObject,ht);
	}
}
