/*
 * Shows the level list popup of one hero instance: the strength cost, the attempts left, a buy
 * button when none remain, and level items that pass their index to a callback when clicked. The
 * overload that takes the server's HeroInstanceInfo looks up the base data and runs the base
 * overload. It then ungreys levels up to one past the cleared stage count and shows the limit
 * minus the current count. Closing plays the scale tween backwards and destroys the popup 0.3 s
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
 
using UnityEngine;

public class UIInstancePopScript : MonoBehaviour
{
    public GameObject _btnBuy;
    public UILabel _count;
	
    public UILabel _strengthLabel;
    private OnDelegateWithInt _intDelegate;
    private OnDelegateWithNoArgs _buyDelegate;     // 购买体力回调
    private ixteTro.HeroInstanceInfo _heroInfo;

    public TweenScale _tweenScale;
    public List<GameObject> _itemList = new List<GameObject>();

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    private IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(.3f);
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
        // Acts only when the tween ends while open (x above 0.8); then it points the non-forced
        // guide at the first level if that guide is current.
        if (target.localScale.x > .8f)
        {
            PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
            if (_itemList.Count > 0 && guideMgr.CheckCurGuide(WSGuideType.STAGE_EQUIP) && _itemList.Count > 0)
            {
                UIGuideNoForceManage.Show(string.Empty, _itemList[0].gameObject.transform.position, gameObject);
            }
        }
    }
	
	/// <summary>
	/// Greys every item, then ungreys the first and hides its lock, so the first level is enabled.
	/// This needs at least one item, and any specifiedIndex above -1 must fall within the list.
	/// </summary>
	public void init(WSHeroInstanceInfo info, OnDelegateWithInt del = null, int specifiedIndex = -1, OnDelegateWithNoArgs delBuy = null)
	{
        _intDelegate = del;
        _buyDelegate = delBuy;
        _strengthLabel.text = info._strength.ToString();
        WSUITools.GetOrAddUIButtonMessage(_btnBuy, gameObject, "BuyTimes");
		
		foreach (GameObject item in _itemList)
		{
			WSUITools.GetOrAddUIButtonMessage(item, gameObject, "ItemDidClick");
			NGUITools.SetGreyOnlyChildren(item, true);
		}
		// 第一个设为正常的
        NGUITools.SetGreyOnlyChildren(_itemList[0], false);

        UIHeroInstanceLevelUnit ul = _itemList[0].GetComponent<UIHeroInstanceLevelUnit>();
        ul._lock.SetActive(false);

        UpdateCount(info._limitCount);

        // Marks the given level by putting an instantiated arrow prefab under it.
        if (specifiedIndex > -1)
        {
            GameObject arrow = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Select_Arrow", ".prefab", typeof(GameObject));
            GameObject enemy = _itemList[specifiedIndex];
            UIRootManage.AddChild(enemy, arrow);
        }
	}

    // 请求的
    public void init(ixteTro.HeroInstanceInfo info, OnDelegateWithInt del = null, int specifiedIndex = -1, OnDelegateWithNoArgs delBuy = null)
    {
        PlayerInfo pi = Game.getGame()._playerInfo;
        WSHeroInstanceInfo wsinfo = pi._heroInstance.GetBase(info.heroInstanceId);
        // Returns without any setup when the base data is missing.
        if (wsinfo == null)
            return;

        init(wsinfo, del, specifiedIndex, delBuy);
        _heroInfo = info;

        for (int i = 0; i < _itemList.Count; ++i )
        {
            GameObject item = _itemList[i];
            UIHeroInstanceLevelUnit ul = item.GetComponent<UIHeroInstanceLevelUnit>();
            ul._label.text = wsinfo._strength.ToString();
            // Cleared stages plus the next one are playable: with 3 stage ids, items 0 to 3 are
            // ungreyed.
            if (i < info.heroStageIds.Count + 1)
            {
                NGUITools.SetGreyOnlyChildren(item, false);
            }
            else
            {
                NGUITools.SetGreyOnlyChildren(item, true);
            }
        }

        // Attempts left, e.g. a limit of 5 with 2 used gives 3.
        int nLimit = wsinfo._limitCount - info.currentCount;
        UpdateCount(nLimit);
    }
	
    public void UpdateCount(int n)
    {
        _count.text = Language.Get("{0}次", n.ToString());
        // The buy button shows only when no attempts remain (n at or below 0).
        NGUITools.SetActive(_btnBuy, (n <= 0));
    }

    private void BuyTimes()
    {
        if (_buyDelegate != null)
            _buyDelegate.Invoke();
    }

    private void ItemDidClick(GameObject sender)
    {
        int index = _itemList.IndexOf(sender);
        if (_intDelegate != null)
        {
            _intDelegate.Invoke(index);
        }
    }
	
}
