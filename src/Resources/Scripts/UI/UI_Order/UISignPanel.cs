/*
 * Shows the monthly sign-in reward table and lets the player claim today's reward, plus a second
 * claim for that day when their VIP level is high enough. The table is filled only after the
 * opening scale tween ends near full size. If the player info has no reward list yet, the panel
 * requests it, and the list reply stores it and rebuilds the table. Claims come from the Sign
 * button or a cell click, and both branch on the player's sign state and sign count. The claim
 * reply updates that state, refreshes the cells and button, and opens the reward popup for the day
 * just claimed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ixteTro;


public class UISignPanel : UIBase, OWTableViewDelegate {

    public GameObject _btnIntro;
    public GameObject _btnGet;
    public UILabel _signRecord;
    public UILabel _title;
    public OWTableView _tabelView;
    /// <summary>
    /// Set in init and used only to open the VIP intro page when the player confirms the message
    /// box.
    /// </summary>
    private RPGManage _rpgDelegate;

    public TweenScale _tweenScale;

    /// <summary>
    /// After UpdateTableView this is the same list object as the player info's _signList, sorted by
    /// signCount, so an index here is both a table cell index and the sign count minus one.
    /// </summary>
    private List<SignDataInfo> _infoList = new List<SignDataInfo>();

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Plays the scale tween backwards, waits 0.3 seconds for it to finish, then runs the base
    /// close and destroys the panel's GameObject; btIndex is not read.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        base.Close();
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnScaleAniFinished(Transform target)
    {
        if (target == null)
        {
            return;
        }

        // The tween callback fires at both ends of the animation, so the 0.8 check means only the
        // grown (opening) end builds the table.
        if (target.localScale.x > 0.8f)
        {
            _tabelView.Init(this);
            UpdateTableView();
        }
    }

    public void Rule()
    {
        Game.getGame().ShowRuleUI("rule_sign", null);
    }

    public void Sign()
    {
        PlayerInfo info = Game.getGame()._playerInfo;

        // The none state means no claim yet today, so this is the first claim.
        if (info._signType == SignDataType.none)
        {
            SendRequestSign();
            StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstGetSignReward);
        }
        else if (info._signType == SignDataType.once)
        {
            // After the first claim the count already includes today, so today's entry is count
            // minus one; for example, a count of 5 gives index 4. The index is clamped to 0 when
            // the count is 0.
            int index = info._signCount - 1;
            if (index < 0)
            {
                index = 0;
            }
            SignDataInfo signInfo = _infoList[index];

            // When the VIP level is too low, no request is sent; the message box's confirm button
            // leads to the VIP page through MessageBoxCallback instead.
            if (info._VIP < signInfo.vipLevel)
            {
                string msg = Language.Get("当前签到奖励已领取，升级至VIP{0}可领取双倍奖励", signInfo.vipLevel.ToString());
                WSMessageBox.DoModal(MessageBoxCallback, 0, Language.Get("提示"), msg, Language.Get("确定"), Language.Get("取消"), false);
            }
            else
            {
                SendRequestSign();
            }
        }
        else if (info._signType == SignDataType.doubles)
        {
            // The doubles state means both claims for today are done, so only a notice is shown.
            WSMessageDlg.DoModal(Language.Get("今日已签到"), true);
        }
    }


    public void init(int tag, OnDelegateWithInt close, RPGManage rpg)
    {
        _rpgDelegate = rpg;
        InitBase(tag, close);

        // The buttons are bound to Rule and Sign by method name, so renaming those methods breaks
        // the buttons.
        WSUITools.GetOrAddUIEventTrigger(_btnIntro, this, "Rule");
        WSUITools.GetOrAddUIEventTrigger(_btnGet, this, "Sign");
    }


    private void UpdateTableView()
    {
        PlayerInfo pi = Game.getGame()._playerInfo;
        // An empty cached list means it has not been fetched yet; the CMD_SIGN_LIST reply calls
        // this method again with the data in place.
        if (pi._signList.Count < 1)
        {
            SendRequestSignList();
        }
        else
        {
            _infoList = pi._signList;
            // The sort is in place on the shared list, so the player info's _signList ends up
            // sorted by signCount too.
            _infoList.Sort(SortBySignInfo);
            _tabelView.UpdateTable();

            _title.text = Language.Get("{0}月签到奖励", pi._signMonth.ToString());
            UpdateSignState();
        }
    }

    private int SortBySignInfo(SignDataInfo a, SignDataInfo b)
    {
        return a.signCount.CompareTo(b.signCount);
    }

    // OWTableViewDelegate
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index < _infoList.Count)
        {
            GameObject cellObj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Sign/UISignCell", ".prefab", typeof(GameObject), false);
            GameObject cell = UIRootManage.AddChild(table._uiTable.gameObject, cellObj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UISignCell udc = cell.GetComponent<UISignCell>();
            udc.init(_infoList[index], index, ClickCallback);
            return udc;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// n is the clicked cell index. In the none state, only the cell at index signCount claims:
    /// with a count of 3 that is cell 3, the fourth day. In the once state, only cell signCount
    /// minus 1, the day already claimed, allows the second claim. Any other cell, and every cell in
    /// the doubles state, opens the intro panel for that entry.
    /// </summary>
    private void ClickCallback(int n)
    {
        PlayerInfo pi = Game.getGame()._playerInfo;
        SignDataInfo info = _infoList[n];

        bool gotoIntroUI = false;
        if (pi._signType == SignDataType.none)
        {
            if (n == pi._signCount)
            {
                SendRequestSign();
            }
            else
            {
                gotoIntroUI = true;
            }
        }
        else if (pi._signType == SignDataType.once)
        {
            if (n == (pi._signCount - 1))
            {
                if (pi._VIP < info.vipLevel)
                {
                    string msg = Language.Get("当前签到奖励已领取，升级至VIP{0}可领取双倍奖励", info.vipLevel.ToString());
                    WSMessageBox.DoModal(MessageBoxCallback, 0, Language.Get("提示"), msg, Language.Get("确定"), Language.Get("取消"), false);
                }
                else
                {
                    SendRequestSign();
                }
            }
            else
            {
                gotoIntroUI = true;
            }
        }
        else if (pi._signType == SignDataType.doubles)
        {
            gotoIntroUI = true;
        }
        if (gotoIntroUI)
        {
            GameObject introUIobj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Sign/UISignIntroPanel", ".prefab", typeof(GameObject), false);
            GameObject introUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, introUIobj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            UISignIntroPanel udc = introUI.GetComponent<UISignIntroPanel>();
            udc.init(info);
        }
    }

    private void MessageBoxCallback(int userData, int btnIndex)
    {
        // Button index 1 is handled as the confirm button; any other button just dismisses the
        // box.
        if (btnIndex == 1)
        {
            _rpgDelegate.OpenPage(UIPageName.VIPIntro, -1, null);
        }
    }

    public void UpdateSignState()
    {
        PlayerInfo pi = Game.getGame()._playerInfo;

        int signCount = pi._signCount;
        _signRecord.text = Language.Get("本月已累计签到{0}次", pi._signCount.ToString());

        // Each built cell reads the current sign state itself in RefreshUI, so cells need no
        // arguments.
        for (int i = 0; i < _tabelView._cellList.Count; i++)
        {
            UISignCell cell = (UISignCell)_tabelView._cellList[i];
            cell.RefreshUI();
        }

        // The button is greyed once both claims are done; it stays bound to Sign, which then shows
        // the already-signed notice.
        if (pi._signType == SignDataType.doubles)
        {
            NGUITools.SetGrey(_btnGet, true);
        }
        else
        {
            NGUITools.SetGrey(_btnGet, false);
        }
    }


    #region 请求
    public void SendRequestSignList()
    {
        // The empty request is serialized with protobuf-net, and the stream is rewound so Send
        // reads from the first byte.
        ShowSignInfosRequest reqBody = new ShowSignInfosRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize<ShowSignInfosRequest>(stream, reqBody);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_SIGN_LIST, stream, true);
    }
    public void SendRequestSign()
    {
        SignRequest reqBody = new SignRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize<SignRequest>(stream, reqBody);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_SIGN, stream, true);
    }
    #endregion

    public void OnEnable()
    {
        // The listener is registered only while enabled, so a hidden or destroyed panel gets no
        // replies.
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
            case CMD.CMD_SIGN_LIST:
                {
                    ShowSignInfosResponse res = Serializer.Deserialize<ShowSignInfosResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD)cmd, res, 1);
                    // State 0 means success; otherwise the server's message is shown and the cache
                    // is left unchanged.
                    if (res.messageResponse.state == 0)
                    {
                        PlayerInfo pi = Game.getGame()._playerInfo;
                        // This replaces the cached list and month, and UpdateTableView then
                        // re-sorts the list and rebuilds the cells.
                        pi._signList = res.signDataInfos;
                        pi._signMonth = res.curMonth;
                        UpdateTableView();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;

            case CMD.CMD_SIGN:
                {
                    SignResponse res = Serializer.Deserialize<SignResponse>(Game.BytesToStream(data));
                    Game.DebugPort((CMD)cmd, res, 1);
                    if (res.messageResponse.state == 0)
                    {
                        PlayerInfo pi = Game.getGame()._playerInfo;
                        pi._signType = res.signDataType;
                        pi._signCount = res.signCount;
                        // The local sign fields are updated right away, and a fresh player info is
                        // also requested from the server.
                        Game.getGame().SendRequestPlayerInfo(false);

                        foreach (DropResult dr in res.dropResults)
                        {
                            // Each drop result is applied to the local inventory immediately.
                            pi.UpdateItemsByDropresult(dr, true);
                        }

                        UpdateSignState();

                        GameObject introUIobj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Sign/UISignRewardPanel", ".prefab", typeof(GameObject), false);
                        GameObject introUI = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, introUIobj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                        UISignRewardPanel udc = introUI.GetComponent<UISignRewardPanel>();
                        // Uses the new count from the reply, so index signCount minus 1 is the day
                        // that was just claimed.
                        udc.init(_infoList[pi._signCount - 1]);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(res.messageResponse.msg, true);
                    }
                }
                break;

            default:
                break;
        }
    }  
}
