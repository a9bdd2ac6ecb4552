/*
 * One fief slot on the map, drawn by state: locked, open with its NPC undefeated, idle, growing or
 * ripe. Init sets the grey tint, bubble, seed icon, idle tag and fire marker from the fief data,
 * and keeps its own copy of the remaining time. A click follows the same branches: a level
 * message, the NPC popup, seed selection, the growing-detail popup, or the gain delegate for a
 * ripe seed. A countdown ticks every second while the slot is enabled, and once it reaches zero
 * the next click harvests instead of opening the detail.
 */
using UnityEngine;

public class UI_Fief_Item : MonoBehaviour
{
    public GameObject _logoObj;
    public UILabel _labelName;
    public GameObject _bubbleObj;
    public UISprite _spIcon;
    public UILabel _labelValue;
    public GameObject _idleTag;
    public GameObject _fireObj;

    private PGFiefItem _fiefItem;
    private OnDelegateWithInt _startNpcFightDel;
    private OnDelegateWithInt _gainDel;
    private OnDelegateWithInt _seedDel;
    /// <summary>
    /// Local countdown in milliseconds; it ticks on its own, apart from _fiefItem._leftTime, and
    /// OnBtnClick reads this copy to tell growing from ripe.
    /// </summary>
    private long _leftTime;

    public void Init(PGFiefItem fiefItem, OnDelegateWithInt startNpcBattleDel, OnDelegateWithInt gainDel,OnDelegateWithInt seedDel)
    {
        _fiefItem = fiefItem;
        _startNpcFightDel = startNpcBattleDel;
        _gainDel = gainDel;
        _seedDel = seedDel;

        _fireObj.SetActive(false);
        _labelName.text = _fiefItem._baseInfo._name;
        if (_fiefItem._isOpen)
        {
            NGUITools.SetGrey(gameObject, false, true);
            _labelName.color = new Color(1, 1, 0);
            // The bubble shows only after the fief's NPC has been beaten; a seedId above zero
            // means something is planted.
            if (_fiefItem._isNpcDefeated)
            {
                _bubbleObj.SetActive(true);
                if (_fiefItem._seedId > 0)
                {
                    _spIcon.gameObject.SetActive(true);
                    _spIcon.spriteName = _fiefItem.SeedInfo._resultSpriteName;
                    _idleTag.SetActive(false);
                    if (_fiefItem._leftTime > 0)
                    {
                        // _leftTime is assigned only here, so a ripe fief leaves it at its
                        // previous value, which is zero on a fresh component. Calling UpdateTime
                        // at once shows the countdown without waiting a second, and also lowers
                        // _leftTime by 1000.
                        _leftTime = _fiefItem._leftTime;
                        UpdateTime();
                    }
                    else 
                    {
                        _labelValue.text = _fiefItem._output.ToString();
                        // A ripe fief with a positive rob count shows the fire marker.
                        if (_fiefItem._robCount > 0)
                        {
                            _fireObj.SetActive(true);
                        }
                    }
                }
                else
                {
                    _spIcon.gameObject.SetActive(false);
                    _labelValue.text = string.Empty;
                    _idleTag.SetActive(true);
                }
            }
            else
            {
                _bubbleObj.SetActive(false);
            }
        }
        else
        {
            NGUITools.SetGrey(gameObject,true,true);
            _labelName.color = Color.gray;
            _bubbleObj.SetActive(false);
        }
        WSUITools.GetOrAddUIButtonMessage(_logoObj,gameObject, "OnBtnClick");
    }

    void OnBtnClick()
    {
        if (_fiefItem._isOpen)
        {
            if (_fiefItem._isNpcDefeated)
            {
                if (_fiefItem._seedId > 0)
                {
                    if (_leftTime > 0)
                    {
                        ShowDetailUI();
                    }
                    else
                    {
                        _gainDel(_fiefItem._id);
                    }
                }
                else
                {
                    ShowSeedSelectUI();
                }
            }
            else
            {
                PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
                // If the fief guide is on step 3, its hint is removed and the guide moves to step
                // 4; StartNpcBattle clears the hint again at step 4.
                if (guideManage.CheckCurGuide(WSGuideType.FIEF, 3))
                {
                    UIGuideNoForceManage.DestroyInstance();
                    guideManage.SetStep(4);
                }
                ShowNpcUI();
            }
        }
        else 
        {
            WSMessageDlg.DoModal(Language.Get("君主等级达到{0}级开启",_fiefItem._baseInfo._openLevel.ToString()), true);
        }
    }
    void ShowNpcUI()
    {
        // The popup gets StartNpcBattle, which passes this fief's id to the delegate given to
        // Init.
        GameObject goRes = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Popup", ".prefab", typeof(GameObject), false);
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, goRes, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UI_Fief_Popup cs = go.GetComponent<UI_Fief_Popup>();
        cs.Init(_fiefItem, StartNpcBattle);
    }
    void ShowSeedSelectUI()
    {
        if (_fiefItem != null && _seedDel != null)
        {
            _seedDel(_fiefItem._id);
        }
    }
    void ShowDetailUI()
    {
        GameObject goRes = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Detail", ".prefab", typeof(GameObject), false);
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, goRes, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Child);
        UI_Fief_Detail cs = go.GetComponent<UI_Fief_Detail>();
        // Passes the current countdown and ShowSeedSelectUI, so the detail's change button opens
        // seed selection for this fief.
        cs.Init(_fiefItem, _leftTime, ShowSeedSelectUI);
    }

    void StartNpcBattle()
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.FIEF, 4))
        {
            UIGuideNoForceManage.DestroyInstance();
        }

        if (_startNpcFightDel != null && _fiefItem != null)
        {
            _startNpcFightDel(_fiefItem._id);
        }
    }

    public void OnEnable()
    {
        // Starts after one second, since Init's own UpdateTime call has already drawn the first
        // value.
        InvokeRepeating("UpdateTime",1f,1f);
    }

    public void OnDisable()
    {
        CancelInvoke("UpdateTime");
    }

    void UpdateTime()
    {
        if (_labelValue != null && _fiefItem != null && _fiefItem._seedId > 0)
        {
            if (_leftTime > 0)
            {
                _labelValue.text = string.Empty + string.Format("{0:00}", _leftTime / (3600000)) + ":" + string.Format("{0:00}", (_leftTime % 3600000) / 60000) + ":" + string.Format("{0:00}", (_leftTime % 60000) / 1000);
                _leftTime -= 1000;
            }
            else
            {
                // At zero the label switches to the output amount.
                _labelValue.text = _fiefItem._output.ToString();
            }
        }
    }
}
