/*
 * Dialog for contributing to one society tech, either a normal tech or a war tech. RefreshBaseUI
 * shows the tech's name, its current and next level text, and the player's own contribution.
 * InitContribute sets up three option cells and a cooldown countdown. A click on a cell sends a
 * contribute request with the tech type, the tech id and the option id. RefreshUI redraws the
 * dialog from new detail, and Close notifies the owner before destroying the dialog.
 */
using UnityEngine;
using ixteTro;

public class UISocietyContribute : MonoBehaviour
{
    public GameObject _btnClose;
    public UILabel _labelTitle;
    public UILabel _labelCur;
    public UILabel _labelNext;
    public UILabel _labelCd;
    public UILabel _labelContribute;
    public UISocietyContributeCell _normalUI;
    public UISocietyContributeCell _betterUI;
    public UISocietyContributeCell _bestUI;

    /// <summary>
    /// At most one of these is non-null; each Init overload clears the other.
    /// </summary>
    private PGSocietyTechNormalInfo _normalInfo;
    private PGSocietyTechWarInfo _warInfo;
    /// <summary>
    /// Remaining cooldown seconds, decreased by one on each UpdateTime call.
    /// </summary>
    private int _cdLeftSeconds;
    /// <summary>
    /// When set, the countdown is drawn in red.
    /// </summary>
    private bool _cdForce;
    private OnDelegateWithNoArgs _closeDel;

    void Awake()
    {
        WSUITools.GetOrAddUIEventTrigger(_btnClose, this, "Close");
    }

    public void Init(PGSocietyTechNormalInfo normalInfo, SociatyContributeDetailInfo contributeInfo, OnDelegateWithNoArgs closeDel)
    {
        _normalInfo = normalInfo;
        _warInfo = null;
        _closeDel = closeDel;

        RefreshBaseUI();
        InitContribute(contributeInfo);
    }

    public void Init(PGSocietyTechWarInfo warInfo, SociatyContributeDetailInfo contributeInfo, OnDelegateWithNoArgs closeDel)
    {
        _warInfo = warInfo;
        _normalInfo = null;
        _closeDel = closeDel;

        RefreshBaseUI();
        InitContribute(contributeInfo);
    }

    public void RefreshUI(SociatyContributeDetailInfo contributeInfo)
    {
        RefreshBaseUI();
        InitContribute(contributeInfo);
    }

    private void RefreshBaseUI()
    {
        if (_normalInfo != null)
        {
            _labelTitle.text = _normalInfo._baseInfo._name;
            _labelCur.text = Language.Get("当前级别") + "：" + _normalInfo.GetCurDescripe();
            _labelNext.text = Language.Get("下一级别") + "：" + _normalInfo.GetNextDescripe();
        }
        else if (_warInfo != null)
        {
            _labelTitle.text = _warInfo._baseInfo._name;
            _labelCur.text = Language.Get("当前级别") + "：" + _warInfo.GetCurDescripe();
            _labelNext.text = Language.Get("下一级别") + "：" + _warInfo.GetNextDescripe();
        }
        PGSocietyShopInfo shopInfo = Game.getGame()._playerInfo._societyInfo._shopInfo;
        _labelContribute.text = Global.GetFormatNum(shopInfo._myContribute);
    }

    private void InitContribute(SociatyContributeDetailInfo contributeInfo)
    {
        if (_normalInfo != null)
        {
            // IsBeforeHalfLevel is passed to each cell to choose which gold cost it shows.
            _normalUI.Init(contributeInfo.normalId, ClickContribute, _normalInfo.IsBeforeHalfLevel());
            _betterUI.Init(contributeInfo.betterId, ClickContribute, _normalInfo.IsBeforeHalfLevel());
            _bestUI.Init(contributeInfo.bestId, ClickContribute, _normalInfo.IsBeforeHalfLevel());
        }
        else if (_warInfo != null)
        {
            _normalUI.Init(contributeInfo.normalId, ClickContribute, _warInfo.IsBeforeHalfLevel());
            _betterUI.Init(contributeInfo.betterId, ClickContribute, _warInfo.IsBeforeHalfLevel());
            _bestUI.Init(contributeInfo.bestId, ClickContribute, _warInfo.IsBeforeHalfLevel());
        }

        // Any earlier repeating timer is cancelled first, so repeated refreshes never run two
        // countdowns at once.
        CancelInvoke("UpdateTime");
        if (contributeInfo.cdFinishTime > 0)
        {
            // The countdown is drawn at once and then every second; for example, 90 seconds left
            // shows 90 now and 89 after one second.
            _cdLeftSeconds = (int)Game.getGame().GetLeftTime(contributeInfo.cdFinishTime).TotalSeconds;
            _cdForce = contributeInfo.isFull;
            UpdateTime();
            InvokeRepeating("UpdateTime", 1.0f, 1.0f);
        }
        else
        {
            // With no cooldown, UpdateTime sees zero and hides the label immediately.
            _cdLeftSeconds = 0;
            _cdForce = false;
            UpdateTime();
        }
    }

    private void ClickContribute(int contributeId)
    {
        if (_normalInfo != null)
        {
            Game.getGame().SendSocietyContributeDo(SociatyTechType.SociatyTechNormal, _normalInfo._id, contributeId);
        }
        else if (_warInfo != null)
        {
            Game.getGame().SendSocietyContributeDo(SociatyTechType.SociatyTechWar, _warInfo._id, contributeId);
        }
    }

    public void Close()
    {
        if (_closeDel != null)
        {
            _closeDel();
        }
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    /// <summary>
    /// Draws the current value and then decreases it. At zero or below it hides the label and stops
    /// the repeat, which also covers a finish time already in the past.
    /// </summary>
    private void UpdateTime()
    {
        if (_cdLeftSeconds > 0)
        {
            _labelCd.gameObject.SetActive(true);
            if (_cdForce)
            {
                _labelCd.text = "[FF0000]" + Global.FormatTimeCountdown(_cdLeftSeconds) + "[-]";
            }
            else
            {
                _labelCd.text = Global.FormatTimeCountdown(_cdLeftSeconds);
            }
            _cdLeftSeconds--;
        }
        else
        {
            _labelCd.text = string.Empty;
            _labelCd.gameObject.SetActive(false);
            CancelInvoke("UpdateTime");
        }
    }
}
