/*
 * Shows one VIP gift offer. init fills in the name, price, bought marker and reward cells, and
 * sets the confirm button to call Sure. Sure passes the stored cell index to the caller's delegate
 * and then closes the panel with a reversed scale tween and a delayed destroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UIVIPGiftPanel : MonoBehaviour {
	public GameObject _btnSure;
	public UILabel _name;
	public UILabel _price;
	public GameObject _state;
	private OnDelegateWithInt _delegate;
	private int _cellIndex;
	
	public List<UISquareItem> _squareList = new List<UISquareItem>();
	
	public TweenScale _tweenScale;
	
	
	public void Close() {
		StartCoroutine(CloseViewDelay(0));
	}
	
	IEnumerator CloseViewDelay(int btIndex) {
		_tweenScale.Play(false);
		// The 0.3 second wait gives the reversed tween time to play before the object is
		// destroyed.
		yield return new UnityEngine.WaitForSeconds(0.3f);
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
	}
	
	public void OnScaleAniFinished(Transform target) {	
	}
	
	public void init(WSVIPGiftInfo info, int cellIndex,  OnDelegateWithInt del) {
		_cellIndex = cellIndex;
		_delegate = del;
		
		WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");
		// A buy count of one or more greys the button and shows _state. Zero clears both.
		if(info._curBuyCount >= 1) {
			NGUITools.SetGrey(_btnSure, true, true);
			NGUITools.SetActive(_state, true);
		} else {
			NGUITools.SetGrey(_btnSure, false, true);
			NGUITools.SetActive(_state, false);
		}
		
		_name.text = info._name;
		_price.text = info._cost.ToString();
		
		// When this returns early, the reward cells keep their previous contents.
		if(info._dropInfo == null) {
			Debug.LogError("info._dropInfo == null " + info._dropId);
			return;
		}
			

		for(int i = 0; i < _squareList.Count; i++) {
			UISquareItem item = _squareList[i];
			// Cells past the drop list are hidden. For example, 4 cells with 2 drops hides cells 2
			// and 3, and nothing here turns them back on.
			if(i < info._dropInfo._baseItemList.Count) {
				DropItem drop = info._dropInfo._baseItemList[i];
				item._name.text = drop._baseItem._name;
				item._level.text = drop.count.ToString();
				item._icon.atlas = drop._atlas;
				item._icon.spriteName = drop.icon;
				item._frame.atlas = drop._atlas;
				item._frame.spriteName = drop.frame;
			} else {
				item.gameObject.SetActive(false);
			}
		}
	}
	
	void Sure() {
		if(_delegate != null) {
			_delegate(_cellIndex);
		}
		Close();
	}
}
