/*
 * Fills a reward panel from one of three jade responses: two of them are compose results and one
 * is a rob result. Each Init overload sets the title, score labels and button text, then
 * RefreshDropUI places the dropped items into a fixed set of slots and hides the unused ones.
 * _dataList keeps each shown item's data so a long press can show its tip, and Close runs the
 * callback before tweening the panel away and destroying it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;


public class UIJadeAwardPanel : MonoBehaviour
{
	public UILabel _labelTitle;
	public UILabel _labelMyScore;
	public UILabel _labelSocietyScore;
	public TweenScale _tweenScale;
	public UILabel _labelTip;
	public UILabel _labelBtn;
	/// <summary>
	/// Fixed slots set up in advance; the number of them caps how many drops can be shown.
	/// </summary>
	public List<UISquareItem> _itemList = new List<UISquareItem>();
	private OnDelegateWithNoArgs _closeDel;
	/// <summary>
	/// Parallel to the filled slots by index, so OnLongPressBegin can map a slot back to its item
	/// data.
	/// </summary>
	public List<WSItemShared> _dataList = new List<WSItemShared>();
	
	
	public void Close ()
	{
		if (_closeDel != null)
		{
			_closeDel();
		}
		// The callback runs at once, while the panel itself is removed only after the closing
		// tween.
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex)
	{
		// Plays the scale tween in reverse, then waits 0.3 seconds before destroying the panel.
		_tweenScale.Play (false);
		yield return new WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes (gameObject, 0);
	}
	
	public void Init(JadeSelfComposePushResponse resp, OnDelegateWithNoArgs closeDel)
	{
		_closeDel = closeDel;
		
		if (resp.isSuccess)
		{
			_labelTitle.text = Language.Get ("合玺成功");
		}
		else
		{
			_labelTitle.text = Language.Get ("合玺失败");
		}
		
		_labelMyScore.text =  "+" + resp.myScore;
		_labelSocietyScore.text = "+" + resp.mySociatyScore;
		
		_labelTip.text = string.Empty;
		
		// A null drop result means nothing to collect, so the button just confirms; otherwise it
		// reads as a claim.
		if (resp.dropResult == null)
		{
			_labelBtn.text = Language.Get ("确定");
		}
		else
		{
			_labelBtn.text = Language.Get ("领取");
		}
		
		RefreshDropUI (resp.dropResult);
	}
	
	public void Init(JadeTableRobResultResponse resp, OnDelegateWithNoArgs closeDel)
	{
		_closeDel = closeDel;
		
		// For a rob, the drop result alone decides success or failure, and the tip label is shown
		// only on failure.
		if (resp.dropResult == null)
		{
			_labelTitle.text = Language.Get ("抢夺失败");
			_labelTip.gameObject.SetActive (true);
			_labelBtn.text = Language.Get ("确定");
		}
		else
		{
			_labelTitle.text = Language.Get ("抢夺成功");
			_labelTip.gameObject.SetActive (false);
			_labelBtn.text = Language.Get ("领取");
		}
		
		_labelMyScore.text = "+" + resp.myScore;
		_labelSocietyScore.text =  "+" + resp.mySocietyScore;
		RefreshDropUI (resp.dropResult);
	}
	
	public void Init(JadeComposeOnceResponse resp, OnDelegateWithNoArgs closeDel)
	{
		_closeDel = closeDel;
		_labelTitle.text = Language.Get ("合玺成功");
		// A single compose awards no score, so both score labels show +0.
		_labelMyScore.text = "+0";
		_labelSocietyScore.text =  "+0";
		_labelTip.text = string.Empty; 
		_labelBtn.text = Language.Get ("领取");
		RefreshDropUI (resp.dropResult);
	}
	
	private void RefreshDropUI(DropResult dropResult)
	{
		int totalIndex = 0;
		// Drops are fetched as a flat list and copied into slots in order; with 3 drops and 5
		// slots, slots 0 to 2 are filled and 3 and 4 are hidden.
		List<DropItem> listItem = Game.getGame().GetDropList (dropResult, true, true, true, true);
		List<GameObject> validItemList = new List<GameObject>();
		for (int i = 0; i < listItem.Count; i++)
		{
			// Drops beyond the last slot are silently left out.
			if(totalIndex >= _itemList.Count)
			{
				break;
			}
			UISquareItem item = _itemList[totalIndex];
			item.gameObject.SetActive(true);
			totalIndex++;
			DropItem drop = listItem[i];
			
			item._icon.atlas = drop._atlas;
			item._frame.atlas = drop._atlas;
			item._background.atlas = drop._atlas;
			
			item._icon.spriteName = drop.icon;
			item._frame.spriteName = drop.frame;
			item._background.spriteName = drop.background;
			item._name.text = "x" + drop.count.ToString();
			_dataList.Add (drop._baseItem);

			validItemList.Add (item.gameObject);
		}
		
		// Only the filled slots are laid out, centered with 10 units of spacing.
		Global.CenterAlignment (validItemList, 10.0f);
		
		//隐藏多余的部分
		for (int i = totalIndex; i < _itemList.Count; i++)
		{
			UISquareItem item = _itemList[i];
			item.gameObject.SetActive(false);
		}

	}
	
	//长按图标
	private void OnLongPressBegin(GameObject sender)
	{
		UISquareItem item = sender.GetComponent<UISquareItem>();
		// The slot's position in _itemList is used as the index into _dataList.
		int index = _itemList.IndexOf (item);
		WSItemShared drop = _dataList[index];
		if (drop != null)
		{
			UILongPressTip.Show (drop, sender, false);
		}
	}

	private void OnLongPressEnd()
	{
		UILongPressTip.DestroyInstance();
	}
}
