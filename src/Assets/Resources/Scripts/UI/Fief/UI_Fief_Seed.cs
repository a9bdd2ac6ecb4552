/*
 * Runs the seed-sowing panel for one fief. Init stores the fief and the buy callback and hides the
 * detail view, the empty tip and both buttons. InitUI runs once the opening scale tween passes
 * 0.8; it fetches the player's seeds and fills the select list. Picking a seed fills the detail
 * view. Confirm opens a modal, and on button 1 it sends a clear request first when a seed is
 * already planted, then a sow request, then closes with a scale-out tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Fief_Seed:MonoBehaviour
{
	public UI_Fief_Seed_Select _selectUI;
	public UI_Fief_Seed_Info _detailUI;
	public GameObject _btnBuy;
	public GameObject _btnConfirm;
	public GameObject _emptyTip;
	PGFiefItem _fiefItem;
	CItem _curSeed;
	OnDelegateWithNoArgs _openProvingDel;

	public TweenScale _tweenScale;
	List<CItem> _seedList=new List<CItem>();

	public void Init (PGFiefItem fiefItem,OnDelegateWithNoArgs openProvingDel)
	{
		_fiefItem=fiefItem;
		_openProvingDel=openProvingDel;
		WSUITools.GetOrAddUIButtonMessage(_btnBuy,gameObject,"Buy");
		WSUITools.GetOrAddUIButtonMessage(_btnConfirm,gameObject,"Confirm");

		_detailUI.gameObject.SetActive(false);
		_emptyTip.SetActive(false);
		_btnBuy.SetActive(false);
		_btnConfirm.SetActive(false);
	}

	public void InitUI(bool firstTime = true)
	{
		// The seed list is fetched again on every call, so a later call with firstTime false
		// refreshes the list in place.
		_seedList=Game.getGame()._playerInfo.GetSeedList();
		Vector3 oldPos = _btnBuy.transform.localPosition;
		if(firstTime)
		{
			_selectUI.Init(_seedList,OnSelectSeed);
		}
		else
		{
			_selectUI.UpdateView(_seedList,OnSelectSeed);
		}

		// With seeds, Buy moves to x -125 so it sits beside Confirm. With none, Buy is centered at
		// x 0 and Confirm is hidden.
		if(_seedList.Count > 0)
		{
			_detailUI.gameObject.SetActive(true);
			_emptyTip.SetActive(false);
			_btnBuy.SetActive(true);
			_btnBuy.transform.localPosition = new Vector3(-125.0f,oldPos.y,oldPos.z);
			_btnConfirm.SetActive(true);
		}
		else
		{
			_emptyTip.SetActive(true);
			_detailUI.gameObject.SetActive(false);
			_btnBuy.SetActive(true);
			_btnBuy.transform.localPosition = new Vector3(0.0f,oldPos.y,oldPos.z);
			_btnConfirm.SetActive(false);
		}
	}

	void OnSelectSeed(int itemId)
	{
		_detailUI.gameObject.SetActive(true);
		// If no item matches itemId, _curSeed keeps the value it had before.
		foreach(CItem nItem in _seedList)
		{
			if(nItem._itemId == itemId)
			{
				_curSeed = nItem;
				break;
			}
		}
		_detailUI.Init(_fiefItem,(WSSeedInfo)_curSeed._baseItemInfo);
	}

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}

	IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(gameObject);
	}

	public void OnScaleAniFinished(Transform target)
	{
		if(target == null)
			return;
		if(target.localScale.x > 0.8f)
			InitUI();
	}

	void Buy()
	{
		if(_openProvingDel!=null)
			_openProvingDel();
	}

	void Confirm()
	{
		if(_curSeed!=null)
		{
			WSSeedInfo info=(WSSeedInfo)_curSeed._baseItemInfo;
			string des=Language.Get("确定播种吗？");
			// A _seedId above zero means a seed is already planted, so the warning naming it is
			// appended.
			if(_fiefItem._seedId>0)
				des+=Language.Get("正在生产中的{0}将被遗弃",_fiefItem.SeedInfo._name);

			WSMessageBox.DoModal(OnConfirm,1,Language.Get("提示"),des,Language.Get("确定"),Language.Get("取消"));
		}
	}

	void OnConfirm(int count,int btnIndex)
	{
		// Only btnIndex 1 sends requests and closes. Any other button just dismisses the modal.
		if(btnIndex==1)
		{
			// The clear request is sent ahead of the sow request.
			if(_fiefItem._seedId>0)
				Game.getGame().SendClearSeed(_fiefItem._id);

			Game.getGame().SendSowSeed(_fiefItem._id,_curSeed._itemId);
			Close();
		}
	} 
}
