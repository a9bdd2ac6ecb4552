/*
 * Quantity picker for a held item that shows a running total based on the item's _sellValue. Init
 * fills the display from the item and starts the counter at 1, with the held count as its limit.
 * Add, Del and Max change the counter between 1 and that limit. Sure passes the counter to the
 * optional delegate and always closes the dialog with a shrink animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UISoulStone : MonoBehaviour
{
    public UISprite _icon;
    public UISprite _frame;
    public UISprite _iconBackground;

    public UILabel _name;
    public UISprite _nameBorder;
    public UILabel _num;
    public UILabel _describe;

    public GameObject _btnAdd;
    public GameObject _btnDel;
    public UILabel _numLabel;
    public GameObject _btnMax;
    public GameObject _btnSure;

    public UILabel _labelMoney;

    private OnDelegateWithInt _delegate;
    private CItem _itemInfo;
    private int _countMax;
    private int _curCount;
    /// <summary>
    /// Value of a single unit, read from _sellValue and multiplied by the counter for the shown
    /// total.
    /// </summary>
    private int _money;

    public TweenScale _tweenScale;

    public UISoulStone() { }

    void Start()
    {
    }

    public void Init(CItem item , OnDelegateWithInt del = null)
    {
        _itemInfo = item;
        _delegate = del;
        DropItem ditem = Game.getGame().GetItemDisplayInfo(item._baseItemInfo._uniqueId);
        _icon.atlas = _frame.atlas = _iconBackground.atlas = ditem._atlas;
        _icon.spriteName = item._baseItemInfo._icon;
        _frame.spriteName = ditem.frame;
        _iconBackground.spriteName = ditem.background;
        _name.text = item._baseItemInfo._name;
        _nameBorder.spriteName = Global.GetNameBorderSpriteName(ditem._quality);
        _num.text = Language.Get("拥有{0}件",item._count.ToString());
        _describe.text = item._baseItemInfo._intro;
        _countMax = item._count;
        _curCount = 1;
        _money = item._baseItemInfo._sellValue;

        WSUITools.GetOrAddUIButtonMessage(_btnAdd, gameObject, "Add");
        WSUITools.GetOrAddUIButtonMessage(_btnDel, gameObject, "Del");
        WSUITools.GetOrAddUIButtonMessage(_btnMax, gameObject, "Max");
        WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");
        UpdateNumLabel();
    }

    /// <summary>
    /// Raises the counter by one, up to the held count.
    /// </summary>
    private void Add()
    {
        if(_curCount < _countMax)
        {
            _curCount++;
            UpdateNumLabel();
        }
    }

    /// <summary>
    /// Lowers the counter by one, but not below 1.
    /// </summary>
    private void Del()
    {
        if(_curCount > 1)
        {
            _curCount--;
            UpdateNumLabel();
        }
    }

    /// <summary>
    /// Unlike the box dialog, there is no cap here other than the held count.
    /// </summary>
    private void Max()
    {
        _curCount = _countMax;
        UpdateNumLabel();
    }

    /// <summary>
    /// With a unit value of 20, 3 chosen and 10 held, the labels read "3/10" and "60".
    /// </summary>
    private void UpdateNumLabel()
    {
        _numLabel.text = _curCount + "/" + _countMax;
        _labelMoney.text = (_money * _curCount).ToString();
    }

    /// <summary>
    /// Closes even when no delegate was given.
    /// </summary>
    private void Sure()
    {
        if(_delegate != null)
        {
            _delegate(_curCount);
        }
        Close();
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Reverses the scale tween and waits 0.3 seconds before destroying the object, so the shrink
    /// can finish.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnScaleAniFinished(Transform target)
    {
    }
}
