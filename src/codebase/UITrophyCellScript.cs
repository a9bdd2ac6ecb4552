/*
 * A table cell that shows the rewards of one battle or one box. It holds a numbered title; battles
 * also get experience and card-soul amounts and a double-reward flag. Item icons fill as many
 * slots as _itemList has. Every element the cell turns on is recorded in _visbleList, so
 * SetDisplay hides or shows only those. Long-pressing an item slot opens a tip for the matching
 * entry in _dataList.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UITrophyCellScript : OWTableViewCell {
    public UILabel _title;
    public UILabel _exp;
    public UILabel _coin;
	public GameObject _doubleFlag ;
	public GameObject _line;
	float _distance;
    public List<GameObject> _itemList = new List<GameObject>();
    public List<DropItem> _dataList = new List<DropItem>();
    private void Start()
    {
        // Item slots start with drag-scrolling turned off.
        SetDragScrollView(false);
    }

    public void SetDragScrollView(bool b)
    {
        foreach (var item in _itemList)
        {
            UIDragScrollView view = item.GetComponent<UIDragScrollView>();
            if (view != null)
            {
                view.enabled = b;
            }
        }
    }
    List<GameObject> _visbleList = new List<GameObject>();
    public void SetDisplay(bool b)
    {
        foreach (var item in _visbleList)
        {
            NGUITools.SetActive(item, b);
        }
    }

    public void UpdateInfo(DropResult dropInfo, int n, bool isBox = false,bool isDouble=false)
    {
        _visbleList.Clear();
		// _distance is the vertical gap between slot 0 and slot 5, so _itemList needs at least six
		// entries.
		_distance = _itemList [0].transform.localPosition.y - _itemList [5].transform.localPosition.y;
		NGUITools.SetActive (_doubleFlag, false);
        if (isBox)
        {
            // n is zero-based and the title shows n+1, so n = 0 reads as the first box or battle.
            _title.text = Language.Get("第{0}个箱子",(n+1).ToString());
            _exp.gameObject.transform.parent.gameObject.SetActive(false);
            _coin.gameObject.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _title.text = Language.Get("第{0}战",(n+1).ToString());
            _exp.gameObject.transform.parent.gameObject.SetActive(true);
            _coin.gameObject.transform.parent.gameObject.SetActive(true);
			_exp.text = string.Empty+dropInfo.roleExp;
			_coin.text = dropInfo.cardSoul.ToString ();
			_visbleList.Add (_exp.gameObject.transform.parent.gameObject);
			_visbleList.Add (_coin.gameObject.transform.parent.gameObject);
			NGUITools.SetActive (_doubleFlag, isDouble);
			if (isDouble)
			{
				_visbleList.Add (_doubleFlag);
			}
        }
        _visbleList.Add(_title.gameObject);
        List<DropItem> items = Game.getGame().GetDropList(dropInfo, true, false, false,true);
        _dataList = items;
        for (int i = 0; i < _itemList.Count; i++)
        {
            GameObject go = _itemList[i];
            if (i < items.Count)
            {
                go.SetActive(true);
                _visbleList.Add(go);
                DropItem item = items[i];
                UISquareItem s = go.GetComponent<UISquareItem>();
                s._icon.atlas = item._atlas;
                s._frame.atlas = item._atlas;
                s._icon.spriteName = item.icon;
                s._frame.spriteName = item.frame;
                s._background.spriteName = item.background;
                s._name.text = item.count.ToString();
            }
            else
            {
                go.SetActive(false);
            }
        }

        
		// With fewer than six items, _line is shifted by _distance along y. The shift is added to
		// its current position on every such call.
		if (items.Count < 6) 
		{
			Vector3 pos = _line.transform.localPosition;
			pos.y += _distance;
			_line.transform.localPosition = pos;
		}
    }

    private void OnLongPressBegin(GameObject sender)
    {
        // _dataList and _itemList share indices because slot i is filled from items[i].
        int index = _itemList.IndexOf(sender);
        UILongPressTip.Show(_dataList[index]._baseItem, sender, false);
    }

    private void OnLongPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }
}
