/*
 * Lets the player choose how many common boxes (or their paired items) to open, then reports the
 * count through a callback. Init fills the icon, name and description from the item and sets the
 * upper limit. For an item with a pair, the limit is the smaller of its own count and the pair's
 * count. Add, Del and Max change the counter within that limit, and Max also stops at 10. Open
 * passes the count on and closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

public class UITreasureBox : MonoBehaviour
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
    public GameObject _btnOpen;

    private OnDelegateWithInt _delegate;
    /// <summary>
    /// Upper limit of the counter, set in Init.
    /// </summary>
    private int _countMax;
    /// <summary>
    /// Number to open; starts at 1, or at 0 when the limit is below 1.
    /// </summary>
    private int _curCount;

    public TweenScale _tweenScale;

    public UITreasureBox() { }

    void Start()
    {
    }

    /// <summary>
    /// For items that are not commonBox, only the delegate is stored: labels stay unset and the
    /// buttons are not wired.
    /// </summary>
    public void Init(CItem item , OnDelegateWithInt del = null)
    {
        _delegate = del;
        if(item._itemType != ItemType.commonBox)
        {
            //不是宝箱类型
            return;
        }
        DropItem ditem = Game.getGame().GetItemDisplayInfo(item._baseItemInfo._uniqueId);
        _icon.atlas = _frame.atlas = _iconBackground.atlas = ditem._atlas;
        _icon.spriteName = item._baseItemInfo._icon;
        _frame.spriteName = ditem.frame;
        _iconBackground.spriteName = ditem.background;
        _name.text = item._baseItemInfo._name;
        _nameBorder.spriteName = Global.GetNameBorderSpriteName(ditem._quality);
        _num.text = Language.Get("拥有{0}件",item._count.ToString());

        WSCommonBoxInfo baseBoxInfo = (WSCommonBoxInfo)item._baseItemInfo;
        string value = string.Empty;
        // A _relevanceId of -1 is treated as having no pair, so the limit is the own count and the
        // description is the item's intro text.
        if(baseBoxInfo._relevanceId == -1)
        {
            _countMax = item._count;
            value = baseBoxInfo._intro;
        }
        else
        {
            CItem pairItem = item.GetPairObject();
            int pairCount = 0;
            if(pairItem != null)
            {
                pairCount = pairItem._count;
            }
            // The limit is the smaller count: 5 boxes and 3 keys give 3, and a missing pair item
            // gives 0.
            if (pairCount < item._count)
            {
                _countMax = pairCount;
            }
            else
            {
                _countMax = item._count;
            }

            // The description shows how many of the pair item the player has.
            if(baseBoxInfo._boxType == WSCommonBoxInfo.BoxType.Box)
            {
                value = Language.Get("宝箱可以使用钥匙打开，你有{0}个钥匙", pairCount.ToString());
            }
            else if(baseBoxInfo._boxType == WSCommonBoxInfo.BoxType.Key)
            {
                value = Language.Get("钥匙可以打开宝箱，你有{0}个宝箱", pairCount.ToString());
            }
        }
        _curCount = 1;
        if(_countMax < 1)
        {
            _curCount = 0;
        }
        _describe.text = value;

        WSUITools.GetOrAddUIButtonMessage(_btnAdd, gameObject, "Add");
        WSUITools.GetOrAddUIButtonMessage(_btnDel, gameObject, "Del");
        WSUITools.GetOrAddUIButtonMessage(_btnMax, gameObject, "Max");
        WSUITools.GetOrAddUIButtonMessage(_btnOpen, gameObject, "Open");
        UpdateNumLabel();
    }

    /// <summary>
    /// Can raise the counter up to the limit even beyond 10, which Open then refuses.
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
    /// Never goes below 1; a counter that started at 0 stays at 0.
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
    /// Takes the limit but caps it at 10: a limit of 25 shows "10/25".
    /// </summary>
    private void Max()
    {
        _curCount = _countMax;
        if(_curCount > 10)
        {
            _curCount = 10;
        }
        UpdateNumLabel();
    }

    private void UpdateNumLabel()
    {
        _numLabel.text = _curCount + "/" + _countMax;
    }

    /// <summary>
    /// Over 10 shows a message and keeps the dialog open. With no delegate or a count of 0 nothing
    /// happens and the dialog also stays open.
    /// </summary>
    private void Open()
    {
        if(_curCount > 10)
        {
            WSMessageDlg.DoModal(Language.Get("每次最多只能开{0}个箱子", "10"), true);
            return;
        }
        if(_delegate != null && _curCount > 0)
        {
            _delegate(_curCount);
            Close();
        }
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Reverses the scale tween and waits 0.3 seconds before destroying the object so the shrink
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
