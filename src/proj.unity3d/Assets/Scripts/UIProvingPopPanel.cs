/*
 * Popup for a stage set. init shows strength and remaining count, routes clicks on the buy button
 * and on each stage item to BuyTimes and ItemDidClick, and greys out stages above the player's
 * level. Stage clicks pass the item's list index to the int delegate, and the buy button calls the
 * buy delegate. Close plays the scale tween backwards and destroys the panel 0.3 s later. When the
 * opening tween finishes and the stage-activity guide is current, a non-forced guide points at the
 * first item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIProvingPopPanel : MonoBehaviour
{
    public UILabel _count;         // 副本剩余次数
    public UILabel _strengthLabel;        // 体力
    public GameObject _btnBuy;

    private OnDelegateWithInt _intDelegate;
    private OnDelegateWithNoArgs _buyDelegate;
    public TweenScale _tweenScale;

    public List<GameObject> _itemList = new List<GameObject>();

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        // The wait gives the reverse scale tween time to play before the object is destroyed.
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
        // Acts only when the tween ended above 0.8 scale, which separates finishing the open from
        // finishing the shrink on close.
        if (target.localScale.x > 0.8f)
        {
            PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
            if (_itemList.Count > 0 && guideManage.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
            {
                UIGuideNoForceManage.Show(string.Empty, _itemList[0].transform.position, gameObject, true);
            }
        }
    }
        
    /// <summary>
    /// 更新所有信息
    /// </summary>
    public void init(WSProvingInstanceInfo info, OnDelegateWithInt del, OnDelegateWithNoArgs buyDel)
    {
        _intDelegate = del;
        _buyDelegate = buyDel;
        _strengthLabel.text = info._strength.ToString();

        WSUITools.GetOrAddUIButtonMessage(_btnBuy, gameObject, "BuyTimes");

        foreach (GameObject item in _itemList)
        {
            WSUITools.GetOrAddUIButtonMessage(item, gameObject, "ItemDidClick");
        }

        PlayerInfo info1 = Game.getGame()._playerInfo;

        for (int i = 0; i < _itemList.Count; i++)
        {
            // Stage i drives item i, so _stageList needs at least as many entries as _itemList.
            WSProvingStageInfo stageInfo = info._stageList[i];

            GameObject item = _itemList[i];
            UIHeroInstanceLevelUnit cell = item.GetComponent<UIHeroInstanceLevelUnit>();
            // A player level equal to the stage limit already unlocks it.
            if (info1._level >= stageInfo._limitLevel)
            {
                NGUITools.SetGreyOnlyChildren(item, false);
            }
            else
            {
                NGUITools.SetGreyOnlyChildren(item, true);
            }
        }

        UpdateCount(info._limitCount);
    }

    public void UpdateCount(int n)
    {
        _count.text = Language.Get("{0}次", new string[] { n.ToString() });

        // 没了次数要激活按钮
        NGUITools.SetActive(_btnBuy, n <= 0);
    }

    void BuyTimes()
    {
        if (_buyDelegate != null)
        {
            _buyDelegate();
        }
    }

    /// <summary>
    /// 副本关卡Cell被点击的消息
    /// </summary>
    void ItemDidClick(GameObject sender)
    {
        // Gives −1 if the sender is not in _itemList.
        int index = _itemList.IndexOf(sender);

        if (_intDelegate != null)
        {
            _intDelegate(index);
        }
    }
}
