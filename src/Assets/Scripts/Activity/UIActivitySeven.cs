/*
 * Runs the seven-day activity window. Init resets the day buttons and asks the server for activity
 * data. When the ACTIVITY_SEVEN_INIT reply reaches OnReceiveEvent, InitUI runs: it may show a
 * once-per-day ad, sets the grey and badge state of each day button, selects the daily-award tab,
 * opens the current day and starts the countdowns. Day and tab clicks all go through UpdateRight,
 * which replaces the single right-hand panel, and then UpdateFuncBtnState, which sets the tab
 * badges. Claim and buy replies change the shared PGActivitySevenInfo in place and refresh the
 * open panel.
 */
using ProtoBuf;
using UnityEngine;
using System;
using System.Collections.Generic;
using ixteTro;

public class UIActivitySeven : UIBase
{
    /// <summary>
    /// Chooses the prefab and the data that UpdateRight uses. Null matches no case, so it leaves
    /// the right side empty.
    /// </summary>
    public enum FunctionType
    {
        Null,           //空
        DayAward,    //每日福利
        MissionOne,    //任务1
        MissionTwo,    //任务2
        Half,            //半价促销
    }

    //==========================UI控件==========================
    public GameObject _rightPos;    //右边显示位置
    public UIButtonSelectNew _btnDayAward;    //每日福利按钮
    public UIButtonSelectNew _btnMissionOne;    //成就1按钮
    public UIButtonSelectNew _btnMissionTwo;   //成就2按钮

    public UILabel _labelMissionOne;  //成就1名称
    public UILabel _labelMissionTwo;   //成就2名称

    public UILabel _labelActivityEnd;   //活动倒计时
    public UILabel _labelAwardEnd; //福利倒计时
    //========数据结构========
    public List<UISevenBtnDaySelect> _btnDayList = new List<UISevenBtnDaySelect>();   //天数按钮
    //==========================成员数据==========================
    UISevenBtnDaySelect _curDayBtn; //当前选中的day按钮
    /// <summary>
    /// Tracks the highlighted tab button, so a repeat click is ignored and the previous tab can be
    /// deselected and have its gradient restored.
    /// </summary>
    UIButtonSelectNew _lastFunctionBtn; //最后一个功能按钮
    /// <summary>
    /// UpdateFuncBtnState reads this to avoid badging the tab on show. ClickDay reuses it so that
    /// switching days keeps the same tab.
    /// </summary>
    FunctionType _curFunctionType; //当前右边的显示类型
    /// <summary>
    /// Only one right-hand panel exists at a time; UpdateRight destroys this one before creating
    /// the next.
    /// </summary>
    GameObject _rightObj;   //右侧弹出的界面

    RPGManage _rpgManage;

    /// <summary>
    /// A value of -1, or any non-positive value, means no ticking countdown; UpdateTime only acts
    /// on positive values.
    /// </summary>
    int _leftSecondsActivityEnd = -1;    //活动结束倒计时
    int _leftSecondsAwardEnd = -1;   //福利结束倒计时

    //======初始化=======
    public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage rpgManage)
    {
        InitBase(tag, closeDelegate);

        // Kept for the diamond check in ClickHalfBuy, which returns without a dialog when this is
        // null.
        _rpgManage = rpgManage;

        //初始化天数按钮
        foreach (UISevenBtnDaySelect sc in _btnDayList)
        {
            // Every day button starts deselected. The real selection is made later by InitUI
            // through ClickDay.
            sc.Select = false;
        }

        // The window is not built here; it waits for the server reply handled in OnReceiveEvent.
        Game.getGame().SendActivitySevenInit();
    }

    void InitAd()
    {
        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
        // No ad is shown once the activity has ended.
        if (sevenInfo.IsOver())
        { //活动结束
            return;
        }

        //每日广告
        string dateStr = string.Empty;
        // The date comes from the server time tag, not the device clock, so each role sees the ad
        // once per server calendar day.
        DateTime serverDateTime = WSTools.DateTimeSince1970AddMilliseconds(Game.getGame().getTimeTag());
        // Year, month and day are joined without zero padding; the string is only compared with
        // the stored one, so it just has to be built the same way each time.
        dateStr = dateStr + serverDateTime.Year + "-" + serverDateTime.Month + "-" + serverDateTime.Day;
        // The key is prefixed with the role id, so each role on the device keeps its own record. A
        // missing key returns empty, which never equals a built date, so the ad shows.
        string lastDateStr = PlayerPrefs.GetString(Game.getGame()._playerInfo._roleId.ToString() + "LastActivitySevenAdDate", string.Empty);
        if (!lastDateStr.Equals(dateStr))
        {
            GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Seven_Ad", ".prefab", typeof(GameObject), false);
            UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

            //记录
            PlayerPrefs.SetString(Game.getGame()._playerInfo._roleId.ToString() + "LastActivitySevenAdDate", dateStr);
            PlayerPrefs.Save();
        }
    }

    //======更新显示=======
    public void InitUI()
    {
        //判断每日特惠
        InitAd();

        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;

        //设置天数按钮状态
        UISevenBtnDaySelect maxBtn = null;
        // Days before the current day are enabled and badged if they still hold unclaimed awards.
        // The current day is enabled and becomes the button to open. Later days are greyed and
        // unbadged.
        foreach (UISevenBtnDaySelect sc in _btnDayList)
        {
            if (sc._day < sevenInfo._curDay)
            { //此天数以前开放
                NGUITools.SetGrey(sc.gameObject, false, true);
                //设置其hasupdate属性
                PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(sc._day);
                if (dayInfo != null)
                {
                    Global.SetObjectUpdateState(sc.gameObject, dayInfo.hasAward());
                }
            }
            else if (sc._day == sevenInfo._curDay)
            { //此天数等于开放天数
                maxBtn = sc;
                NGUITools.SetGrey(sc.gameObject, false, true);
            }
            else
            { //此天数未开放
                NGUITools.SetGrey(sc.gameObject, true, false);
                Global.SetObjectUpdateState(sc.gameObject, false);
            }
        }
        // If no button matches the current day, for example when the current day is past the last
        // button's day, the last button in the list is opened.
        if (maxBtn == null)
        {
            maxBtn = _btnDayList[_btnDayList.Count - 1];
        }

        // The daily-award tab is set as selected before ClickDay, because ClickDay builds the
        // right panel from _curFunctionType.
        _btnDayAward.Select = true;
        _btnDayAward._label.applyGradient = false;
        _lastFunctionBtn = _btnDayAward;
        _curFunctionType = FunctionType.DayAward;
        // ClickDay returns early if maxBtn is already the selected day, so a second InitUI on the
        // same day does not rebuild the right panel.
        ClickDay(maxBtn);

        //倒计时
        System.TimeSpan t = new TimeSpan();
        string stringTime = string.Empty;

        t = sevenInfo.GetActivityEndTime();
        //活动结束时间
        if (t.TotalSeconds <= 0)
        {
            stringTime = Language.Get("已结束");
            _labelActivityEnd.text = stringTime;
        }
        else if (t.Days > 0)
        {
            stringTime = Language.Get("{0}天{1}小时", t.Days.ToString(), t.Hours.ToString());
            _labelActivityEnd.text = stringTime;
        }
        else
        { //少于一天,显示倒计时
            //显示倒计时
            _leftSecondsActivityEnd = (int)t.TotalSeconds;
        }
        //福利结束时间
        t = sevenInfo.GetAwardEndTime();
        // This branch has no ended text. A span under one day is stored as whole seconds,
        // truncated toward zero, so a zero or negative span leaves this countdown idle.
        if (t.Days > 0)
        {
            stringTime = Language.Get("{0}天{1}小时", t.Days.ToString(), t.Hours.ToString());
            _labelAwardEnd.text = stringTime;
        }
        else
        { //少于一天,显示倒计时
            _leftSecondsAwardEnd = (int)t.TotalSeconds;
        }

        // UpdateTime runs once so the labels show at once. InvokeRepeating then calls it by name
        // every second, so renaming UpdateTime would stop the ticking without any error.
        if (_leftSecondsAwardEnd > 0 || _leftSecondsActivityEnd > 0)
        {
            UpdateTime();
            InvokeRepeating("UpdateTime", 1f, 1f);
        }
    }
    /// <summary>
    /// Formats the remaining seconds as HH:MM:SS and then counts down by one. For example, 3725
    /// gives 3725/3600=1, 3725%3600/60=2 and 3725%60=5, so the label reads "01:02:05". Once a
    /// counter reaches 0 its label stays at "00:00:01", the last text written.
    /// </summary>
    void UpdateTime()
    {
        string stringTime = string.Empty;
        if (_leftSecondsActivityEnd > 0)
        {
            //活动结束倒计时
            stringTime = string.Format("{0:00}", _leftSecondsActivityEnd / 3600) + ":"
                            + string.Format("{0:00}", _leftSecondsActivityEnd % 3600 / 60) + ":"
                            + string.Format("{0:00}", _leftSecondsActivityEnd % 60);
            _labelActivityEnd.text = stringTime;
            _leftSecondsActivityEnd--;
        }
        if (_leftSecondsAwardEnd > 0)
        {
            //福利倒计时
            stringTime = string.Format("{0:00}", _leftSecondsAwardEnd / 3600) + ":"
                            + string.Format("{0:00}", _leftSecondsAwardEnd % 3600 / 60) + ":"
                            + string.Format("{0:00}", _leftSecondsAwardEnd % 60);
            _labelAwardEnd.text = stringTime;
            _leftSecondsAwardEnd--;
        }
    }

    //======右边=======
    void UpdateRight(int day, FunctionType type)
    {
        // The type is stored before anything is built, so UpdateFuncBtnState and later day
        // switches see the tab that is on show.
        _curFunctionType = type;
        //清空老的右边资源
        if (_rightObj != null)
        {
            // The previous panel is destroyed before a new prefab is parented under _rightPos, so
            // two panels never stack.
            PGResouceManage.Instance.DestroyRes(_rightObj, 0);
        }

        switch (_curFunctionType)
        {
            case FunctionType.DayAward:
                {
                    ////cell克隆
                    GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Seven_Day_Award", ".prefab", typeof(GameObject), false);
                    _rightObj = UIRootManage.AddChild(_rightPos, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                }
                break;
            case FunctionType.MissionOne:
                {
                    ////cell克隆
                    GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Seven_Mission", ".prefab", typeof(GameObject), false);
                    _rightObj = UIRootManage.AddChild(_rightPos, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                }
                break;
            // Both mission tabs share one prefab; they differ only in which mission list is passed
            // below.
            case FunctionType.MissionTwo:
                {
                    ////cell克隆
                    GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Seven_Mission", ".prefab", typeof(GameObject), false);
                    _rightObj = UIRootManage.AddChild(_rightPos, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                }
                break;
            case FunctionType.Half:
                {
                    ////cell克隆
                    GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Seven_Half", ".prefab", typeof(GameObject), false);
                    _rightObj = UIRootManage.AddChild(_rightPos, go, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                }
                break;
        }

        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
        PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(day);
        // If no info exists for the day, the panel is still created but stays uninitialised.
        if (_rightObj != null && dayInfo != null)
        {
            switch (_curFunctionType)
            {
                case FunctionType.DayAward:
                    {
                        UIActivitySevenDayAward sc = _rightObj.GetComponent<UIActivitySevenDayAward>();
                        sc.Init(dayInfo._baseInfo, dayInfo._isLoginAward);
                    }
                    break;
                case FunctionType.MissionOne:
                    {
                        UIActivitySevenMission sc = _rightObj.GetComponent<UIActivitySevenMission>();
                        // ClickMission is the claim callback; it reads the day from _curDayBtn
                        // rather than from the panel.
                        sc.Init(dayInfo._missionOneList, ClickMission, dayInfo.IsOpen());
                    }
                    break;
                case FunctionType.MissionTwo:
                    {
                        UIActivitySevenMission sc = _rightObj.GetComponent<UIActivitySevenMission>();
                        sc.Init(dayInfo._missionTwoList, ClickMission, dayInfo.IsOpen());
                    }
                    break;
                case FunctionType.Half:
                    {
                        UIActivitySevenHalf sc = _rightObj.GetComponent<UIActivitySevenHalf>();
                        // ClickHalfBuy is handed to the panel, which calls it back with a day
                        // number.
                        sc.Init(dayInfo._baseInfo, dayInfo._halfLeftNum, dayInfo._isHalfPriceBuy, ClickHalfBuy);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Claims target the day that is currently selected; nothing is sent before a day button has
    /// been chosen.
    /// </summary>
    void ClickMission(int missionId)
    {
        if (_curDayBtn != null)
        {
            Game.getGame().SendActivitySevenAchievement(_curDayBtn._day, missionId);
        }
    }

    //点击day按钮
    public void ClickDay(UISevenBtnDaySelect sc)
    {
        // Clicking the selected day again does nothing, which also stops the right panel from
        // being rebuilt.
        if (sc == _curDayBtn)
            return;

        //切换原先day按钮
        if (_curDayBtn != null)
        {
            // Selecting a day clears its badge, so the badge of the day being left is restored
            // from its current award state.
            _curDayBtn.Select = false;
            //设置其hasupdate属性
            PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
            PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(_curDayBtn._day);
            if (dayInfo != null)
            {
                Global.SetObjectUpdateState(_curDayBtn.gameObject, dayInfo.hasAward());
            }
        }
        _curDayBtn = sc;
        _curDayBtn.Select = true;
        //去除唤起标记
        Global.SetObjectUpdateState(_curDayBtn.gameObject, false);


        // Order matters: UpdateRight sets _curFunctionType before UpdateFuncBtnState reads it to
        // decide the badges.
        RefreshMissionName();

        //重设右边值
        UpdateRight(_curDayBtn._day, _curFunctionType);

        //设置功能按钮hasupdate
        UpdateFuncBtnState();
    }

    /// <summary>
    /// 刷新任务名
    /// </summary>
    void RefreshMissionName()
    {
        // Uses _curDayBtn without a null check, so a day must already be selected; ClickDay sets
        // it just before calling here.
        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
        PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(_curDayBtn._day);
        if (dayInfo != null)
        {
            _labelMissionOne.text = dayInfo._baseInfo._missionOneName;
            _labelMissionTwo.text = dayInfo._baseInfo._missionTwoName;
        }
    }

    //规则
    public void Rule()
    {
        Game.getGame().ShowRuleUI("rule_activity", null);
    }

    //点击福利
    public void ClickDayAward(UIButtonSelectNew sc)
    {
        // The same pattern is used by every tab handler: ignore a repeat click, deselect the old
        // tab and restore its gradient, select the new tab with the gradient off, rebuild the
        // right panel, then refresh the badges. This needs _curDayBtn to be set, which InitUI
        // does.
        if (_lastFunctionBtn != null && sc == _lastFunctionBtn)
        {
            return;
        }

        if (_lastFunctionBtn != null)
        {
            _lastFunctionBtn.Select = false;
            _lastFunctionBtn._label.applyGradient = true;
        }
        sc.Select = true;
        sc._label.applyGradient = false;
        _lastFunctionBtn = sc;

        //重设右边值
        UpdateRight(_curDayBtn._day, FunctionType.DayAward);
        //设置功能按钮hasupdate
        UpdateFuncBtnState();
    }

    //点击成就1
    public void ClickMissionOne(UIButtonSelectNew sc)
    {
        // Same flow as the daily-award tab; the panel is built from the day's first mission list.
        if (_lastFunctionBtn != null && sc == _lastFunctionBtn)
        {
            return;
        }

        if (_lastFunctionBtn != null)
        {
            _lastFunctionBtn.Select = false;
            _lastFunctionBtn._label.applyGradient = true;
        }
        sc.Select = true;
        sc._label.applyGradient = false;
        _lastFunctionBtn = sc;

        //重设右边值
        UpdateRight(_curDayBtn._day, FunctionType.MissionOne);
        //设置功能按钮hasupdate
        UpdateFuncBtnState();
    }

    //点击成就2
    public void ClickMissionTwo(UIButtonSelectNew sc)
    {
        // Same flow as the daily-award tab; the panel is built from the day's second mission list.
        if (_lastFunctionBtn != null && sc == _lastFunctionBtn)
        {
            return;
        }

        if (_lastFunctionBtn != null)
        {
            _lastFunctionBtn.Select = false;
            _lastFunctionBtn._label.applyGradient = true;
        }
        sc.Select = true;
        sc._label.applyGradient = false;
        _lastFunctionBtn = sc;

        //重设右边值
        UpdateRight(_curDayBtn._day, FunctionType.MissionTwo);
        //设置功能按钮hasupdate
        UpdateFuncBtnState();
    }

    //点击半价促销
    public void ClickHalf(UIButtonSelectNew sc)
    {
        // Same flow as the daily-award tab; the half-price tab has no badge logic in
        // UpdateFuncBtnState.
        if (_lastFunctionBtn != null && sc == _lastFunctionBtn)
        {
            return;
        }

        if (_lastFunctionBtn != null)
        {
            _lastFunctionBtn.Select = false;
            _lastFunctionBtn._label.applyGradient = true;
        }
        sc.Select = true;
        sc._label.applyGradient = false;
        _lastFunctionBtn = sc;

        //重设右边值
        UpdateRight(_curDayBtn._day, FunctionType.Half);
        //设置功能按钮hasupdate
        UpdateFuncBtnState();
    }
    //开始购买半价
    void ClickHalfBuy(int day)
    {
        // Local checks happen before any request: the day must exist, and _rpgManage must confirm
        // enough diamonds for the current half price.
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        PGActivitySevenInfo sevenInfo = playerInfo._activityInfo._sevenInfo;
        PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(day);
        if (dayInfo == null)
        {//无效day
            return;
        }

        //钻石不够
        if (_rpgManage == null || !_rpgManage.CheckPlayerDiamond(dayInfo._baseInfo._halfCurPrice))
            return;

        // The day is passed through the modal as context and handed back to ClickHalfBuyOk.
        WSMessageBox.DoModal(ClickHalfBuyOk, day, Language.Get("提示"), Language.Get("是否花费{0}钻石购买半价礼包?", dayInfo._baseInfo._halfCurPrice.ToString()), Language.Get("购买"), null, true);
    }
    /// <summary>
    /// btnIndex is not read; confirming sends the buy request for the day carried by the dialog.
    /// </summary>
    void ClickHalfBuyOk(int day, int btnIndex)
    {
        Game.getGame().SendActivitySevenBuyHalf(day);
    }

    //设置功能按钮hasupdate
    void UpdateFuncBtnState()
    {
        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
        PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(_curDayBtn._day);
        if (dayInfo != null)
        {
            //每日福利
            if (dayInfo.IsOpen() && _curFunctionType != FunctionType.DayAward && !dayInfo._isLoginAward)
            {
                Global.SetObjectUpdateState(_btnDayAward.gameObject, true);
            }
            else
            {
                Global.SetObjectUpdateState(_btnDayAward.gameObject, false);
            }
            //任务一
            if (dayInfo.IsOpen() && _curFunctionType != FunctionType.MissionOne && dayInfo.hasAwardMissionOne())
            {
                Global.SetObjectUpdateState(_btnMissionOne.gameObject, true);
            }
            else
            {
                Global.SetObjectUpdateState(_btnMissionOne.gameObject, false);
            }
            //任务二
            if (dayInfo.IsOpen() && _curFunctionType != FunctionType.MissionTwo && dayInfo.hasAwardMissionTwo())
            {
                Global.SetObjectUpdateState(_btnMissionTwo.gameObject, true);
            }
            else
            {
                Global.SetObjectUpdateState(_btnMissionTwo.gameObject, false);
            }
        }
    }

    //关闭
    public void Close()
    {
        // base.Close runs before the window's object is destroyed.
        base.Close();
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }


    //==========================消息响应==========================
    public void OnEnable()
    {
        // The handler is subscribed only while the object is enabled, so replies that arrive while
        // it is disabled are not handled here.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }
    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }
    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.ACTIVITY_SEVEN_INIT:
                {//七日活动初始化
                    ActivitySevenInitResponse res = Serializer.Deserialize<ActivitySevenInitResponse>(Game.BytesToStream(data));
                    // A state of 0 means success; any other value carries an error message in msg.
                    if (res.messageResponse.state == 0)
                    {
                        InitUI();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                        // A failed init shows the error and closes the window, because InitUI
                        // never ran.
                        Close();
                    }
                }
                break;
            case CMD.ACTIVITY_SEVEN_DAY_AWARD:
                {//七日首次登陆奖励
                    ActivitySevenDayAwardResponse res = Serializer.Deserialize<ActivitySevenDayAwardResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_SEVEN_DAY_AWARD, res, 1);

                    if (res.messageResponse.state == 0)
                    {
                        //更改天数奖励状态
                        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
                        PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(res.day);
                        if (dayInfo != null)
                        {
                            // The shared day info is updated locally instead of being requested
                            // again. The daily panel is re-initialised only if it is the one open;
                            // GetComponent returns null for other panel types.
                            dayInfo._isLoginAward = true;
                            if (_rightObj != null)
                            {
                                UIActivitySevenDayAward sc = _rightObj.GetComponent<UIActivitySevenDayAward>();
                                if (sc != null)
                                {
                                    sc.Init(dayInfo._baseInfo, dayInfo._isLoginAward);
                                }
                            }
                        }

                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        //掉落物品
                        playerInfo.UpdateItemsByDropresult(res.dropResult, true);
                        //弹出获得物品界面
                        Game.getGame().ShowAwardUI(Language.Get("每日福利"), res.dropResult, null);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.ACTIVITY_SEVEN_BUY_HALF:
                {//购买半价
                    ActivitySevenHalfBuyResponse res = Serializer.Deserialize<ActivitySevenHalfBuyResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_SEVEN_BUY_HALF, res, 1);

                    if (res.messageResponse.state == 0)
                    {
                        //半价标记
                        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
                        PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(res.day);
                        if (dayInfo != null)
                        {
                            dayInfo._isHalfPriceBuy = true;
                            // Local state mirrors the purchase: the bought flag is set, the
                            // remaining count drops by one, and the half price is taken from the
                            // player's diamonds.
                            dayInfo._halfLeftNum--;
                            Game.getGame()._playerInfo._diamond -= dayInfo._baseInfo._halfCurPrice;
                            if (_rightObj != null)
                            {
                                UIActivitySevenHalf sc = _rightObj.GetComponent<UIActivitySevenHalf>();
                                if (sc != null)
                                {
                                    sc.Init(dayInfo._baseInfo, dayInfo._halfLeftNum, dayInfo._isHalfPriceBuy, ClickHalfBuy);
                                }
                            }
                        }

                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        //掉落物品
                        playerInfo.UpdateItemsByDropresult(res.dropResult, true);
                        //弹出获得物品界面
                        Game.getGame().ShowAwardUI(Language.Get("购买成功"), res.dropResult, null);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.ACTIVITY_SEVEN_ACHIEVEMENT:
                {//成就奖励
                    ActivitySevenMissionResponse res = Serializer.Deserialize<ActivitySevenMissionResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ACTIVITY_SEVEN_ACHIEVEMENT, res, 1);

                    if (res.messageResponse.state == 0)
                    {
                        //成就标记
                        PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
                        PGActivitySevenDayInfo dayInfo = sevenInfo.FindDayInfo(res.day);
                        if (dayInfo != null)
                        {
                            // Only the matching mission's flag changes. RefreshUI on an open
                            // mission panel then re-reads its list.
                            PGActivitySevenMissionInfo mission = dayInfo.FindMission(res.id);
                            if (mission != null)
                                mission._isGet = true;
                            //更新右侧
                            if (_rightObj != null)
                            {
                                UIActivitySevenMission sc = _rightObj.GetComponent<UIActivitySevenMission>();
                                if (sc != null)
                                {
                                    sc.RefreshUI();
                                }
                            }
                        }

                        // Drops are added to the inventory before the award popup is shown.
                        PlayerInfo playerInfo = Game.getGame()._playerInfo;
                        //掉落物品
                        playerInfo.UpdateItemsByDropresult(res.dropResult, true);
                        //弹出获得物品界面
                        Game.getGame().ShowAwardUI(Language.Get("领取奖励"), res.dropResult, null);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;
        }
    }
}
