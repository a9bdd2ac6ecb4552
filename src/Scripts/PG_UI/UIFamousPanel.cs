/*
 * Drives the famous-general screen: Init wires the tab, back and rule buttons, hides the upgrade
 * panel and asks the server for all famous data, and only when the FAMOUS_ALL reply succeeds does
 * OpenTag select the tab kept in _openTag. The All tab shows per-faction progress and bonuses from
 * PGFamousInfo, while a faction tab fills _unitLine, whose square clicks hand a PGFamousItem to
 * _upgradeScript. Upgrade replies copy the new level and experience into the stored item and
 * refresh the line's totals, and the FAMOUS guide pointer is moved along as tabs and squares are
 * clicked.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ixteTro;


public class UIFamousPanel : UIBase 
{
    public UIButton _btnBack;
    public GameObject _btnAll;
    public GameObject _btnWei;
    public GameObject _btnShu;
    public GameObject _btnWu;
    /// <summary>
    /// Currently selected tab button; null until the first tab opens, so the first click is never
    /// skipped.
    /// </summary>
    private GameObject _lastBtn;
    public GameObject _btnRule;
    public GameObject _overview;
    public UIFamousLineUnit _unitLine;
    public UIFamousUpgradePanel _upgradeScript;
    public UIFamousPanelItem _weiUI;
    public UIFamousPanelItem _shuUI;
    public UIFamousPanelItem _wuUI;
    public UILabel _title;
    /// <summary>
    /// Bonus labels read by InitUI by index (0 Wei, 1 Shu, 2 Wu), so at least three entries are
    /// needed.
    /// </summary>
    public List<UILabel> _labelList = new List<UILabel>();

	/// <summary>
	/// Holds Init's del2, not its closeDelegate, which goes to InitBase instead; Close calls it
	/// with 0.
	/// </summary>
	private OnDelegateWithInt _closeDelegate;
	
	private OPEN _openTag =OPEN.All ;
	
	public enum OPEN
	{
		Wei = 1,
		Shu =2,
		Wu=3,
		All=4,
	}

    /// <summary>
    /// Refreshes the two famous activity missions, notifies _closeDelegate and asks for fresh
    /// player info, then runs base.Close before destroying this object through the resource
    /// manager.
    /// </summary>
    public override void Close()
    {
        Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Famous_Count, 0);
        Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Famous_Level, 0);
        
         
        if (_closeDelegate != null)
        { 
			_closeDelegate(0);
        }     
        Game.getGame().SendRequestPlayerInfo(false);

        base.Close();
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    void Start()
    {
    
    }
	
	public void Init(int tag, OnDelegateWithInt closeDelegate, RPGManage del, OPEN open = OPEN.All, OnDelegateWithInt del2 = null  )
	{
        InitBase(tag, closeDelegate);
        // Stored now because no tab is selected until the reply to SendFamousAll reaches
        // OnReceiveEvent, which opens this one.
        _openTag = open;
		_closeDelegate = del2;
        // The upgrade panel's buttons and table are wired before it is hidden; Disappear slides it
        // out and turns off its model camera.
        _upgradeScript.init();
        _upgradeScript.Disappear();

        // Button messages are dispatched by method name, so Close, OnTagBtnClick and Rule must
        // keep these exact names.
        WSUITools.GetOrAddUIButtonMessage(_btnBack.gameObject, gameObject, "Close");

        WSUITools.GetOrAddUIButtonMessage(_btnAll, gameObject, "OnTagBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnWei, gameObject, "OnTagBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnShu, gameObject, "OnTagBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnWu, gameObject, "OnTagBtnClick");

        WSUITools.GetOrAddUIButtonMessage(_btnRule, gameObject, "Rule");

        Game.getGame().SendFamousAll();

        SetGuideUI();
    }

    private void SetGuideUI()
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        if (guideMgr.CheckCurGuide(WSGuideType.FAMOUS))
        {
            // While the FAMOUS guide is active, its pointer starts on the Shu tab, and
            // OnTagBtnClick later moves it to a general.
            UIGuideNewManage.Show(string.Empty, _btnShu);
        }
    }
	
	private void OpenTag(OPEN o)
	{
		switch ( o)
		{
			case OPEN.All :
                OnTagBtnClick(_btnAll);
				break ;
			case OPEN.Wei:
                OnTagBtnClick(_btnWei);
				break;
			case OPEN.Shu:
                OnTagBtnClick(_btnShu);
				break;
			case OPEN.Wu:
                OnTagBtnClick(_btnWu);
				break;
			// Any value outside the enum falls back to the All tab.
			default:
                OnTagBtnClick(_btnAll);
				break;
		}
	}


    private void OnTagBtnClick(GameObject sender)
    {
        // Clicking the tab that is already selected does nothing, so the view is not rebuilt.
        if (sender == _lastBtn)
        {
            return;
        }

        // Selects the new button before deselecting the previous one; each tab button needs a
        // UIButtonSelect component.
        UIButtonSelect buttonSelect = sender.GetComponent<UIButtonSelect>();
        buttonSelect.Select = true;
        if (_lastBtn != null)
        {
            buttonSelect = _lastBtn.GetComponent<UIButtonSelect>();
            buttonSelect.Select = false;
        }
        _lastBtn = sender;

        if (sender == _btnAll)
        {
            // All tab: shows the overview, refreshes it from current data and slides the upgrade
            // panel away.
            _overview.SetActive(true);
            _unitLine.gameObject.SetActive(false);
            InitUI();
            _upgradeScript.Disappear();
        }
        else if (sender == _btnWei) 
        {
            _overview.SetActive(false);
            _unitLine.gameObject.SetActive(true);
            _title.text = Language.Get("魏国名将");
            _unitLine.UpdateInfo(WSFamousType.WEI, ClickSquareCallback); 
        }
        else if (sender == _btnShu)
        {
            _overview.SetActive(false);
            _unitLine.gameObject.SetActive(true);
            _title.text = Language.Get("蜀国名将");
            _unitLine.UpdateInfo(WSFamousType.SHU, ClickSquareCallback);
            // During the FAMOUS guide the pointer moves from the Shu tab to one general in the
            // line; with no general to point at, the guide step is finished instead.
            PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
            if (guideMgr.CheckCurGuide(WSGuideType.FAMOUS))
            {
                UIGuideNewManage.ResetParent(_btnShu);
                GameObject go = _unitLine.GetOneFamousGeneral();
                if (go != null)
                {
                    UIGuideNewManage.Show(string.Empty, go);
                }
                else
                {
                    guideMgr.FinishCurGuide();
                }
            }
        }
        else if (sender == _btnWu)
        {
            _overview.SetActive(false);
            _unitLine.gameObject.SetActive(true);
            _title.text = Language.Get("吴国名将");
            _unitLine.UpdateInfo(WSFamousType.WU, ClickSquareCallback);
        }
	}

    private void Rule()
    {
        Game.getGame().ShowRuleUI("rule_famous", null);
    }

    /// <summary>
    /// Fills the three faction bars and bonus labels; bonuses print with one decimal and a plus
    /// sign, e.g. 2.5 becomes "+2.5" and 3 becomes "+3.0".
    /// </summary>
    private void InitUI()
    {
        PGFamousInfo info = Game.getGame()._playerInfo._famousInfo;
        _weiUI.Init(info.GetProgress(WSFamousType.WEI));
        _shuUI.Init(info.GetProgress(WSFamousType.SHU));
        _wuUI.Init(info.GetProgress(WSFamousType.WU));

        float addWei = info.GetAddByType(WSFamousType.WEI);
        float addShu = info.GetAddByType(WSFamousType.SHU);
        float addWu = info.GetAddByType(WSFamousType.WU);

        UILabel label = _labelList[0];
        label.text = "+" + string.Format("{0:F1}", addWei);
        label = _labelList[1];
        label.text = "+" + string.Format("{0:F1}", addShu);
        label = _labelList[2];
        label.text = "+" + string.Format("{0:F1}", addWu);
    }

    private void ClickSquareCallback(PGFamousItem item)
    {
        PGGuideManage guideMgr = Game.getGame()._playerInfo._guideManage;
        // Re-parents the guide pointer before the upgrade panel opens; UpdateInfo ends with
        // Appear, which slides the panel in.
        if (guideMgr.CheckCurGuide(WSGuideType.FAMOUS))
        {
            UIGuideNewManage.ResetParent(_unitLine.GetOneFamousGeneral());
        }

        _upgradeScript.UpdateInfo(item);
    }

    #region 请求过程相关

    /// <summary>
    /// Server replies reach this panel only while it is enabled.
    /// </summary>
    public void OnEnable()
    {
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
            case CMD.FAMOUS_ALL:        //查看所有武将类型接口
                FamousAllResponse response = Serializer.Deserialize<FamousAllResponse>(Game.BytesToStream(data));
                // A state of 0 means success; any other state shows the server's message, and no
                // tab opens.
                if (response.messageResponse.state == 0)
                {
                    OpenTag(_openTag);
                }
                else
                {
                    WSMessageDlg.DoModal(response.messageResponse.msg, true);
                }
                break;
            case CMD.FAMOUS_UPGRADE:    //武将升级接口
                FamousUpgradeResponse upgradeResponse = Serializer.Deserialize<FamousUpgradeResponse>(Game.BytesToStream(data));
                // Upgrade failures are not reported here; UIFamousUpgradePanel handles the same
                // commands and shows the message.
                if (upgradeResponse.messageResponse.state == 0)
                { 
                    PlayerInfo player = Game.getGame()._playerInfo;

                    // Copies the new level and experience into the item with the replied id, then
                    // refreshes the line's addition totals.
                    PGFamousItem item = player._famousInfo.GetItem(upgradeResponse.famousInfo.id);
                    item._level = upgradeResponse.famousInfo.level;
                    item._curExp = upgradeResponse.famousInfo.curExp;

                    _unitLine.UpdateAddition();
                }
                break;
            case CMD.FAMOUS_QUICK_UPGRADE:   //武将一键升级接口
                FamousUpgradeYiJianResponse quickResponse = Serializer.Deserialize<FamousUpgradeYiJianResponse>(Game.BytesToStream(data));
                if (quickResponse.messageResponse.state == 0)
                {
                    PlayerInfo player = Game.getGame()._playerInfo;

                    PGFamousItem item = player._famousInfo.GetItem(quickResponse.famousInfo.id);
                    item._level = quickResponse.famousInfo.level;
                    item._curExp = quickResponse.famousInfo.curExp;

                    _unitLine.UpdateAddition();
                }
                break;
        }
    }

    #endregion
}
