/*
 * Shows the hub of game-mode entry buttons (arena, explore, hero instance, fief, proving, sky
 * ladder, tactics) on pages that scroll sideways. Init binds each button to a handler of the same
 * name, greys out the modes that Game.CheckOpen reports closed, asks the server for red-dot state
 * and starts any current guide highlight. Most handlers first settle their own guide step if that
 * guide is current, then check CheckOpen with true and, if the mode is open, ask the stored
 * RPGManage to open the page. While enabled, the panel listens for server messages and turns the
 * GLOBAL_INSTANCE_STATE reply into red dots; the left and right buttons and OnDidScrollEnd keep
 * _curPage in step with the centered child.
 */
using UnityEngine;
using ixteTro;
using ProtoBuf;
using System.Timers;

public class UIInstanceOverview : UIBase
{
    public GameObject _btnArena;
    public GameObject _btnExplore;
    public GameObject _btnInstance;
    public GameObject _btnFief;
    public GameObject _btnProving;
    public GameObject _btnSkyladder;
    public GameObject _btnTactics;

	
    public GameObject _btnLeft;
    public GameObject _btnRight;
	
	/// <summary>
	/// Page opener set by Init or UpdateView; each handler skips opening when it is null.
	/// </summary>
	private RPGManage _rpgDelegate;

    // --------------滚动
    private int _curPage = 0;
    public UICenterOnChild _centerOnChild;

	/// <summary>
	/// Runs the base close, then removes this panel from the UI root.
	/// </summary>
	public void Close()
	{
		base.Close();
		UIRootManage.DelChild(gameObject);
	}


    /// <summary>
    /// Must run before any click, since it sets _rpgDelegate and binds the buttons by method name.
    /// </summary>
    public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage del)
    {
        InitBase(tag, closeDelegate);
		_rpgDelegate = del;
		
		WSUITools.GetOrAddUIButtonMessage(_btnArena, gameObject, "Arena");
		WSUITools.GetOrAddUIButtonMessage(_btnExplore, gameObject, "Explore");
		WSUITools.GetOrAddUIButtonMessage(_btnInstance, gameObject, "HeroInstance");
		WSUITools.GetOrAddUIButtonMessage(_btnFief, gameObject, "Fief");
		WSUITools.GetOrAddUIButtonMessage(_btnProving, gameObject, "Proving");
		WSUITools.GetOrAddUIButtonMessage(_btnSkyladder, gameObject, "Skyladder");
        WSUITools.GetOrAddUIButtonMessage(_btnTactics, gameObject, "Tactics");
		
		// 请求红点
		Global.SetObjectUpdateState(_btnSkyladder, false);
		
		// 滚动按钮
        WSUITools.GetOrAddUIButtonMessage(_btnLeft, gameObject, "ClickLeft");
        WSUITools.GetOrAddUIButtonMessage(_btnRight, gameObject, "ClickRight");

		// Closed modes are greyed but their buttons stay bound, so clicks still reach the
		// handlers, which check again with true.
		bool bOpen = false;
		bOpen = Game.getGame().CheckOpen(WSOpenType.ARENA, false);
        NGUITools.SetGrey(_btnArena, !bOpen);
        bOpen = Game.getGame().CheckOpen(WSOpenType.EXPLORE, false);
        NGUITools.SetGrey(_btnExplore, !bOpen);
        bOpen = Game.getGame().CheckOpen(WSOpenType.STAGE_EQUIP, false);
        NGUITools.SetGrey(_btnInstance, !bOpen);
        bOpen = Game.getGame().CheckOpen(WSOpenType.FIEF, false);
        NGUITools.SetGrey(_btnFief, !bOpen);
        bOpen = Game.getGame().CheckOpen(WSOpenType.STAGE_PROVING, false);
        NGUITools.SetGrey(_btnProving, !bOpen);
        bOpen = Game.getGame().CheckOpen(WSOpenType.SKY_LADDER, false);
        NGUITools.SetGrey(_btnSkyladder, !bOpen);
        bOpen = Game.getGame().CheckOpen(WSOpenType.TACTICS, false);
        NGUITools.SetGrey(_btnTactics, !bOpen);
        
        // 请求副本红点信息
        Game.getGame().SendRequestGlobalInstanceState(true);

        // 引导闪烁按钮显示
        SetGuideUI();
    }

    /// <summary>
    /// Lighter refresh for an existing panel: sets the base tag, callback and page opener without
    /// rebinding buttons, greying or sending requests.
    /// </summary>
    public void UpdateView(int tag, OnDelegateWithInt closeDelegate, RPGManage del)
    {
        InitBase(tag, closeDelegate);
        _rpgDelegate = del;
    }

    /// <summary>
    /// Highlights the button for the first matching guide type in this order, so at most one
    /// highlight is shown.
    /// </summary>
    private void SetGuideUI()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.ARENA))
        {
            UIGuideNewManage.Show(string.Empty, _btnArena, null, true);
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.STAGE_SPECIAL))
        {
            UIGuideNewManage.Show(string.Empty, _btnExplore, null, true);
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.STAGE_EQUIP))
        {
            UIGuideNewManage.Show(string.Empty, _btnInstance, null, true);
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            UIGuideNewManage.Show(string.Empty, _btnProving, null, true);
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.FIEF))
        {
            UIGuideNewManage.Show(string.Empty, _btnFief, null, true);
        }
        else if (guideMgr.CheckCurGuide(WSGuideType.Tactics))
        {
            UIGuideNewManage.Show(string.Empty, _btnTactics, null, true);
        }
    }

    private void Arena()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        // Arena only moves the guide highlight back; unlike the other guided handlers, it sends no
        // guide finish.
        if (guideMgr.CheckCurGuide(WSGuideType.ARENA))
        {
            UIGuideNewManage.ResetParent(_btnArena);
        }

        // The guide step is handled before the open check, so it is settled even when the mode is
        // closed.
        if (!Game.getGame().CheckOpen(WSOpenType.ARENA, true))
			return;
        if (_rpgDelegate != null)
            _rpgDelegate.OpenPage(UIPageName.Arena, -1);
		// Recorded only after the open check passes, even when _rpgDelegate is null.
		StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenArena);
    }

    private void Explore()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.STAGE_SPECIAL))
        {
            UIGuideNewManage.ResetParent(_btnExplore);
            // Explore both sends the finish and finishes the current guide locally.
            guideMgr.SendGuideFinish();
            guideMgr.FinishCurGuide();
        }

        if (!Game.getGame().CheckOpen(WSOpenType.EXPLORE, true))
			return;
		
		if (_rpgDelegate != null)
            _rpgDelegate.OpenExplore();
    }

    private void HeroInstance()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.STAGE_EQUIP))
        {
            UIGuideNewManage.ResetParent(_btnInstance);
            guideMgr.SendGuideFinish();
        }

        if (!Game.getGame().CheckOpen(WSOpenType.STAGE_EQUIP, true))
			return;

        if (_rpgDelegate != null)
            _rpgDelegate.OpenPage(UIPageName.HeroInstance, -1);
    }

    private void Fief()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.FIEF))
        {
            UIGuideNewManage.ResetParent(_btnFief);
            // Fief sets guide step 3 before sending the finish.
            guideMgr.SetStep(3);
            guideMgr.SendGuideFinish();
        }

        if (!Game.getGame().CheckOpen(WSOpenType.FIEF, true))
			return;

        if (_rpgDelegate != null)
            _rpgDelegate.OpenPage(UIPageName.Fief, -1);
    }

    private void Proving()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.STAGE_ACTIVITY))
        {
            UIGuideNewManage.ResetParent(_btnProving);
            guideMgr.SendGuideFinish();
        }

        if (!Game.getGame().CheckOpen(WSOpenType.STAGE_PROVING, true))
			return;

        if (_rpgDelegate != null)
            _rpgDelegate.OpenPage(UIPageName.Proving, -1);
    }

    /// <summary>
    /// Sky ladder has no guide step, only the open check.
    /// </summary>
    private void Skyladder()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.SKY_LADDER, true))
			return;

        if (_rpgDelegate != null)
            _rpgDelegate.OpenPage(UIPageName.SkyLadder, -1);
    }

    private void Tactics()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.Tactics))
        {
            UIGuideNewManage.ResetParent(_btnTactics);
            guideMgr.SendGuideFinish();
        }

        if (!Game.getGame().CheckOpen(WSOpenType.TACTICS, true))
            return;

        if (_rpgDelegate != null)
            _rpgDelegate.OpenPage(UIPageName.Tactics, -1);
    }

    // ------------------左右按钮控制滚动
    private void OnDidScrollEnd(GameObject centerObject)
    {
        // Called with the newly centered child; finds its index among _centerOnChild's children
        // and keeps the previous page if none matches.
        if (centerObject == null || _centerOnChild == null)
        {
            return;
        }

        // 界面顺序就不管了
        int maxPage = _centerOnChild.transform.childCount;
        for (int i = 0; i < maxPage; i++)
        {
            Transform child = _centerOnChild.transform.GetChild(i);
            if (centerObject == child.gameObject)
            {
                _curPage = i;
                break;
            }
        }

        SetSlidButton(_curPage, maxPage);
    }
    /// <summary>
    /// 根据索引设置按钮显示
    /// </summary>
    /// <param name="page"></param>
    /// <param name="maxPage"></param>
    private void SetSlidButton(int page, int maxPage)
    {
        // Hides left on the first page, right on the last page, and both when there are no pages.
        // With a single page, page 0 takes the first branch, so right still shows.
        if (maxPage > 0)
        {
            if (page <= 0)
            {
                NGUITools.SetActive(_btnLeft, false);
                NGUITools.SetActive(_btnRight, true);
            }
            else if (page >= maxPage - 1)
            {
                NGUITools.SetActive(_btnLeft, true);
                NGUITools.SetActive(_btnRight, false);
            }
            else
            {
                NGUITools.SetActive(_btnLeft, true);
                NGUITools.SetActive(_btnRight, true);
            }
        }
        else
        {
            NGUITools.SetActive(_btnLeft, false);
            NGUITools.SetActive(_btnRight, false);
        }
    }

    private void ClickLeft()
    {
        if (_centerOnChild == null)
        {
            return;
        }

        var maxPage = _centerOnChild.transform.childCount;
        // Moves to the previous child only if it exists; _curPage itself changes only when
        // OnDidScrollEnd reports the new center.
        var i = _curPage - 1;
        if (i >= 0 && i < maxPage)
        {
            var child = _centerOnChild.transform.GetChild(i);
            _centerOnChild.CenterOn(child);
        }
    }

    private void ClickRight()
    {
        if (_centerOnChild == null)
        {
            return;
        }

        var maxPage = _centerOnChild.transform.childCount;
        // Same bounds check as ClickLeft, so a click on the last page does nothing.
        var i = _curPage + 1;
        if (i >= 0 && i < maxPage)
        {
            var child = _centerOnChild.transform.GetChild(i);
            _centerOnChild.CenterOn(child);
        }
    }

    private void OnEnable()
    {
        // Added on enable and removed on disable, so replies that arrive while the panel is
        // disabled are not applied.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    private void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        // Only GLOBAL_INSTANCE_STATE is handled; any other command is ignored.
        CMD c = (CMD)cmd;
        switch (c)
        {
            // 各玩法实例化状态
            case CMD.GLOBAL_INSTANCE_STATE:
                GlobalInstanceStateResponse h = Serializer.Deserialize<GlobalInstanceStateResponse>(Game.BytesToStream(data));
                // Red dots change only when the reply state is 0; any other state leaves them as
                // they are.
                if (h.messageResponse.state == 0)
                {
                    Global.SetObjectUpdateState(_btnArena, h.Arena);
                    Global.SetObjectUpdateState(_btnExplore, h.Explore);
                    Global.SetObjectUpdateState(_btnInstance, h.Instance);
                    Global.SetObjectUpdateState(_btnProving, h.Proving);
                    Global.SetObjectUpdateState(_btnTactics, h.Tactic);
                    // Fief shows a red dot when either the local fief flag or the server flag is
                    // set.
                    bool bEvent = Game.getGame()._playerInfo._fiefInfo._isNewRed || h.Fief;
                    Global.SetObjectUpdateState(_btnFief, bEvent);
                }
                break;
        }
    }


}
