/*
 * Shows a reward result panel. init fills the pre-placed item slots from a drop result, centres
 * them, and opens a card show panel for the first drop that carries general info. Closing plays
 * the scale tween backwards, clears the manager's stored instance, runs the callback given to
 * init, then frees the object through the resource manager. A long press on a slot shows a tip for
 * that slot's item, found at the same index in _dataList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

//显示奖励的结果
public class UIAwardPanel : MonoBehaviour
{
    public UILabel _title;

    /// <summary>
    /// Runs after the 0.3 second close delay, once the manager instance has been cleared.
    /// </summary>
    OnDelegateWithNoArgs _delegate;
    UICardShowPanel _cardShow;
    public TweenScale _tweenScale;
    public List<UISquareItem> _itemList = new List<UISquareItem>();
    public List<WSItemShared> _dataList = new List<WSItemShared>();

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        UIAwardManage.SetInstanceNull();

        if (_delegate != null)
            _delegate();
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
    }

    public void init(OnDelegateWithNoArgs del)
    {
        _delegate = del;
    }

    public void init(string title, DropResult dropResult, OnDelegateWithNoArgs del)
    {
        init(del);

        _title.text = title;

        int i = 0;

        List<DropItem> list = Game.getGame().GetDropList(dropResult, true, true, true, true);

        List<GameObject> gameObjectList = new List<GameObject>();
        // i counts filled slots, and drops beyond the number of slots are not shown. For example,
        // 7 drops and 5 slots fill five slots and then break. Each drop's base item is added to
        // _dataList as its slot is filled, keeping the two lists in step for long presses.
        for (int j = 0; j < list.Count; j++)
        {
            if (i >= _itemList.Count)
            {
                break;
            }

            UISquareItem itemNow = _itemList[i];
            itemNow.gameObject.SetActive(true);
            i++;
            DropItem dropItem = list[j];
            itemNow._icon.atlas = dropItem._atlas;
            itemNow._frame.atlas = dropItem._atlas;
            itemNow._background.atlas = dropItem._atlas;
            itemNow._icon.spriteName = dropItem.icon;
            itemNow._frame.spriteName = dropItem.frame;
            itemNow._background.spriteName = dropItem.background;
            itemNow._name.text = "x" + dropItem.count;

            _dataList.Add(dropItem._baseItem);
            gameObjectList.Add(itemNow.gameObject);
            // Only the first drop with general info opens a card panel. Its depth is set two above
            // this panel's depth so it draws on top.
            if (dropItem._generalInfo != null && _cardShow == null)
            {
                GameObject cardShowPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UICardShowPanel", ".prefab", typeof(GameObject), false);
                GameObject cardShowObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, cardShowPrefab);
                UICardShowPanel cardShow = cardShowObj.GetComponent<UICardShowPanel>();
                cardShow.init(dropItem._generalInfo, null);
                _cardShow = cardShow;

                UIPanel rootPanel = this.gameObject.GetComponent<UIPanel>();
                UIPanel showPanel = cardShowObj.GetComponent<UIPanel>();
                showPanel.depth = rootPanel.depth + 2;
            }
        }

        // Only the filled slots are centred, with 10 as the spacing argument.
        Global.CenterAlignment(gameObjectList, 10);

        // Leftover slots are hidden; for example, 3 drops with 5 slots hide slots 3 and 4.
        for (int j = i; j < _itemList.Count; j++)
        {
            UISquareItem itemNow = _itemList[j];
            itemNow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The sender's position in _itemList is used as the index into _dataList, which holds entries
    /// in the same order the slots were filled.
    /// </summary>
    void OnLongPressBegin(GameObject sender)
    {
        UISquareItem itemNow = sender.GetComponent<UISquareItem>();
        int index = _itemList.IndexOf(itemNow);

        WSItemShared itemShared = _dataList[index];
        if (itemShared != null)
        {
            UILongPressTip.Show(itemShared, sender, false);
        }
    }

    /// <summary>
    /// Removes whatever tip the long press opened.
    /// </summary>
    void OnLongPressEnd()
    {
        UILongPressTip.DestroyInstance();
    }
}
