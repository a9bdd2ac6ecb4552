/*
 * Fills one row of a mission list from either a regular mission record or an achievement record,
 * setting icon, title, description, progress text, button state and a reward summary. Each init
 * overload stores the record, the row index and the callbacks, then registers the go button to
 * send "Go" and the whole cell to send "Reward" back to this object. Go and Reward pass the stored
 * index to the matching callback. For a regular mission whose page value is 99, the go button
 * opens a detail dialog instead. An init overload must run before any click arrives, because the
 * handlers read the fields it sets.
 */
using UnityEngine;
using ixteTro;

public class UIMissionCell : OWTableViewCell
{
    public UISprite _icon;
    public UILabel _labelTitle;
    public UILabel _labelIntro;
    public UILabel _labelCount;
    public UISprite _spBg;

    public GameObject _btnGo;
    public UILabel _btnGoLabel;

    public GameObject _reward;
    public UILabel _labelGet;

    /// <summary>
    /// Called with _cellIndex when the cell itself is clicked; when it is null, the click is
    /// ignored.
    /// </summary>
    OnDelegateWithInt _delegateReward;
    OnDelegateWithInt _delegateGo;
    /// <summary>
    /// Row index returned through both callbacks so the owner can tell which record was clicked.
    /// </summary>
    int _cellIndex;

    public COtherMission _otherMissionInfo;
    public CAchievement _achievementInfo;

    /// <summary>
    /// When _baseData is missing, a modal box with the mission id is shown and the method returns
    /// early. The record, index and callbacks are already stored, but no widget or button message
    /// is set.
    /// </summary>
    public void init(COtherMission info, int cellIndex, OnDelegateWithInt delReward, OnDelegateWithInt delGo)
    {
        _otherMissionInfo = info;
        _cellIndex = cellIndex;
        _delegateReward = delReward;
        _delegateGo = delGo;
        if (info._baseData == null)
        {
            WSMessageBox.DoModal(null, 0, string.Empty, Language.Get("任务ID没找到") + info._id, "Close", null, false);
            return;
        }

        WSOtherMissionInfo otherMission = info._baseData;

        _icon.spriteName = otherMission._icon;
        _labelTitle.text = otherMission._name;
        _labelIntro.text = otherMission._intro;
        WSUITools.GetOrAddUIButtonMessage(_btnGo, base.gameObject, "Go");
        WSUITools.GetOrAddUIButtonMessage(base.gameObject, base.gameObject, "Reward");
        // A finished mission hides the count and the go button and shows the reward marker. An
        // unfinished one shows progress over the target, for example 3/10.
        if (info._isFinish)
        {
            _spBg.spriteName = "bg_wancheng";
            _labelCount.gameObject.SetActive(false);
            _btnGo.SetActive(false);
            _reward.SetActive(true);
        }
        else
        {
            _spBg.spriteName = "bg_listwujiang";
            _reward.SetActive(false);
            _labelCount.gameObject.SetActive(true);
            _labelCount.text = info._progress.ToString() + "/" + otherMission._finishNum.ToString();
            // _page sets the go button: -1 hides it, 99 registers OpenDetail on it with the detail
            // label, and any other value keeps the Go message with the go label.
            if (otherMission._page == -1)
            {
                _btnGo.SetActive(false);
            }
            else if (otherMission._page == 99)
            {
                _btnGo.SetActive(true);
                WSUITools.GetOrAddUIButtonMessage(_btnGo, base.gameObject, "OpenDetail");
                _btnGoLabel.text = Language.Get("详情");
            }
            else
            {
                _btnGo.SetActive(true);
                _btnGoLabel.text = Language.Get("前往");
            }
        }

        //奖励,根据id显示
        System.Collections.Generic.List<int> dropIdList = new System.Collections.Generic.List<int>();
        // Only the first drop id is checked. When it is 0, the list holds just the daily-mission
        // drop id for the player's current VIP level; otherwise every id is copied.
        if (otherMission._dropIds[0] == 0)//0 = VIP经验奖励 不准写0
        {
            //获取当前VIP等级
            PlayerInfo _playerInfo = Game.getGame()._playerInfo;
            WSVIPInfoContainer _wsVipInfoContainer = Game.getGame()._wsVipInfoContainer;
            WSVIPInfo vipInfo = _wsVipInfoContainer.GetPrototype(_playerInfo._VIP);
            dropIdList.Add(vipInfo._daliyMissionDropId);
        }
        else
        {
            foreach (int dropId in otherMission._dropIds)
            {
                dropIdList.Add(dropId);
            }
        }
        // Experience comes first when positive, then each drop as name, "x" and count, each
        // followed by a space. For example, exp 50 and two of item A give the experience word plus
        // "x50 Ax2 ", which is then placed into the reward format.
        string str = string.Empty;
        //经验
        if (otherMission._exp > 0)
        {
            str += Language.Get("经验") + "x" + otherMission._exp + " ";
        }
        //名字
        System.Collections.Generic.List<DropItem> itemSharedList = Game.getGame().GetItemSharedListByDropIds(dropIdList);
        foreach (DropItem item in itemSharedList)
        {
            str += item._baseItem._name + "x" + item.count + " ";
        }
        _labelGet.text = Language.Get("奖励:{0}",str);
    }
    
    //成就任务
    public void init(CAchievement info, int cellIndex, OnDelegateWithInt delReward)
    {
        _achievementInfo = info;
        _cellIndex = cellIndex;
        _delegateReward = delReward;
        if(info._achievementInfo == null)
        {
            WSMessageBox.DoModal(null, 0, string.Empty, Language.Get("成就任务ID没找到") + info._cMissionBase._id, "Close", null, false);
            return;
        }

        WSAchievementInfo achievementInfo = info._achievementInfo;
        _icon.spriteName = achievementInfo._iconName;
        _labelTitle.text = achievementInfo._name;

        // The description is the intro of the condition prototype looked up by _conditionID, not
        // text stored on the achievement.
        WSConditionInfo conditionInfo = Game.getGame()._wsConditionContainer.GetPrototype(achievementInfo._conditionID);
        string intro = conditionInfo._intro;
        _labelIntro.text = intro;
        WSUITools.GetOrAddUIButtonMessage(_btnGo, base.gameObject, "Go");
        WSUITools.GetOrAddUIButtonMessage(base.gameObject, base.gameObject, "Reward");
        if (info._cMissionBase._isFinish)
        {
            _spBg.spriteName = "bg_wancheng";

            _labelCount.text = string.Empty;
            _btnGo.SetActive(false);
            _reward.SetActive(true);
        }
        else
        {
            _spBg.spriteName = "bg_listwujiang";
            _reward.SetActive(false);
            if (achievementInfo._progress)
            {
                _labelCount.text = info._cMissionBase._progress.ToString() + "/" + conditionInfo._value1.ToString();
            }
            else
            {
                _labelCount.text = string.Empty;
            }
            _btnGo.SetActive(false);
        }

        //奖励,根据id显示
        string str = string.Empty;
        //名字
        System.Collections.Generic.List<DropItem> itemSharedList = Game.getGame().GetItemSharedListByDropId(achievementInfo._dropId);
        foreach (DropItem item in itemSharedList)
        {
                str += item._baseItem._name + "x" + item.count + " ";
        }
        _labelGet.text = Language.Get("奖励:{0}", str);
    }

    void Reward()
    {
        if (_delegateReward != null)
            _delegateReward((int)_cellIndex);
    }

    void Go()
    {
        if (_delegateGo != null)
            _delegateGo((int)_cellIndex);
    }

    /// <summary>
    /// Loads the detail prefab as a dialog under the centre anchor and passes it the regular
    /// mission's base data. It depends on _otherMissionInfo, which only the regular overload sets,
    /// and that overload registers this handler only when _page is 99.
    /// </summary>
    void OpenDetail()
    {
        GameObject detailPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mission/UI_Target_Detail_Panel", ".prefab", typeof(GameObject), false);
        GameObject detailObject = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, detailPrefab, null, UIRootManage.UIType.UI_TYPE_DIALOG);
        UI_Target_Detail detailObj = detailObject.GetComponent<UI_Target_Detail>();
        detailObj.Init(_otherMissionInfo._baseData);
    }
}
