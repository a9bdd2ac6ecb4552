/*
 * Shows the reward popup after an explore stage. Init adds the drops to the player's item cache,
 * fills one drop cell per item up to the number of cells, centres the shown cells and hides the
 * rest. It also sets the HP-recovery text and the double-stage flag. Close plays the scale tween
 * backwards, waits 0.3 seconds, runs the confirm callback and then destroys the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ixteTro;

public class UIExploreAward : MonoBehaviour {
	
	//2倍关共用
	public GameObject _doubleFlag;
	//hp奖励文本
	public UILabel _labelHpAdd;
	//武将列表
	public List<UIDropItemCell> _itemList = new List<UIDropItemCell>();
	
	//确认
	private OnDelegateWithNoArgs _confirmDel;
	
	//动画
	public TweenScale _tweenScale;
	
	/// <summary>
	/// 初始化弹出框
	/// </summary>
	public void Init(DropResult dropResult, int hpAdd, OnDelegateWithNoArgs confirmDel)
	{
		_confirmDel = confirmDel;
		
		if (hpAdd > 0)
		{
			_labelHpAdd.text = Language.Get("全体部队血量回复:{0}", (hpAdd + "%"));
		}
		else
		{
			_labelHpAdd.text = string.Empty;
		}
		
		// len counts filled cells. With 2 drops and 4 cells, cells 0 and 1 are shown and centred,
		// and the second loop hides cells 2 and 3. With 5 drops and 3 cells, the first loop stops
		// after 3.
		int len = 0;
		//更新物品缓存
		Game.getGame()._playerInfo.UpdateItemsByDropresult(dropResult, true);
		
		List<DropItem> list = Game.getGame().GetDropList(dropResult, true, true, false, true);
		
		List<GameObject> goList = new List<GameObject>();
		for (int i = 0; i < list.Count; i++)
		{
			if (len >= _itemList.Count)
			{
				break;
			}
			_itemList[i].gameObject.SetActive(true);
			_itemList[i].Init(list[i]);
			len++;
			
			goList.Add(_itemList[i].gameObject);
		}
		Global.CenterAlignment(goList, 20);
		
		for (int i = len; i < _itemList.Count; i++)
		{
			_itemList[i].gameObject.SetActive(false);
		}
		
		//显示2倍关标志
		NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleExploreStage());
	}
	
	/// <summary>
	/// 关闭
	/// </summary>
	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		
		yield return new WaitForSeconds(0.3f);
		
		if (_confirmDel != null)
		{
			_confirmDel();
		}
		
		PGResouceManage.Instance.DestroyRes(this.gameObject);
	}
	
	/// <summary>
	/// 关闭动画回调
	/// </summary>
	public void OnScaleAniFinished(Transform target)
	{
	}
}
