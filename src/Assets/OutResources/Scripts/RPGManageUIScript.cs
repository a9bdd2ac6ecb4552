/*
 * Drives the main in-game HUD. It locks or unlocks feature buttons by comparing the player's level
 * with each feature's open level, and it routes button clicks to pages through the RPGManage
 * passed to SetRpgManage. When the current tutorial guide step matches a button, it re-parents or
 * shows the guide prompt there. Init must run before use, because it records the slot positions
 * that ShowOneTimeActivity and ShowOneRewardBtn later pack visible buttons into. Two slide-out
 * menus and the reward list are toggled through flags, and most handlers close them before opening
 * a page. A looping tween alternates the mission label between a fixed title and the current
 * mission name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RPGManageUIScript : MonoBehaviour
{
    /// <summary>
    /// True while the main function menu is in its expanded position; Fun flips it before
    /// animating, and FunFinish only updates the guide prompt when it is true.
    /// </summary>
    public bool _funShow     = true;
    /// <summary>
    /// Deactivated by HideAllTimeActivity but, unlike the other timed buttons, never placed through
    /// the activity slot list.
    /// </summary>
    public GameObject _activitySocietyBuff;     // 帮派活动临时按钮

    public UIActivityOnline _activityOnline;    // 上线领取奖励

	/// <summary>
	/// Mirrors whether this HUD object is active; Show returns early when asked for the state
	/// already held, so its refresh and close steps run only on a real change.
	/// </summary>
	private bool _isShow	 = true;

    public  UILabel _labelMission;
    public  UILabel _labelCity;
    public  GameObject _objHead;

    public PGRpgBtn _btnMail;
	public GameObject _btnMainMission;
    public GameObject _btnBranchMission;
    public GameObject _btnArmy;
    public GameObject _btnDraw;
    public GameObject _btnStage;
	public PGRpgBtn _btnTech;
    public PGRpgBtn _btnFamous;
    public GameObject _btnAllCards;
    public GameObject _btnFriend;
    public GameObject _btnSign;
	public GameObject _btnActivityGift;
    public GameObject _btnActivityVipGift;
    public PGRpgBtn _btnSociety;
    public UIRpgFirstCharge _firstCharge;
    public PGRpgBtn _btnJade;

    public GameObject _npcGuideUI;
    public UILabel _npcGuideLadel;

    /// <summary>
    /// Fun does not play this tween; it reads the tween's delay, duration, from and to and drives
    /// iTween with them, and checks enabled to ignore clicks while the tween component runs.
    /// </summary>
    public TweenPosition _tweenFun;
    public TweenPosition _tweenFunOther;
    /// <summary>
    /// True while the secondary menu is open; CloseFunOther and CloseFunOtherImmediately only act
    /// when it is set.
    /// </summary>
    public bool _funOtherShow   = false;

    public UIRpgAutoRouting _autoRoutingUI;

    public YSJoystick _joystick;

    /// <summary>
    /// Button currently running the guide fly-in; GuideAnimFinish clears it, so EndAnimIfError
    /// treats a non-null value as an animation that never completed.
    /// </summary>
    private GameObject _curGuideAnimObj;

    public GameObject _btnFunBattle;
    public GameObject _btnFunOther;
    public GameObject _btnFun;
    public GameObject _btnActivity;
	public GameObject _btnGift;
    public GameObject _btnVipGift;
    public GameObject _btnSeven;
    public GameObject _btnTmpSkyladder;
    public GameObject _btnPyramid;
    public GameObject _btnFacebook;
    public GameObject _btnFbShare;
    public GameObject _btnRating;
    public UILabel _labelRating;

    public GameObject _btnReward;
    public GameObject _RewardBtnList;

    /// <summary>
    /// Not reset by Init, so whatever state it holds is reapplied there through
    /// SetRewardBtnListDisplay.
    /// </summary>
    private bool _isRewardBtnListOpen = false;
    
    /// <summary>
    /// One layout slot: a fixed local position recorded in Init and the button occupying it, or
    /// null when the slot is free.
    /// </summary>
    private class BtnPos
    {
        public GameObject btn = null;
        public Vector3 pos = Vector3.zero;

        public BtnPos(GameObject obj, Vector3 p)
        {
            btn = obj;
            pos = p;
        }
    }
    /// <summary>
    /// Slots are filled front to back; when a button is hidden, the buttons behind it move one slot
    /// forward so no gap is left.
    /// </summary>
    private List<BtnPos> _activityBtnPosInfo = new List<BtnPos>();
    private List<BtnPos> _rewardBtnPosInfo = new List<BtnPos>();
    
    /// <summary>
    /// Page router for almost every click handler; several handlers use it without a null check, so
    /// SetRpgManage must run before those buttons can be clicked.
    /// </summary>
    private RPGManage _RPGManageDelegate;

    public void SetRpgManage(RPGManage rpg)
    {
        _RPGManageDelegate = rpg;
    }

    public bool IsShowing
    {
        get { return _isShow; }
    }

    /// <summary>
    /// Resets both menus to their default states, wires the tween callbacks, hides auto-routing and
    /// the NPC guide, records button slots, and sets up the channel-specific buttons.
    /// </summary>
    public void Init()
    {
		_isShow = true;

        _funShow     = true;
        _funOtherShow   = false;

        // The NGUI tweens call these methods by name on this object when they finish, which is how
        // FunFinish and FunOtherFinish get triggered.
        _tweenFunOther.callWhenFinished    = "FunOtherFinish";
        _tweenFunOther.eventReceiver       = this.gameObject;
        _tweenFun.callWhenFinished         = "FunFinish";
        _tweenFun.eventReceiver            = this.gameObject;

        ShowAutoRouting(false);

        _npcGuideUI.SetActive(false);

        // Slot positions come from the buttons' current local positions, and every slot starts
        // empty. If Init runs again after buttons have been moved into slots, the moved positions
        // are recorded instead.
        _activityBtnPosInfo.Clear();
        _activityBtnPosInfo.Add(new BtnPos(null, _btnSeven.transform.localPosition));
        _activityBtnPosInfo.Add(new BtnPos(null, _activityOnline.transform.localPosition));
        _activityBtnPosInfo.Add(new BtnPos(null, _btnTmpSkyladder.transform.localPosition));

        _rewardBtnPosInfo.Clear();
        _rewardBtnPosInfo.Add(new BtnPos(null, _btnVipGift.transform.localPosition));
        _rewardBtnPosInfo.Add(new BtnPos(null, _btnGift.transform.localPosition));

        SetRewardBtnListDisplay(_isRewardBtnListOpen);

        // The Facebook page button appears only on the two eFun channels, and the share and rating
        // buttons only on the two VTC channels.
        NGUITools.SetActive(_btnFacebook, Global.Channel == ChannelType.Channel_eFun_iOS || Global.Channel == ChannelType.Android_Efun);
        NGUITools.SetActive(_btnFbShare, Global.Channel == ChannelType.Channel_VTC_iOS || Global.Channel == ChannelType.Android_Vtc);
        if (Global.Channel == ChannelType.Channel_VTC_iOS || Global.Channel == ChannelType.Android_Vtc)
        {
            _btnRating.SetActive(true);
            _labelRating.text = VTCSDK._ratingTitle;
        }
        else
        {
            _btnRating.SetActive(false);
        }

        UpdateFirstCharge();
    }

    /// <summary>
    /// Showing refreshes the lock states and the first-charge widget. Hiding closes the secondary
    /// menu and the reward list so that neither is open when the HUD returns.
    /// </summary>
    public void Show(bool isShow)
    {
		if (isShow == _isShow)
		{
			return ;
		}
		
		_isShow = isShow;
        NGUITools.SetActive(this.gameObject, _isShow);

        if (_isShow)
        {
            UpdateGuide();
            UpdateFirstCharge();
        }
        else
        {
            // The HUD object was just deactivated, so the secondary menu is snapped shut rather
            // than animated.
            CloseFunOtherImmediately();
            CloseRewardBtnList();
        }


	}
	
	/// <summary>
	/// Each button is unlocked when the player's level is at least the open level for its type. For
	/// example, with a MAIL limit of 10, a level 9 player sees mail locked and a level 10 player
	/// sees it unlocked.
	/// </summary>
	public void UpdateGuide()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		WSOpenLevelContainer list = Game.getGame()._wsOpenLevelContainer;
		
		if (player._level >=list.GetLimitLevelByType(WSOpenType.MAIL))
		{
			_btnMail.SetLock(false);
		}else 
		{
			_btnMail.SetLock(true);
		}
		
		if (player._level >=list.GetLimitLevelByType(WSOpenType.TECH))
		{
			_btnTech.SetLock(false);
		}else 
		{
			_btnTech.SetLock(true);
		}
        if (player._level >= list.GetLimitLevelByType(WSOpenType.FAMOUS))
        {
            _btnFamous.SetLock(false);
        }
        else
        {
            _btnFamous.SetLock(true);
        }
        if (player._level >= list.GetLimitLevelByType(WSOpenType.SOCIETY))
        {
            _btnSociety.SetLock(false);
        }
        else
        {
            _btnSociety.SetLock(true);
        }
        if (player._level >= list.GetLimitLevelByType(WSOpenType.JADE))
        {
            _btnJade.SetLock(false);
        }
        else 
        {
            _btnJade.SetLock(true);
        }
	}

    /// <summary>
    /// Raises the force mask and flies the button in from a fixed local point using iTween MoveFrom
    /// (1 s delay, 1 s duration) while the move sprite animation plays. At 1.5 s GuideMoveFinish
    /// switches to the arrival animation, whose completion calls GuideAnimFinish.
    /// </summary>
    public void StartGuideAnimBottom(GameObject btn)
    {
        UIGuideForceMaskManage.Show();
        Hashtable args = new Hashtable();
        args.Add("time", 1);
        args.Add("delay", 1);
        args.Add("position", new Vector3(-375f, 410f, 0f));
        args.Add("islocal", true);
        iTween.MoveFrom(btn, args);

        // Must be set before StartGuideMoveAnim, which reads it to find the button's animation
        // components.
        _curGuideAnimObj = btn;
        StartGuideMoveAnim();
        Invoke("GuideMoveFinish", 1.5f);

		// Fallback: after 4 s, if GuideAnimFinish has not cleared the button, the button is forced
		// active and the mask is removed so it does not stay up.
		Invoke("EndAnimIfError",4f);
    }

    /// <summary>
    /// Same sequence and timings as StartGuideAnimBottom, starting from a different local point.
    /// </summary>
    public void StartGuideAnimLeft(GameObject btn)
    {
        UIGuideForceMaskManage.Show();
        Hashtable args = new Hashtable();
        args.Add("time", 1);
        args.Add("delay", 1);
        args.Add("position", new Vector3(530f, 47f, 0f));
        args.Add("islocal", true);
        iTween.MoveFrom(btn, args);

        _curGuideAnimObj = btn;
        StartGuideMoveAnim();
        Invoke("GuideMoveFinish", 1.5f);

		Invoke("EndAnimIfError",4f);
    }
	
	void EndAnimIfError()
	{
		if(_curGuideAnimObj != null)
		{
			_curGuideAnimObj.SetActive(true);
			UIGuideForceMaskManage.DestroyInstance();
		}
	}

    void GuideMoveFinish()
    {
        StartGuideArriveAnim();
    }

    /// <summary>
    /// Normal end of the fly-in: clears the tracked button so the 4 s fallback does nothing,
    /// removes the mask, then shows any pending guide prompt.
    /// </summary>
    void GuideAnimFinish()
    {
        _curGuideAnimObj = null;
        UIGuideForceMaskManage.DestroyInstance();

        SetGuideUI();
    }

    /// <summary>
    /// Only the FAMOUS and TECH guides at step 2 show a prompt; every other guide type does
    /// nothing. Without beginTalk the prompt text stays empty and no sound plays.
    /// </summary>
    public void SetGuideUI(bool beginTalk = false)
    {
        PGGuideManage m = Game.getGame()._playerInfo._guideManage;
        WSGuideInfo info = m._curGuide;

        if (info != null)
        {
            String talk = String.Empty;
            if (beginTalk)
            {
                talk = info._talkBegin;
                StartCoroutine(PlayGuideSound(info._talkBeginSound));
            }

            switch (info._type)
            {
                case WSGuideType.FAMOUS:
                    if (m.CheckCurGuide(WSGuideType.FAMOUS, 2))
                    {
                        UIGuideNewManage.Show(talk, _btnFamous.gameObject );
                    }
                    break;
                case WSGuideType.TECH:
                    if (m.CheckCurGuide(WSGuideType.TECH, 2))
                    {
                        UIGuideNewManage.Show(talk, _btnTech.gameObject, null, true);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Coroutine that loads the clip through the resource manager, plays it, and passes the clip to
    /// DestroyRes with its length; a null or empty path ends it at once.
    /// </summary>
    public IEnumerator PlayGuideSound(String soundPath)
    {
        if (String.IsNullOrEmpty(soundPath))
            yield break;

        PGResultObject refClipRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));

        AudioClip clip = (AudioClip)refClipRes.Obj;
        SoundManage.PlaySound(clip);
        PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
    }

    /// <summary>
    /// Switches on the first looping sprite animation, including inactive children, and disables
    /// the one-shot arrival animation so only the move plays during flight.
    /// </summary>
    void StartGuideMoveAnim()
    {
        UIChangeSpriteAnim[] comps = _curGuideAnimObj.GetComponentsInChildren<UIChangeSpriteAnim>(true);
        if (comps.Length > 0)
        {
            UIChangeSpriteAnim anim = comps[0];
            anim.gameObject.SetActive(true);
            anim.enabled = true;

            UIChangeSpAnimOnce arr = _curGuideAnimObj.GetComponentInChildren<UIChangeSpAnimOnce>();
            if (arr != null)
            {
                arr.enabled = false;
            }
        }
    }

    /// <summary>
    /// Stops the looping animation and starts the first one-shot animation with GuideAnimFinish as
    /// its callback. A button with no one-shot animation never reaches GuideAnimFinish, so only
    /// EndAnimIfError would remove the mask.
    /// </summary>
    void StartGuideArriveAnim()
    {
        UIChangeSpriteAnim move = _curGuideAnimObj.GetComponentInChildren<UIChangeSpriteAnim>();
        if (move != null)
        {
            move.enabled = false;
        }

        UIChangeSpAnimOnce[] comps = _curGuideAnimObj.GetComponentsInChildren<UIChangeSpAnimOnce>(true);
        if (comps.Length > 0)
        {
            UIChangeSpAnimOnce anim = comps[0];
            anim.enabled = true;
            anim.StartAnim(GuideAnimFinish);
        }
    }

    public void Setting()
    {
        UIGuideNoForceManage.DestroyInstance();
        _RPGManageDelegate.OpenPage(UIPageName.Setting);
    }

    public void OpenTitle()
    {
        UIGuideNoForceManage.DestroyInstance();
        _RPGManageDelegate.OpenPage(UIPageName.Title);
    }

    public void VIP()
    {
        UIGuideNoForceManage.DestroyInstance();

        _RPGManageDelegate.OpenPage(UIPageName.VIPIntro);
    }

    /// <summary>
    /// The open check returns before anything else, so a locked click leaves guides and pages
    /// untouched; Stage, OpenFamous, Technology, OpenSkyLadder, OpenExplore, Society and ClickJade
    /// follow the same pattern.
    /// </summary>
    public void Mail()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.MAIL))
            return;

        UIGuideNoForceManage.DestroyInstance();
        _RPGManageDelegate.OpenPage(UIPageName.Mail);
    }

    /// <summary>
    /// ClickBtnReward toggles the reward list, so opening Sign while the list is open also closes
    /// it.
    /// </summary>
    public void Sign()
    {
        ClickBtnReward();

        _RPGManageDelegate.OpenPage(UIPageName.Sign);

        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenSign);
    }

    public void Store()
    {
        UIGuideNoForceManage.DestroyInstance();
        _RPGManageDelegate.OpenPage(UIPageName.Store, 2);
    }

    public void Daily()
    {
		
    }

    /// <summary>
    /// Needs both the router and main mission data. During the mission and stage guide steps, the
    /// guide pointer is moved onto the mission button and the force mask is raised before
    /// MissionClick runs, with the other menus closed first.
    /// </summary>
    public void Mission()
    {
        UIGuideNoForceManage.DestroyInstance();
		if(_RPGManageDelegate != null && Game.getGame()._playerInfo._mainMissionInfo != null)
		{  
		    PGGuideManage m = Game.getGame()._playerInfo._guideManage;
            if(m.CheckCurGuide(WSGuideType.MISSION_TALK) || 
                m.CheckCurGuide(WSGuideType.MISSION_BATTLE) ||
                m.CheckCurGuide(WSGuideType.STAGE_2) ||
                m.CheckCurGuide(WSGuideType.STAGE_3) ||
                m.CheckCurGuide(WSGuideType.STAGE_4))
            {
                UIGuideNewManage.ResetParent(_btnMainMission);
				UIGuideForceMaskManage.Show();
            }

            CloseFunOther();
            CloseRewardBtnList();
			_RPGManageDelegate.MissionClick();

            StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstClickMainMission);
		}
    }

    public void BranchMission()
    {
        UIGuideNoForceManage.DestroyInstance();

        PGGuideManage m = Game.getGame()._playerInfo._guideManage;
        if (m.CheckCurGuide(WSGuideType.MISSION_AWARD))
        {
            UIGuideNewManage.ResetParent(_btnBranchMission);
        }

        _RPGManageDelegate.OpenPage(UIPageName.BranchMission);

        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenMission);
    }

    public void Package()
    {
        UIGuideNoForceManage.DestroyInstance();

        if(_RPGManageDelegate != null)
        {
			_RPGManageDelegate.OpenPage(UIPageName.Package);
		}
    }

    public void Stage()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.STAGE_EQUIP))
            return;
        
        UIGuideNoForceManage.DestroyInstance();

		if(_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.HeroInstance);
		}
    }

    /// <summary>
    /// Reaching this page while the FAMOUS guide is active moves the pointer onto the button and
    /// reports the guide finished through SendGuideFinish.
    /// </summary>
    public void OpenFamous()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.FAMOUS))
            return;
        
        UIGuideNoForceManage.DestroyInstance();

        PGGuideManage m = Game.getGame()._playerInfo._guideManage;
        if (m.CheckCurGuide(WSGuideType.FAMOUS))
        {
            UIGuideNewManage.ResetParent(_btnFamous.gameObject);
            m.SendGuideFinish();
        }

        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.FamousGeneral);
        }
    }

    public void Tavern()
    {
        UIGuideNoForceManage.DestroyInstance();

		if(_RPGManageDelegate != null)
		{
            PGGuideManage m = Game.getGame()._playerInfo._guideManage;
            if (m.CheckCurGuide(WSGuideType.CARD_DRAW_1) || m.CheckCurGuide(WSGuideType.CARD_DRAW_2))
            {
                UIGuideNewManage.ResetParent(_btnDraw);
            }

			RPGManage rpgManage = _RPGManageDelegate;
			rpgManage.OpenPage(UIPageName.Tavern);
		
			StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenTavern);
		}
    }
	
	/// <summary>
	/// The Army page always opens with argument 2; the equip-related guide steps only add a pointer
	/// re-parent beforehand.
	/// </summary>
	public void Army()
	{
        UIGuideNoForceManage.DestroyInstance();
		if(_RPGManageDelegate != null)
		{
            PGGuideManage m = Game.getGame()._playerInfo._guideManage;
            if (m.CheckCurGuide(WSGuideType.ARMY_EDIT) || 
                m.CheckCurGuide(WSGuideType.CARD_UPGRADE) ||
                m.CheckCurGuide(WSGuideType.GENERAL_4))
            {
                UIGuideNewManage.ResetParent(_btnArmy);
            }

            if (m.CheckCurGuide(WSGuideType.ARMY_EQUIP) ||
                m.CheckCurGuide(WSGuideType.EQUIP_UPGRADE) ||
                m.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
            {
                UIGuideNewManage.ResetParent(_btnArmy);
                _RPGManageDelegate.OpenPage(UIPageName.Army, 2);
            }
            else
            {
                _RPGManageDelegate.OpenPage(UIPageName.Army, 2);
            }
			
			StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenArmy);
		}
    }

    /// <summary>
    /// Besides finishing the TECH guide, this sets _justFinishGuide on the guide manager. The
    /// analytics step is recorded even when no router is set.
    /// </summary>
    public void Technology()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.TECH))
            return;
            
        UIGuideNoForceManage.DestroyInstance();

        PGGuideManage m = Game.getGame()._playerInfo._guideManage;
        if(m.CheckCurGuide(WSGuideType.TECH))
        {
            UIGuideNewManage.ResetParent(_btnTech.gameObject);
            m.SendGuideFinish();
            m._justFinishGuide = true;
        }

		if(_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Technology);
		}        
        
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenTech);
    }
	
    public void AllCards()
    {
        UIGuideNoForceManage.DestroyInstance();

		if(_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.AllCards);
		}
    }

    public void OpenTask()
    {
        UIGuideNoForceManage.DestroyInstance();

        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.Stage);
        }
    }

    public void OpenSkyLadder()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.SKY_LADDER))
            return;

        UIGuideNoForceManage.DestroyInstance();

        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.GoToSkyLadder();
        }
    }

    /// <summary>
    /// Unlike the other handlers, the non-forced guide hint is removed after the page opens, not
    /// before.
    /// </summary>
    public void OpenExplore()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.EXPLORE))
            return;

        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenExplore();
        }

        UIGuideNoForceManage.DestroyInstance();
    }

    public void OpenFriend()
    {
        _RPGManageDelegate.OpenPage(UIPageName.Friend);
    }
	
	public void Manual()
	{
		_RPGManageDelegate.OpenPage(UIPageName.Manual);
	}

    public void OpenReconver()
    {
        _RPGManageDelegate.OpenPage(UIPageName.Reconver);
    }

    public void ChatChannel()
    {
        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.Chat);
        }
    }

    /// <summary>
    /// Raises the force mask and moves the guide pointer onto the NPC guide bar before passing the
    /// click to the router.
    /// </summary>
    public void ClickNpcGuide()
    {
        UIGuideForceMaskManage.Show();
        UIGuideNewManage.ResetParent(_npcGuideUI);

        _RPGManageDelegate.ClickNpcGuide();
    }

	/// <summary>
	/// Ignored while the tween component is enabled. During the FAMOUS, TECH and card-draw guides
	/// the menu may only be opened: a click while it is open returns, so the guide target stays
	/// reachable.
	/// </summary>
	public void Fun()
	{
		if (!_tweenFun.enabled)
		{
            WSGuideInfo info = Game.getGame()._playerInfo._guideManage._curGuide;
            if (info != null && 
                (info._type == WSGuideType.FAMOUS ||
                info._type == WSGuideType.TECH ||
                info._type == WSGuideType.CARD_DRAW_1 ||
                info._type == WSGuideType.CARD_DRAW_2))
            {
                if (_funShow == true)
                {
                    return;
                }

                UIGuideNewManage.ResetParent(_btnFun);
            }

            _funShow = !_funShow;

		    Hashtable args = new Hashtable();
		    args.Add("delay", _tweenFun.delay);
		    args.Add("time", _tweenFun.duration);
		    // _funShow has already been flipped, so true moves the menu to the tween's to position
		    // (open) and false moves it back to from (closed).
		    args.Add("position", _funShow ? _tweenFun.to : _tweenFun.from);
		    args.Add("islocal", true);
		    args.Add("easetype", iTween.EaseType.easeInOutQuad);
		    args.Add("oncompletetarget", this.gameObject);
		    args.Add("oncomplete", "FunFinish");
		    iTween.MoveTo(_tweenFun.gameObject, args);

            CloseFunOther();
            CloseRewardBtnList();
        }
	}

    public void FunBattle()
    {
        PGGuideManage m = Game.getGame()._playerInfo._guideManage;
        if(m.CheckCurGuide(WSGuideType.ARENA) || 
            m.CheckCurGuide(WSGuideType.STAGE_SPECIAL) ||
            m.CheckCurGuide(WSGuideType.STAGE_EQUIP) ||
            m.CheckCurGuide(WSGuideType.STAGE_ACTIVITY) ||
            m.CheckCurGuide(WSGuideType.FIEF) ||
            m.CheckCurGuide(WSGuideType.Tactics))
        {
            UIGuideNewManage.ResetParent(_btnFunBattle);
        }

        if(_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.InstanceOverview);
        }
    }

    /// <summary>
    /// Plays the NGUI tween forward to open and in reverse to close. During the FAMOUS guide the
    /// menu can only be opened, not closed.
    /// </summary>
    public void FunOther()
    {
        if (!_tweenFunOther.enabled)
        {
            WSGuideInfo info = Game.getGame()._playerInfo._guideManage._curGuide;
            if (info != null && info._type == WSGuideType.FAMOUS)
            {
                if (_funOtherShow == true)
                {
                    return;
                }

                UIGuideNewManage.ResetParent(_btnFunOther);
            }

            _funOtherShow = !_funOtherShow;
            _tweenFunOther.Play(_funOtherShow);

            CloseRewardBtnList();
        }
    }

    /// <summary>
    /// Closes with the animation through FunOther. While the FAMOUS guide is active, FunOther
    /// returns early on an open menu, so this call leaves it open.
    /// </summary>
    public void CloseFunOther()
    {
        if (_funOtherShow)
        {
            FunOther();
        }
    }

    /// <summary>
    /// Closes without animation by snapping to the tween's start position and rewinding the tween.
    /// </summary>
    void CloseFunOtherImmediately()
    {
        if (_funOtherShow)
        {
            _funOtherShow = false;
            _tweenFunOther.gameObject.transform.localPosition = _tweenFunOther.from;
            _tweenFunOther.ResetToBeginning();
        }
    }

    /// <summary>
    /// Shows "Over" when the main mission has no base data; the mission info object itself is read
    /// without a null check.
    /// </summary>
    public void updateMissionUI( )
    {
        WSMainMissionInfo missionRes = Game.getGame()._playerInfo._mainMissionInfo._baseData;

        if (_labelMission != null)
        {
            if (missionRes != null)
            {
                _labelMission.text = missionRes._name;
            }
            else
            {
                _labelMission.text = "Over";
            }
        }
    }

    /// <summary>
    /// State for the mission label marquee. _missionTweenFlag marks whether the label has just slid
    /// out, _flagflag alternates title and mission name, and _px holds the slide distance.
    /// </summary>
    private bool _missionTweenFlag = false;
    private TweenPosition _missionTween = null;
    private bool _flagflag = false;
    private float _px = 0;

    /// <summary>
    /// Called when the mission label tween finishes. The first call captures the tween and uses its
    /// to.x as the distance. After a slide out, the text is switched and the label slides back in
    /// immediately; after a slide in, it waits 3 s before sliding out.
    /// </summary>
    public void OnMisssionAnimationFinished(TweenPosition t)
    {
        if (_missionTween == null)
        {
            _missionTween = t;
            _px = _missionTween.to.x;
        }

        _missionTweenFlag = !_missionTweenFlag;

        // Drops any restart still queued so that only one is pending at a time.
        CancelInvoke("NextMissionAni");

        if (_missionTweenFlag == true)
        {
            _flagflag = !_flagflag;

            if (_flagflag == true)
            {
                _labelMission.text = Language.Get("主线任务");
            }
            else
            {
                updateMissionUI();
            }

            Invoke("NextMissionAni", 0f);
        }
        else
        {
            Invoke("NextMissionAni", 3f);
        }
    }

    /// <summary>
    /// With _px = -200, sliding in runs from (200,0,0) to the origin and sliding out from the
    /// origin to (-200,0,0); Abs makes the result independent of the sign of the captured value.
    /// </summary>
    void NextMissionAni()
    {
        if (_missionTween != null)
        {
            _missionTween.ResetToBeginning();

            if (_missionTweenFlag == true)
            {
                _missionTween.from = new Vector3(Mathf.Abs(_px), 0, 0);
                _missionTween.to = new Vector3(0, 0, 0);
            }
            else
            {
                _missionTween.from = new Vector3(0, 0, 0);
                _missionTween.to = new Vector3(-Mathf.Abs(_px), 0, 0);
            }

            _missionTween.Play(); 
        }
    }

    /// <summary>
    /// Reached from both the iTween oncomplete and the tween's callWhenFinished; it only refreshes
    /// the guide prompt after an opening move.
    /// </summary>
    void FunFinish()
    {
        Debug.Log("FunFinish");
        if (_funShow && _RPGManageDelegate != null)
        {
            SetGuideUI();
        }
    }

    void FunOtherFinish()
    {
        if (_funOtherShow && _RPGManageDelegate != null)
        {
            SetGuideUI();
        }
    }

    public void updateCityName(String name)
    {
        _labelCity.text = string.Empty;
    }

    public void updateHeadUI()
    {
        UIHeadManage headManage = _objHead.GetComponent<UIHeadManage>();
        headManage.UpdateUI();
    }

    public void UpdateArmyIconState(bool b)
    {
        Global.SetObjectUpdateState(_btnArmy,b);
    }

    /// <summary>
    /// Calls Show only when the requested state differs from the widget's current one.
    /// </summary>
    public void ShowAutoRouting(bool temp)
    {
        if (_autoRoutingUI._isShow != temp)
        {
            _autoRoutingUI.Show(temp);
        }
    }

    /// <summary>
    /// The NPC guide bar replaces the main mission button, with the name inserted into the
    /// localized template.
    /// </summary>
    public void ShowNpcGuideUI(string name)
    {
        _npcGuideUI.SetActive(true);
        _btnMainMission.SetActive(false);

        _npcGuideLadel.text = Language.Get("去找{0}", name);
    }

    public void HideNpcGuideUI()
    {
        _npcGuideUI.SetActive(false);
        _btnMainMission.SetActive(true);
    }

    public void OpenHelp()
    {
        CloseFunOther();
        CloseRewardBtnList();
        UIGuideNoForceManage.DestroyInstance();
        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenHelp();
        }
    }

    public void Society()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.SOCIETY))
        {
            return;
        }

        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.Society);
        }
    }
	
	public void Ranking()
	{
        if (_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Ranking, 1);
		}
	}

    public void Pyramid()
    {
        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.Pyramid);
        }
    }

    public void UpdateFirstCharge()
    {
        if (_firstCharge != null)
        {
            _firstCharge.RefreshUI();
        }
    }

    /// <summary>
    /// Once the first charge is done, this button opens the VIP intro page with argument 0 instead
    /// of the first-charge page.
    /// </summary>
    public void OpenFirstCharge()
    {
        if (Game.getGame()._playerInfo._activityInfo.isFirstChargeFinish())
        {
            _RPGManageDelegate.OpenPage(UIPageName.VIPIntro, 0);
        }
        else
        {
            _RPGManageDelegate.OpenPage(UIPageName.FirstCharge);
        }
    }

    public void OpenActivity()
    {
        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.Activity);
        }

        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenActivity);
    }

    public void OpenVipGift()
    {
        ClickBtnReward();

        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.VipGift);
        }
    }

	public void OpenGift()
	{
		ClickBtnReward();
		 
		if(_RPGManageDelegate != null)
		{
			_RPGManageDelegate.OpenPage(UIPageName.Gift);
		}
	}

    public void OpenActivitySeven()
    {
        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.ActivitySeven);
        }

        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstOpenNewServerParty);
    }

	public void HideAllTimeActivity()
	{
		_btnGift.SetActive(false);
        _btnVipGift.SetActive(false);
		_btnSeven.gameObject.SetActive(false);

        _btnTmpSkyladder.SetActive(false);

        _activityOnline.gameObject.SetActive(false);
        _activitySocietyBuff.SetActive(false);
	}

    public void ShowOneTimeActivity(GameObject obj, bool show)
    {
        SetOneGameObjectState(obj, show, _activityBtnPosInfo);
    }

    public void ShowOneRewardBtn(GameObject obj, bool show)
    {
        SetOneGameObjectState(obj, show, _rewardBtnPosInfo);
    }

    /// <summary>
    /// Show: an object already in a slot stays put. Otherwise it moves to the first free slot, and
    /// if no slot is free it is activated but not moved. Hide: the object's slot is cleared, then
    /// one pass shifts each occupied slot into the free slot just before it. Example with slots
    /// A,B,C holding x,y,z: hiding x moves y to A and then z to B, leaving C free.
    /// </summary>
    private void SetOneGameObjectState(GameObject obj, bool show, List<BtnPos> list)
    {
        NGUITools.SetActive(obj, show);
        if (show)
        {
            // Show活动
            bool flag = false;
            BtnPos tmp = null;
            
            foreach (BtnPos p in list)
            {
                if (obj == p.btn)
                {
                    flag = true;
                    break;
                }

                if (p.btn == null && tmp == null)
                {
                    tmp = p;
                }
            }

            if (!flag && tmp != null)
            {
                obj.transform.localPosition = tmp.pos;
                tmp.btn = obj;
            }
        }
        else
        {
            // Hide活动
            for (int i = 0; i < list.Count; i++)
            {
                BtnPos p = list[i];
                if (p.btn == obj)
                {
                    p.btn = null;
                }

                // The shift cascades within one pass because each moved button frees its own slot
                // for the button after it.
                if (p.btn != null && i - 1 >= 0)
                {
                    BtnPos next = list[i - 1];
                    if (next.btn == null)
                    {
                        next.btn = p.btn;
                        p.btn.transform.localPosition = next.pos;
                        p.btn = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Closes the secondary menu and flips the reward list.
    /// </summary>
    public void ClickBtnReward()
    {
        CloseFunOther();

        _isRewardBtnListOpen = !_isRewardBtnListOpen;
        SetRewardBtnListDisplay(_isRewardBtnListOpen);
    }

    public void CloseRewardBtnList()
    {
        if (_isRewardBtnListOpen)
        {
            ClickBtnReward();
        }
    }

    private void SetRewardBtnListDisplay(bool b)
    {
        NGUITools.SetActive(_RewardBtnList, b);
    }

    /// <summary>
    /// Places the online-reward button in an activity slot before initialising it with the end time
    /// and id.
    /// </summary>
    public void InitActivityOnline(long endTime, int curId)
    {
        ShowOneTimeActivity(_activityOnline.gameObject, true);

        _activityOnline.Init(endTime, curId);
    }

    public void UpdateActivityOnline()
    {
        _activityOnline.UpdateInfo();
    }

    public void ClickJade()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.JADE))
        {
            return;
        }
        
        if (_RPGManageDelegate != null)
        {
            _RPGManageDelegate.OpenPage(UIPageName.JADE);
        }
    }

    public void OpenFacebook()
    {
        Application.OpenURL(Global.eFunFacebookLink);
    }

    public void OpenFbShare()
    {
        _RPGManageDelegate.OpenPage(UIPageName.FbShare);
    }

    /// <summary>
    /// Shows the VTC rating text in a modal dialog.
    /// </summary>
    public void OpenRating()
    {
        WSMessageDlg.DoModal(VTCSDK._ratingStr, true);
    }
}
