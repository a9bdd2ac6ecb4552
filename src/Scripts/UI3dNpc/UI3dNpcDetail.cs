/*
 * Shows an NPC detail popup: a title plus a column of pre-placed cells, filled first with the
 * NPC's own function, if it has one, and then with the intro entries the player's level has
 * unlocked. Clicking the function cell, or calling Close, plays the scale tween backwards, waits,
 * calls the owner's delegate and destroys the popup. Only the function-cell path also opens the
 * page that function leads to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Games.GlobalDefine;

public class UI3dNpcDetail : MonoBehaviour {

	public UILabel _labelTitle;
	public List<UI3dNpcDetailCell> _introList = new List<UI3dNpcDetailCell>();
	
	private RPGManage _rpgManage;
	private WS3dNpcInfo _npcInfo;
	private OnDelegateWithNoArgs _delegate;
	
	public TweenScale _tweenScale;
	
	
	public UI3dNpcDetail()
	{
		
	}
	
	public void Init(RPGManage rpgManage, WS3dNpcInfo npcInfo, OnDelegateWithNoArgs del)
	{
		_rpgManage = rpgManage;
		_npcInfo = npcInfo;
		_delegate = del;
		
		_labelTitle.text = npcInfo._selfIntro;
		// i is the next free cell; e.g. a valid function plus three intro ids, one of which needs
		// a higher level, fills cells 0 to 2 and hides cell 3 onward. _introList must hold at
		// least as many cells as the entries shown.
		int i = 0;
		if(_npcInfo._functionType != WSFunctionType.INVALID)
		{
			_introList[i].InitWithFunc(_npcInfo.GetFuncName(), _npcInfo.GetFunIcon(), OnClickFunc);
			++i;
		}
		for(int j=0; j<_npcInfo._functionIntroIds.Length; ++j)
		{
			int id = _npcInfo._functionIntroIds[j];
			WSFuncIntroInfo introInfo = Game.getGame()._wsFuncIntroContainer.GetPrototype(id);
			if(introInfo != null && Game.getGame()._playerInfo._level >= introInfo._openLevel)
			{
				_introList[i].InitWithIntro(introInfo);
				++i;
			}
		}
		for(; i<_introList.Count; ++i)
		{
			_introList[i].gameObject.SetActive(false);
		}
	}
	
	private void OnClickFunc()
	{
		// Sky ladder and money tree are gated by CheckOpen; when it fails the popup stays open and
		// no page opens.
		if(_npcInfo._functionType == WSFunctionType.SKY_LADDER)
		{
			if(!Game.getGame().CheckOpen(WSOpenType.SKY_LADDER, true))
			{
				return;
			}
		}
		else if(_npcInfo._functionType == WSFunctionType.MONEY_TREE)
		{
			if(!Game.getGame().CheckOpen(WSOpenType.MONEY_TREE, true))
			{
				return;
			}
		}
		
		StartCoroutine(CloseViewDelay(1));
	}

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	/// <summary>
	/// btIndex 1 means the function cell was clicked, so a page is opened after closing; 0 only
	/// closes.
	/// </summary>
	private IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		// The wait lets the reversed tween play before the delegate runs and the object is
		// destroyed.
		yield return new WaitForSeconds(0.3f);
		if(_delegate != null)
		{
			_delegate();
		}
		if(btIndex == 1)
		{
			// Function types not listed here open nothing, and the popup is simply destroyed.
			switch(_npcInfo._functionType)
			{
				case WSFunctionType.SKY_LADDER:
					_rpgManage.OpenPage(UIPageName.SkyLadder, -1, null);
					break;
				case WSFunctionType.SIGN:
					_rpgManage.OpenPage(UIPageName.Sign, -1, null);
					break;
				case WSFunctionType.MONEY_TREE:
					_rpgManage.OpenPage(UIPageName.MoneyTree, -1, null);
					break;
				case WSFunctionType.BLACK_MARKET:
					_rpgManage.OpenPage(UIPageName.Store, 4, null);
					break;
				case WSFunctionType.GIFT_MESSENGER:
				{
					GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UICouponPanel",
						                                        ".prefab", typeof(GameObject), false);
					GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
					break;
				}
				case WSFunctionType.NPC_RANKING:
					_rpgManage.OpenPage(UIPageName.Ranking, 1, null);
					break;
			}
		}
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0);
	}
	
	public void OnScaleAniFinished(Transform target)
	{
		
	}
}
