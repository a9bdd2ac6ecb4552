/*
 * Shows one combo skill button whose cooldown fill reflects how much morale is still missing.
 * UpdateMorale turns morale into a fill between 0 and 1. UpdateCd applies that fill and toggles
 * the ready effect. ShowOkAnim plays the ready tweens once on each change into the ready state,
 * with _isFull stopping replays. Init must run first, since it sets the skill and its morale cap.
 */
using UnityEngine;

public class UIBattleComboCell : MonoBehaviour
{
    public UISprite _icon;
    public UISprite _cd;
    public UILabel _labelName;
    public TweenPosition _tweenPos;
    public TweenAlpha _tweenAlpha;
    public GameObject _objEffect;

    WSComboSkillInfo _comboSkill;
    OnDelegateWithInt _clickDel;
    float _maxMorale;
    bool _isFull = false;

    public void Init(WSComboSkillInfo comboSkill, OnDelegateWithInt clickDel)
    {
        _comboSkill = comboSkill;
        _clickDel = clickDel;
        _maxMorale = _comboSkill._skillInfo._morale;
        _icon.spriteName = _comboSkill._icon;
        _labelName.text = string.Empty;
        // Morale 0 gives a full fill of 1, so the button starts not ready.
        UpdateMorale(0);
    }

    public void UpdateMorale(float morale)
    {
        // With a cap of 100, morale 30 gives a fill of 0.7, and morale 120 clamps to 0, which
        // means ready. A zero cap gives 0/0, which is NaN, and a NaN fill never counts as ready.
        float value = _maxMorale - morale;
        if (value < 0)
        {
            value = 0;
        }
        UpdateCd(value / _maxMorale);
    }

    /// <summary>
    /// 设置cd,用于引导强制释放技能
    /// </summary>
    /// <param name="value"></param>
    public void UpdateCd(float value)
    {
        _cd.fillAmount = value;
        if (_cd.fillAmount <= 0)
        {
            ShowOkAnim(true);
            _objEffect.SetActive(true);
        }
        else
        {
            ShowOkAnim(false);
            _objEffect.SetActive(false);
        }
    }

    public void ShowOkAnim(bool ok)
    {
        if (ok)
        {
            if (_isFull)
            {
                return;
            }
            _isFull = true;
            _labelName.text = _comboSkill._skillInfo._name;
            _tweenPos.ResetToBeginning();
            _tweenAlpha.ResetToBeginning();
            _tweenPos.Play();
            _tweenAlpha.Play();

            //新手引导
            if (!PGPlayerData.GetBool(PGPlayerData.KEY_FIRST_COMBO))
            {
                UIGuideNoForceManage.Show(string.Empty, _icon.gameObject.transform.position, this.gameObject, true);
                PGPlayerData.SetBool(PGPlayerData.KEY_FIRST_COMBO, true);
            }
        }
        else
        {
            _isFull = false;
        }
    }

    public void ClickRelease()
    {
        //新手引导
        UIGuideNoForceManage.DestroyInstance();

        // Clicks are ignored until the fill reaches zero; after a release the fill returns to
        // full.
        if (_cd.fillAmount <= 0)
        {
            if (_clickDel != null)
            {
                _clickDel(_comboSkill._id);
                UpdateMorale(0);
            }
        }
    }
}
