/*
 * Shows one general's portrait, bars and status effects, and swaps the portrait for a skill icon
 * when an active skill becomes ready. UpdateStatus records the status and starts its visuals;
 * StopStatus undoes them. The _isCanSkill flag keeps the ready sound and icon swap from being
 * applied or removed twice. ShowCd hides the ready visuals but leaves the recorded status at
 * ActiveSkill. On Start the skill texture loads asynchronously and falls back to a shared icon.
 */
using System.Collections;
using UnityEngine;

public class UIBattleMainGeneralCell : MonoBehaviour
{
    public UISprite _icon;
    public UITexture _iconSkill;          // 技能图标
    public UISprite _frame;
    public UISprite _iconBackground;
    public GameObject _stars;
    public UISlider _sliderHp;
    public UISlider _sliderMorale;        // 斗志条
    public GameObject _skillObject;      // 技能对象
    public GameObject _vertigoObject;    // 眩晕
    public GameObject _silenceObject;    // 沉默
    public GameObject _skillClick;       // 技能发动点

    E_BattleGeneralsStatus _status;
    bool _inCd;
    bool _isCanSkill;

    /// <summary>
    /// Only x and y shake, since z is zero.
    /// </summary>
    Vector3 _shakeV = new Vector3(0.5f, 0.5f, 0.0f);

    void Start()
    {
        // The default Normal argument hides the skill icon and stops both the silence and vertigo
        // animations.
        StopStatus();
        Global.SetStar(_stars, 0);
        StartCoroutine(LoadSkillIcon());
    }

    IEnumerator LoadSkillIcon()
    {
        // The path comes from the portrait sprite name plus "_2", so _icon.spriteName must already
        // be set when Start runs.
        string skillName = "/package_image_icon/" + _icon.spriteName + "_2";
        PGResultObject mSpriteTextrue = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(mSpriteTextrue, skillName, ".png", typeof(Texture2D), true));
        if (_iconSkill != null)
        {
            if (mSpriteTextrue.Obj != null)
            {
                _iconSkill.mainTexture = mSpriteTextrue.Obj as Texture;
            }
            else
            {
                // If the general's own texture fails to load, a shared icon is loaded into the
                // same result object; if that also fails, the texture becomes null.
                skillName = "/package_image_icon/tong_yong_2";
                yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(mSpriteTextrue, skillName, ".png", typeof(Texture2D), true));
                _iconSkill.mainTexture = mSpriteTextrue.Obj as Texture;
            }
        }
    }

    /// <summary>
    /// 释放技能时调用，
    /// </summary>
    public void ShowCd()
    {
        if (_status == E_BattleGeneralsStatus.ActiveSkill)
        {
            _inCd = true;
            // If the skill was ready, this swaps back to the portrait and restarts the click
            // effect from its first frame.
            StopStatus(_status);
        }
    }
    void OnCdFinish()
    {
        if (_status == E_BattleGeneralsStatus.ActiveSkill)
        {
            _inCd = false;
            UpdateStatus(_status);
        }
    }

    public void StopStatus(E_BattleGeneralsStatus status = E_BattleGeneralsStatus.Normal)
    {
        switch (status)
        {
            case E_BattleGeneralsStatus.Normal:
                NGUITools.SetActive(_skillObject, false);
                NormalIcon();
                // Clearing the ready flag lets the next ActiveSkill update show the skill icon and
                // sound again.
                _isCanSkill = false;
                SPSilenceAni silenceNormalData = _silenceObject.GetComponent<SPSilenceAni>();
                silenceNormalData.Stop();
                SPVertigoAni vertigoNormalData = _vertigoObject.GetComponent<SPVertigoAni>();
                vertigoNormalData.Stop();
                break;
            case E_BattleGeneralsStatus.ActiveSkill:
                if (_isCanSkill)
                {
                    NormalIcon();
                    NGUITools.SetActive(_skillObject, false);
                    _skillClick.GetComponent<UITextureAnimationA>().Reset();
                    NGUITools.SetActive(_skillClick, true);
                    _isCanSkill = false;
                }
                break;
            // Stopping silence or vertigo touches only that animation and leaves the icon and
            // other effects alone.
            case E_BattleGeneralsStatus.Silence:
                SPSilenceAni silenceData = _silenceObject.GetComponent<SPSilenceAni>();
                silenceData.Stop();
                break;
            case E_BattleGeneralsStatus.Vertigo:
                SPVertigoAni vertigoData = _vertigoObject.GetComponent<SPVertigoAni>();
                vertigoData.Stop();
                break;
            case E_BattleGeneralsStatus.Death:
                break;
            default:
                break;
        }
    }

    public void UpdateStatus(E_BattleGeneralsStatus status)
    {
        // The status is recorded first, so ShowCd can later tell that ActiveSkill is current.
        _status = status;
        switch (status)
        {
            case E_BattleGeneralsStatus.Normal:
                StopStatus(E_BattleGeneralsStatus.Normal);
                break;
            case E_BattleGeneralsStatus.ActiveSkill:
                // Repeated ActiveSkill updates neither replay the sound nor shake the icon again.
                if (!_isCanSkill)
                {
                    NGUITools.SetActive(_skillObject, true);
                    SkillIcon();
                    _isCanSkill = true;
                }

                //新手引导
                if (!PGPlayerData.GetBool(PGPlayerData.KEY_FIRST_SKILL))
                {
                    UIGuideNoForceManage.Show(string.Empty, _icon.gameObject.transform.position, this.gameObject, true);
                    PGPlayerData.SetBool(PGPlayerData.KEY_FIRST_SKILL, true);
                }
                break;
            case E_BattleGeneralsStatus.Silence:
                SPSilenceAni silenceData = _silenceObject.GetComponent<SPSilenceAni>();
                silenceData.Play();
                break;
            case E_BattleGeneralsStatus.Vertigo:
                SPVertigoAni vertigoData = _vertigoObject.GetComponent<SPVertigoAni>();
                vertigoData.Play();
                break;
            case E_BattleGeneralsStatus.Death:
                // Death resets to the portrait, zeroes the bars and greys the icon; the morale
                // slider is optional, but the HP slider must be assigned.
                StopStatus(E_BattleGeneralsStatus.Normal);
                NormalIcon();
                if (_sliderMorale != null)
                {
                    _sliderMorale.value = 0;
                }
                _sliderHp.value = 0;
                NGUITools.SetGrey(_icon.gameObject, true, true);
                break;
            default:
                break;
        }
    }

    void NormalIcon()
    {
        if (_iconSkill != null)
        {
            _iconSkill.gameObject.SetActive(false);
        }
        _icon.gameObject.SetActive(true);
    }

    void SkillIcon()
    {
        // The ready sound plays once loaded, and the clip is released after it finishes playing.
        Object obj = PGResouceManage.Instance.InstantiateRes("/package_Sound_normal/common_skill_full", ".mp3", typeof(AudioClip), true);
        if (obj != null)
        {
            AudioClip clip = (AudioClip)(obj);
            SoundManage.PlaySound(clip, 1.0f, 1.0f);
            PGResouceManage.Instance.DestroyRes(obj, clip.length);
        }

        // Swaps the portrait for the skill icon and shakes its scale for 0.3 seconds.
        _iconSkill.gameObject.SetActive(true);
        _icon.gameObject.SetActive(false);
        iTween.ShakeScale(_iconSkill.gameObject, _shakeV, 0.3f);
    }
}
