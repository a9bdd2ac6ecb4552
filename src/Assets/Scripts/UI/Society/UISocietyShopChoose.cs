/*
 * A quantity picker popup for one item. Init shows the item, sets the upper limit, the callback
 * and the button text, and starts the count at that limit. The plus and minus buttons and the
 * slider all change one shared count, which stays between 1 and the limit. The confirm button
 * passes the item id and the count to the callback, then closes the popup with a shrink tween and
 * a delayed destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using UnityEngine;

public class UISocietyShopChoose : MonoBehaviour
{
    public GameObject _btnBg;
    public UISprite _bg;
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _labelName;
    public UILabel _labelCount;
    public UISlider _slider;
    public GameObject _btnOk;
    public UILabel _labelBtn;
    public GameObject _btnAdd;
    public GameObject _btnReduce;
    public TweenScale _tweenScale;
	
	private int _itemId;
	private int _maxCount;
	private OnDelegateWithInt2 _clickDel;
	/// <summary>
	/// Add and reduce keep this between 1 and _maxCount. Init starts it at _maxCount.
	/// </summary>
	private int _curCount = 0;

    void Awake()
    {
        // Handlers are bound by method name, so renaming Close, ClickBtn, ClickAdd or ClickReduce
        // silently breaks the buttons.
        WSUITools.GetOrAddUIEventTrigger(_btnBg, this, "Close");
        WSUITools.GetOrAddUIEventTrigger(_btnOk, this, "ClickBtn");
        WSUITools.GetOrAddUIEventTrigger(_btnAdd, this, "ClickAdd");
        WSUITools.GetOrAddUIEventTrigger(_btnReduce, this, "ClickReduce");
    }
	
	//初始化
	public void Init(int itemId, int maxCount, OnDelegateWithInt2 clickDel, string btnStr)
	{
		_itemId = itemId;
		_maxCount = maxCount;
		_clickDel = clickDel;
		// With no display info, the sprites and name keep their prefab values, but the count,
		// slider and button text are still set.
		DropItem dropItem = Game.getGame().GetItemDisplayInfo(_itemId);
		if (dropItem != null)
		{
			_bg.spriteName = dropItem.background;
			_icon.spriteName = dropItem.icon;
			_frame.spriteName = dropItem.frame;
			_labelName.text = dropItem._baseItem._name;
		}
		// The count starts at the maximum, and the slider is set full to match.
		_curCount = _maxCount;
		RefreshCount();
		_slider.value = 1f;
        _labelBtn.text = btnStr;
	}
	
	//刷新数量
	private void RefreshCount()
	{
		_labelCount.text = "x" + _curCount;
		// Greying is only visual: ClickAdd and ClickReduce check the same bounds themselves before
		// changing the count.
		if (_curCount <= 1)
		{
			NGUITools.SetGrey(_btnReduce, true);
		}
		else
		{
			NGUITools.SetGrey(_btnReduce, false);
		}
		if (_curCount >= _maxCount)
		{
			NGUITools.SetGrey(_btnAdd, true);
		}
		else
		{
			NGUITools.SetGrey(_btnAdd, false);
		}
	}
	
	//刷新滑动条
	private void RefreshSlider()
	{
		// Maps count 1 to 0, e.g. max 10 and count 3 gives 2/10 = 0.2.
		_slider.value = (_curCount - 1) / (_maxCount * 1f);
	}

    //关闭
    public void Close()
    {
        // Runs as a coroutine so the reverse tween can play before the object is destroyed.
        StartCoroutine(CloseViewDelay());
    }

    IEnumerator CloseViewDelay()
    {
        _tweenScale.Play(false);
        // Waits 0.3 s after starting the reverse tween, then destroys.
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject);
    }
	
	//点击确认按钮
	public void ClickBtn()
	{
		if (_clickDel != null)
		{
			// The callback gets the item id and the chosen count. The popup closes whether or not
			// a callback was given.
			_clickDel(_itemId, _curCount);
		}
        Close();
    }
	
	//点击加号
	public void ClickAdd()
	{
		if (_curCount < _maxCount)
		{
			_curCount++;
            RefreshCount();
            RefreshSlider();
		}
	}
	
	//点击减号
	public void ClickReduce()
	{
		if (_curCount > 1)
		{
			_curCount--;
			RefreshCount();
            RefreshSlider();
		}
	}
	
	//滑动条
	public void OnSliderValueChange()
	{
		// Math.Round rounds halves to even, e.g. max 5 and value 0.5 gives 2.5 → 2, then +1 → 3.
		// The slider itself is not snapped to the new count.
		int newValue = (int)Math.Round(_maxCount * _slider.value);
		// The +1 shifts 0..max into 1..max+1, so a value of 0 still means one item. The top end is
		// clamped back to max below.
		newValue++;
		if (newValue > _maxCount)
		{
			newValue = _maxCount;
		}
		_curCount = newValue;
		RefreshCount();
	}
}
