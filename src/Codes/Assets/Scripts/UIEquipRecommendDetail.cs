/*
 * Detail window for one equip item. The left panel shows its data, the compose panel shows how to
 * make it, and a count shows the idle copies owned. Opened with a general position, it also shows
 * the level requirement and an equip button whose look follows the recommend state. Opened with
 * only an item id, it uses GeneralPosition.IDLE and skips those parts. During the equip compose
 * guide it points the guide at the compose or equip button, and closing calls the close delegate
 * after the tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEquipRecommendDetail : MonoBehaviour {

	public UIEquipRecommendDetailLeft _leftInfoUI;
	public UIEquipCompose _composeUI;

	public UILabel	_count;
	public UILabel _tip;

	public GameObject _btnEquip;
	public UILabel _labelBtnEquip;
	public GameObject _animBtnEquip;

	private int _itemId;
	private GeneralPosition _gPos;
	private OnDelegateWithNoArgs _closeDel;
	private OnDelegateWithInt2 _openStageDel;

	private bool _btnLock = false;

	/// <summary>
	/// True only for the overload that takes a position; it gates the tip, the equip button and its
	/// guide.
	/// </summary>
	private bool _showComposeAndEquip = false;

	public TweenScale _tweenScale;

	// Use this for initialization
	public void Init(int itemId, GeneralPosition pos, OnDelegateWithInt2 openStageDel, OnDelegateWithNoArgs closeDel = null) 
	{
		_itemId = itemId;
		_gPos = pos;
		_closeDel = closeDel;
		_openStageDel = openStageDel;

		_btnLock = false;
		_showComposeAndEquip = true;

		InitUI();
	}

	/// <summary>
	/// This variant sets no close delegate and leaves the equip parts as they were.
	/// </summary>
	public void Init(int itemId, OnDelegateWithInt2 openStageDel)
	{
		_itemId = itemId;
		_openStageDel = openStageDel;

		_gPos = GeneralPosition.IDLE;
		_showComposeAndEquip = false;

		InitUI();
	}

	public void RefreshUI()
	{
		// Rebuilds everything from the current player data.
		InitUI();
	}

	private void InitUI()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		WSEquipInfo baseEquip = Game.getGame()._wsEquipInfoContainer.GetPrototypeByItmeId(_itemId);
		_leftInfoUI.Init(baseEquip);

		if(_showComposeAndEquip)
		{
			// The requirement text is black when the player's level meets the limit and red
			// otherwise.
			if(player._level >= baseEquip._limitLevel)
			{
				_tip.text = "[000000]" + Language.Get("需要君主等级:{0}", new object[]{baseEquip._limitLevel.ToString()}) + "[-]";
			}
			else
			{
				_tip.text = "[FF0000]" + Language.Get("需要君主等级:{0}", new object[]{baseEquip._limitLevel.ToString()}) + "[-]";
			}
		}

		List<CEquipInfo> equipList = player.GetIdleEquipsByItemId(_itemId);
		if(equipList.Count > 0)
		{
			_count.text = "[000000]" + Language.Get("拥有 {0} 件", new object[] {"[00FF00]" + equipList.Count + "[-]"}) + "[-]";
		}
		else
		{
			_count.text = "[000000]" + Language.Get("拥有 {0} 件", new object[] {"[FF0000]0[-]"}) + "[-]";
		}

		if(_showComposeAndEquip)
		{
			EquipRecommendState state = Game.getGame()._playerInfo.CheckEquipRecommendState(_itemId, _gPos);
			
			// The label is reset on each refresh, so text from an earlier state does not stay.
			_labelBtnEquip.text = Language.Get("装备");
			// Only Not_Wear_Wearable animates the button. Not_Wear_Limit leaves it ungreyed but
			// still, and all remaining states grey it.
			if(state == EquipRecommendState.Already_Wear)
			{
				_animBtnEquip.SetActive(false);
				_labelBtnEquip.text = Language.Get("已装备");
				NGUITools.SetGrey(_btnEquip, true, true);
			}
			else if(state == EquipRecommendState.Not_Wear_Wearable)
			{
				_animBtnEquip.SetActive(true);
				NGUITools.SetGrey(_btnEquip, false, true);
			}
			else if(state == EquipRecommendState.Not_Wear_Limit)
			{
				_animBtnEquip.SetActive(false);
				NGUITools.SetGrey(_btnEquip, false, true);
			}
			else
			{
				_animBtnEquip.SetActive(false);
				NGUITools.SetGrey(_btnEquip, true, true);
			}
		}

		_composeUI.Init(_itemId, _openStageDel, _gPos);

		if(player._guideManage.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
		{
			EquipRecommendState guideState = player.CheckEquipRecommendState(_itemId, _gPos);
			// A composable wearable item points the guide at the compose button. Otherwise, in
			// equip mode, a wearable owned item points it at the equip button.
			if(guideState == EquipRecommendState.Need_Equip_Compose_Wearable)
			{
				UIGuideNewManage.Show(string.Empty, _composeUI._btnCompose, null, true);
			}
			else if(_showComposeAndEquip && guideState == EquipRecommendState.Not_Wear_Wearable)
			{
				UIGuideNewManage.Show(string.Empty, _btnEquip, null, true);
			}
		}
	}

	public void ClickWearEquip()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		if(_showComposeAndEquip)
		{
			if(player._guideManage.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
			{
				UIGuideNewManage.ResetParent(_btnEquip);
			}
		}

		List<CEquipInfo> equipList = player.GetIdleEquipsByItemId(_itemId);
		if(equipList.Count <= 0)
		{
			Debug.LogError("you don't have this equip");
			return;
		}
		// The first idle copy is the one that gets worn.
		CEquipInfo equip = equipList[0];
		
		// The level is checked here as well, because the button is not greyed for Not_Wear_Limit.
		if (player._level >= equip._baseEquipInfo._limitLevel)
		{
			CEquipInfo prevEquip = player.GetEquip(_gPos, equip._baseEquipInfo._eType);
			
			if (prevEquip != null)
			{
				// The piece already in that slot is marked unequipped (position 0) locally, then
				// the change is sent with both pieces.
				prevEquip._equipPosition = 0;
			}
			
			equip._equipPosition = (int)_gPos;
			Game.getGame().CheckSendEquipChange(prevEquip, equip, (int)_gPos, equip._baseEquipInfo._eType);
			// Closing runs the close delegate, which in UIEquipRecommend rebuilds the list.
			Close();
		}
		else
		{
			WSMessageDlg.DoModal(Language.Get("君主等级不够!"), true);
		}
	}

	private void LockBtn()
	{
		if(!_btnLock && _showComposeAndEquip)
		{
			NGUITools.SetGrey(_btnEquip, true, true);
			_animBtnEquip.SetActive(false);
			_btnLock = true;
		}
	}

	private void UnLockBtn()
	{
		if(_btnLock && _showComposeAndEquip)
		{
			NGUITools.SetGrey(_btnEquip, false, true);
			_animBtnEquip.SetActive(true);
			_btnLock = false;
		}
	}

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	private IEnumerator CloseViewDelay(int btIndex) 
	{
		// Waits 0.3 seconds so the reversed scale tween can play, then calls the close delegate
		// before destroying the window.
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		
		if (_closeDel != null)
		{
			_closeDel();
		}
		
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
	}

	public void OnScaleAniFinished(Transform target)
	{
		if(target == null)
		{
			return ;
		}
	}
}
