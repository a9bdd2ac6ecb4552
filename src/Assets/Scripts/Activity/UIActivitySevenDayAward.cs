/*
 * Shows one day's login award in the seven-day activity. Init chooses the button sprite by whether
 * the day is not yet reached, already claimed or claimable, and fills the reward heads from the
 * day's drop ids. ClickGet sends the claim directly for a normal award. For a choose-one award it
 * opens a selection panel, and the chosen id comes back through ClickGetChooseOne.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 七天活动每日福利
/// </summary>
public class UIActivitySevenDayAward : MonoBehaviour
{
    //==========================UI控件==========================
    public UISprite _spBtn;     //按钮状态
    public List<UIActivityVipGiftCellHead> _headList = new List<UIActivityVipGiftCellHead>();   //奖励头像
    //==========================成员数据==========================
    WSActivitySevenInfo _baseInfo;
    /// <summary>
    /// Holds the value passed as hasBuy; UIActivitySeven passes the day's login-claimed flag, and
    /// ClickGet ignores clicks while it is true.
    /// </summary>
    bool _hasBuy;

    public void Init(WSActivitySevenInfo baseInfo, bool hasBuy)
    {
        _baseInfo = baseInfo;
        _hasBuy = hasBuy;

        //按钮状态
        if (baseInfo._day > Game.getGame()._playerInfo._activityInfo._sevenInfo._curDay)
        {
            _spBtn.spriteName = "sp_weikaishi";
        }
        else if (hasBuy)
        {
            _spBtn.spriteName = "sp_renwuwancheng2";
        }
        else
        {
            _spBtn.spriteName = "sp_renwuwancheng";
        }

        //头像
        List<DropItem> sharedList = Game.getGame().GetItemSharedListByDropIds(baseInfo._loginAwardDropId);
        int i = 0;
        // Fills as many heads as both lists allow. For example, 3 drops and 5 heads shows heads
        // 0–2 and hides 3–4, and drops beyond the number of heads are not shown.
        for (; i < sharedList.Count && i < _headList.Count; ++i)
        {
            _headList[i].gameObject.SetActive(true);
            _headList[i].Init(sharedList[i], sharedList[i].count);
        }
        for (; i < _headList.Count; ++i)
        {
            _headList[i].gameObject.SetActive(false);
        }
    }

    //领取
    public void ClickGet()
    {
        if (_baseInfo != null && !_hasBuy)
        {//无效数据 && 未领取
            // A day later than the current day is ignored even when unclaimed.
            if (_baseInfo._day > Game.getGame()._playerInfo._activityInfo._sevenInfo._curDay)
            {//未开放
                return;
            }

            if (_baseInfo._loginAwardType == WSActivitySevenLoginAwardType.Normal)
            {
                // A normal award sends -1 as the choice argument.
                Game.getGame().SendActivitySevenDayAward(_baseInfo._day, -1);
            }
            else if (_baseInfo._loginAwardType == WSActivitySevenLoginAwardType.Choose_One)
            {
                //选一个界面
                GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Award_Select_Panel", ".prefab", typeof(GameObject), false);
                GameObject panel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

                UIAwardSelect sc = panel.GetComponent<UIAwardSelect>();
                if (sc != null)
                {
                    // The panel receives the drop ids and reports the chosen id to
                    // ClickGetChooseOne, which sends it with this day.
                    sc.InitWithDropIds(_baseInfo._loginAwardDropId, ClickGetChooseOne);
                }
            }
        }
    }
    public void ClickGetChooseOne(int id)
    {
        Game.getGame().SendActivitySevenDayAward(_baseInfo._day, id);
    }
}
