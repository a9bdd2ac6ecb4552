/*
 * Popup for restoring strength. init wires three buttons and shows how many strength items the
 * player holds, how many purchases the VIP tier still allows, and the price of the next purchase.
 * Each button handler sends at most one request and then closes the popup. Closing plays the scale
 * tween backwards, waits 0.3 seconds, runs the close callback and destroys the popup.
 */
using System;
using System.Collections;
using Games.GlobalDefine;
using ixteTro;
using UnityEngine;

public class UIBuyStrengthBox : MonoBehaviour
{
	public GameObject _btnBuyStrength;
	public GameObject _btnOpenVIP;
	public GameObject _btnUseItem;
	public UILabel _labelPrice;
	public UILabel _labelBuyCount;
	public UILabel _labelItemName;
	public UILabel _labelItemCount;

	private RPGManage _rpgDelegate;
	private OnDelegateWithNoArgs _closeDelegate;
	public TweenScale _tweenScale;

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}

	private IEnumerator CloseViewDelay(int btIndex)
	{
		if (_tweenScale != null)
		{
			_tweenScale.Play(false);
		}
		// Gives the reversed tween time to play before the callback runs and the object is
		// destroyed.
		yield return new WaitForSeconds(0.3f);
		if (_closeDelegate != null)
		{
			_closeDelegate();
		}
		PGResouceManage.Instance.DestroyRes(gameObject, 0.0f);
	}

	public void OnScaleAniFinished(Transform target)
	{

	}

	public void init(RPGManage rpg, OnDelegateWithNoArgs closeDel)
	{
		_rpgDelegate = rpg;
		_closeDelegate = closeDel;

		// The strings match the names of the private handlers below.
		WSUITools.GetOrAddUIButtonMessage(_btnBuyStrength, gameObject, "BuyStrength");
		WSUITools.GetOrAddUIButtonMessage(_btnOpenVIP, gameObject, "OpenVIP");
		WSUITools.GetOrAddUIButtonMessage(_btnUseItem, gameObject, "UseStrengthItem");

		var player = Game.getGame()._playerInfo;
		var list = player.GetStrengthItemList();
		var itemCount = 0;
		if (list.Count > 0)
		{
			NGUITools.SetGrey(_btnUseItem, false, true);
			var item = player.GetAnyOneStrengthItem();
			itemCount = item._count;
			_labelItemName.text = Language.Get("使用{0}", item._baseItemInfo._name);
		}
		else
		{
			NGUITools.SetGrey(_btnUseItem, true, true);
		}
		_labelItemCount.text = Language.Get("[44250a]拥有{0}个[-]", Global.RedBrown(itemCount));

		var vipInfoContainer = Game.getGame()._wsVipInfoContainer;
		var vipInfo = vipInfoContainer.GetPrototype(player._VIP);
		// When purchases are used up: at max VIP the buy button stays visible but greyed; below
		// max it is replaced by the open-VIP button.
		if (player._buyStrengthCount >= vipInfo._buyStrengthCount)
		{
			if (player._VIP >= vipInfoContainer._vipLevelMax)
			{
				NGUITools.SetActive(_btnOpenVIP, false);
				NGUITools.SetActive(_btnBuyStrength, true);
				NGUITools.SetGrey(_btnBuyStrength, true, true);
			}
			else
			{
				NGUITools.SetActive(_btnOpenVIP, true);
				NGUITools.SetActive(_btnBuyStrength, false);
			}
		}
		else
		{
			NGUITools.SetActive(_btnOpenVIP, false);
			NGUITools.SetActive(_btnBuyStrength, true);
			// The price is looked up by the number of the next purchase; with 2 already bought,
			// this is the cost of purchase 3.
			var price = vipInfoContainer.GetCostByCountWithFunc(player._buyStrengthCount + 1, WSVIPInfo.Func.Strength);
			_labelPrice.text = price.ToString();
		}

		// Purchases left, e.g. an allowance of 5 minus 2 bought shows 3.
		var count = vipInfo._buyStrengthCount - player._buyStrengthCount;
		_labelBuyCount.text = Language.Get("[44250a]可购买{0}次[-]", Global.RedBrown(count));
	}

	private void BuyStrength()
	{
		var player = Game.getGame()._playerInfo;
		var vipInfoContainer = Game.getGame()._wsVipInfoContainer;
		var price = vipInfoContainer.GetCostByCountWithFunc(player._buyStrengthCount + 1, WSVIPInfo.Func.Strength);
		// If CheckPlayerDiamond returns false, no request is sent and the popup stays open.
		if (!_rpgDelegate.CheckPlayerDiamond(price))
		{
			return;
		}
		Game.getGame().SendRequestBuyStrength();
		Close();
	}

	private void OpenVIP()
	{
		_rpgDelegate.OpenPage(UIPageName.VIPIntro, -1, null);
		Close();
	}

	private void UseStrengthItem()
	{
		var player = Game.getGame()._playerInfo;
		var item = player.GetAnyOneStrengthItem();
		if (item != null)
		{
			Game.getGame().SendRequestUseItem(item._itemId, 1);
		}
		Close();
	}
}
