/*
 * Runs the equipment detail window, whose strengthen and refine tabs share an intro panel on the
 * left. Init hands both tab panels OnSelectEquip, so equipment dropped into either replaces the
 * shown item, and then opens the strengthen tab. _showType records the open tab and decides what
 * the refresh methods redraw. After the open animation, an active equipment-upgrade guide is
 * pointed at the strengthen panel and then the close button. Closing finishes that guide before
 * the window shrinks and is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Army_Equip_Detail : MonoBehaviour 
{
	public GameObject _btnClose;
	public UIButtonSelectNew _btnStrengthen;
	public UIButtonSelectNew _btnRefine;
	public UIArmyEquipDetailLeft _introUI;
	public UIArmyEquipDetailStrengthen _strengthenUI;
	public UIArmyEquipDetailRefine _refineUI;
	
	private CEquipInfo _equip;
	private OnDelegateWithNoArgs _closeDel;
	private UIEquipDetailType _showType;
	
	public TweenScale _tweenScale;
	
	public void Init(CEquipInfo equip,OnDelegateWithNoArgs closeDel)
	{
		_closeDel = closeDel;
		_equip = equip;
		_strengthenUI.InitBase(OnSelectEquip);
		_refineUI.InitBase(OnSelectEquip);
		SwitchTab(UIEquipDetailType.Strengthen);
	}
	
	public void RefreshUI()
	{
		if (_showType == UIEquipDetailType.Strengthen)
		{
			_introUI.InitStrengthen(_equip);
			_strengthenUI.RefreshUI(false);
		}
		else if (_showType == UIEquipDetailType.Refine)
		{
			_introUI.InitRefine(_equip);
			_refineUI.RefreshUI();
		}
	}
	
	//拖进来的装备
	private void OnSelectEquip(long equipId)
	{
		// Only the intro panel is redrawn for the new equipment; an id not found among the
		// player's equipment is ignored.
		CEquipInfo info = Game.getGame()._playerInfo.GetEquip(equipId);
		if (info != null)
		{
			_equip = info;
			if (_showType == UIEquipDetailType.Strengthen)
			{
				_introUI.InitStrengthen(_equip);
			}
			else if (_showType == UIEquipDetailType.Refine)
			{
				_introUI.InitRefine(_equip);
			}
		}
	}
	
	public void RefreshStrengthen()
	{
		if (_showType == UIEquipDetailType.Strengthen)
		{
			_introUI.InitStrengthen(_equip);
			_strengthenUI.RefreshUI(true);
			_strengthenUI.RefreshTableView();
		}
	}
	
	private IEnumerator SetGuideUI()
	{
		// Waits one frame before checking the guide, and only the strengthen tab takes part in the
		// upgrade guide.
		yield return null;
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (_showType == UIEquipDetailType.Strengthen && guideManage.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		{
			_strengthenUI.SetGuideUI(ShowCloseGuide);
		}
	}
	
	private void ShowCloseGuide()
	{
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if (guideManage.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		{
			UIGuideNewManage.Show(string.Empty,_btnClose,null,true);
		}
	}
	
	public void Close()
	{
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;		
		// Finishing the guide before the animation starts reports it and returns the close button
		// to its own parent.
		if (guideManage.CheckCurGuide(WSGuideType.EQUIP_UPGRADE))
		{
			UIGuideNewManage.ResetParent(_btnClose);
			guideManage.SendGuideFinish();
			guideManage._justFinishGuide = true;
		}
		StartCoroutine(CloseViewDelay(0));
	}
	
	private IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		if (_closeDel != null)
		{
			_closeDel();
		}
		
		PGResouceManage.Instance.DestroyRes(gameObject, 0f);
	}
	
	public void OnScaleAniFinished(Transform target)
	{
		if (target == null)
		{
			return;
		}
		
		// Only a scale above 0.8 means the opening tween finished; the reversed closing tween ends
		// small and starts no guide.
		if (target.localScale.x > 0.8f)
		{
			StartCoroutine(SetGuideUI());
		}
	}
	

	
	public void ClickStrengthen()
	{
		SwitchTab(UIEquipDetailType.Strengthen);
	}
	
	public void ClickRefine()
	{
		// Green equipment cannot be refined, so a message is shown and the tab does not switch.
		if (_equip._baseEquipInfo._equipQuality == QualityType.QUALITY_TYPE_GREEN)
		{
			WSMessageDlg.DoModal(Language.Get("绿色装备无法精炼"),true);
			return ;
		}
		SwitchTab(UIEquipDetailType.Refine);
	}
	
	private void SwitchTab(UIEquipDetailType type)
	{
		_showType = type;
		
		if (type == UIEquipDetailType.Strengthen)
		{
			_btnStrengthen.Select = true;
			_btnRefine.Select = false;
			_strengthenUI.gameObject.SetActive(true);
			_refineUI.gameObject.SetActive(false);
			_introUI.InitStrengthen(_equip);
			_strengthenUI.Init(_equip);
		}
		else if (type == UIEquipDetailType.Refine)
		{
			_btnStrengthen.Select = false;
			_btnRefine.Select = true;
			_strengthenUI.gameObject.SetActive(false);
			_refineUI.gameObject.SetActive(true);
			_introUI.InitRefine(_equip);
			_refineUI.Init(_equip);
		}
	}
}
