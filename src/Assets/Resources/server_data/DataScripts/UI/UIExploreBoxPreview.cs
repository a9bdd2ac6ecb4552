/*
 * Shows what a box will give before it is won. Init lists the items of one drop id in as many
 * cells as exist and hides the unused cells. It shows the HP-recovery line only when both the HP
 * rate and the amount are positive. Close reverses the scale tween and destroys the popup after
 * 0.3 seconds, with no callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ixteTro;

public class UIExploreBoxPreview : MonoBehaviour {

	//hp奖励文本
	public UILabel _labelHpAdd;
	
	//武将列表
	public List<UIDropItemCell> _itemList = new List<UIDropItemCell>();
	
	//动画
	public TweenScale _tweenScale;
	
	/// <summary>
	/// 初始化弹出框
	/// </summary>
	public void Init(int dropId, int dropHpRate, int hpAdd)
	{
		if (dropHpRate > 0 && hpAdd > 0)
		{
			_labelHpAdd.text = Language.Get("全体部队血量回复:{0}", (hpAdd + "%"));
		}
		else
		{
			_labelHpAdd.text = string.Empty;
		}
		
		int len = 0;
		
		// The lookup takes a list, so the single id is wrapped in one.
		List<int> dropIdList = new List<int>();
		dropIdList.Add(dropId);
		List<DropItem> list = Game.getGame().GetItemSharedListByDropIds(dropIdList);
		for (int i = 0; i < list.Count; i++)
		{
			if (len >= _itemList.Count)
			{
				break;
			}
			_itemList[i].gameObject.SetActive(true);
			_itemList[i].Init(list[i]);
			len++;
		}
		
		for (int i = len; i < _itemList.Count; i++)
		{
			_itemList[i].gameObject.SetActive(false);
		}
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
		
		PGResouceManage.Instance.DestroyRes(this.gameObject);
	}
	
	/// <summary>
	/// 关闭动画回调
	/// </summary>
	public void OnScaleAniFinished(Transform target)
	{
	}
}
