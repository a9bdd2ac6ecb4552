/*
 * Runs the victory screen for a battle. Init locks input and starts PlayAnim, which plays the star
 * reveal first (one shake per star), then fills in level, experience and drop rows and picks the
 * double-reward flag from the global BattleInfo. After that it calls the extra-window delegate and
 * unlocks clicks. A click on continue or the background then runs the continue callback and
 * destroys the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBattleResultWin : MonoBehaviour
{
    public UILabel _labelLevel;
    public UISlider _progressbar;
    public UILabel _labelExp;
    public UILabel _labelGold;
    public UIButton _btnContinue;
    public GameObject _btnBg;
    public UILabel _labelDescrip;
    public UIBattleResultWinStar _starTitle;
    public GameObject _objContent;
    public GameObject _doubleFlag;
    public GameObject _btnFacebook;

    private OnDelegateWithNoArgs _moreWindowDel;
    private OnDelegateWithNoArgs _shakeDel;
    private OnDelegateWithNoArgs _continueCallback;
    /// <summary>
    /// While true, OnBtnClick ignores clicks. It stays true from Init until the end of PlayAnim.
    /// </summary>
    private bool _clickLock = false;

    public List<UI_Drop_Result_Head> _headList = new List<UI_Drop_Result_Head>();

    private List<DropItem> _itemList = new List<DropItem>();

    //UI
    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }


    void Awake()
    {
        // Stars and content stay hidden until PlayAnim reveals them.
        _starTitle.gameObject.SetActive(false);
        _objContent.SetActive(false);
    }


    public void Init(ixteTro.DropResult dropResult, OnDelegateWithNoArgs continueCallback, OnDelegateWithNoArgs shakeDel, OnDelegateWithNoArgs moreWindowDel, int star = -1)
    {
        _clickLock = true;
        _shakeDel = shakeDel;
        _moreWindowDel = moreWindowDel;
        _continueCallback = continueCallback;
        WSUITools.GetOrAddUIButtonMessage(_btnContinue.gameObject, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnBg, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnFacebook, this.gameObject, "Share");
        // The share button is shown only for the two listed channels.
        NGUITools.SetActive(_btnFacebook, Global.Channel == ChannelType.Channel_eFun_iOS || Global.Channel == ChannelType.Android_Efun);

        StartCoroutine(PlayAnim(dropResult, star));
    }

    /// <summary>
    /// star defaults to -1, which hides the star title and skips the shake loop.
    /// </summary>
    IEnumerator PlayAnim(ixteTro.DropResult dropResult, int star = -1)
    {
        if (star >= 0)
        {
            _starTitle.gameObject.SetActive(true);
            _starTitle.Init(star);
        }
        else
        {
            _starTitle.gameObject.SetActive(false);
        }

        // Calls the shake delegate once per star, 0.6 s apart. With 3 stars, the content appears
        // after about 1.8 s.
        for (int i = 0; i < star; ++i)
        {
            yield return new WaitForSeconds(0.6f);
            if (_shakeDel != null)
            {
                _shakeDel();
            }
        }

        _objContent.SetActive(true);

        int i1 = 0;

        //player
        PlayerInfo player = Game.getGame()._playerInfo;
        _labelLevel.text = "Lv." + player._level;
        _labelExp.text = "+0";
        _labelGold.text = "+0";
        int maxExp = Game.getGame()._wsRoleUpgradeContainer.GetMaxExp(player._level + 1);
        // Fill is the current experience over the requirement for the next level. Example: 50 /
        // 200 gives 0.25.
        _progressbar.value = (float)(player._curExp) / maxExp;

        //item
        if (dropResult != null)
        {
            _itemList = Game.getGame().GetDropList(dropResult, true, false, false, true);

            // Fills heads with drop items up to whichever list is shorter. i1 carries on into the
            // next loop, so only the unused heads are hidden. With no drop result, i1 stays 0 and
            // every head is hidden.
            for (i1 = 0; i1 < _itemList.Count && i1 < _headList.Count; ++i1)
            {
                _headList[i1].Init(_itemList[i1]);
            }

            if (dropResult.roleExp > 0)
            {
                _labelExp.text = "+" + dropResult.roleExp;
            }
            if (dropResult.cardSoul > 0)
            {
                _labelGold.text = "+" + dropResult.cardSoul;
            }
        }
        for (; i1 < _headList.Count;++i1)
        {
            _headList[i1].gameObject.SetActive(false);
        }

        // The first head being active means at least one item was shown, so the no-items text is
        // shown only when nothing dropped.
        if (_headList[0].gameObject.activeSelf)
        {
            _labelDescrip.text = string.Empty;
        }
        else
        {
            _labelDescrip.text = Language.Get("此次战斗未获得物品");
        }

        BattleInfo battleInfo = Game.getGame()._battleInfo;
        switch (battleInfo._type)
        {
            case BattleType.PVE_NORMAL:
                {
                    //普通副本中
                    switch (battleInfo._stageType)
                    {
                        case ixteTro.StageType.commonStage:
                            //普通副本
                            NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleCommonStage());
                            break;
                        case ixteTro.StageType.eliteStage:
                            //精英副本
                            NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleEliteStage());
                            break;
                        case ixteTro.StageType.heroStage:
                            //英雄传
                            NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleHeroStageStage());
                            break;
                        case ixteTro.StageType.destroyStage:
                            //番外传
                            NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleTacticsInstance());
                            break;
                        default:
                            NGUITools.SetActive(_doubleFlag, false);
                            break;
                    }
                }
                break;

            case BattleType.PVE_PROVING:
                {   //试练
                    NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleProvingStage());
                }
                break;

            default:
                NGUITools.SetActive(_doubleFlag, false);
                break;
        }

        // After the content appears, the extra-window delegate runs after 0.5 s. Clicks unlock two
        // frames after that.
        yield return new WaitForSeconds(0.5f);

        if (_moreWindowDel != null)
        {
            _moreWindowDel();
        }

        yield return null;
        yield return null;

        _clickLock = false;
    }

    void OnBtnClick(GameObject obj)
    {
        if (_clickLock)
        {
            return;
        }
        // Only the continue button and the background run the continue callback. The screen closes
        // after any click that passes the lock.
        if (_btnContinue.gameObject == obj || _btnBg == obj)
        {
            _continueCallback();
        }

        Close();
    }

    void Share()
    {
        SDKManage.getInstance().ShareFacebook();
    }
}
