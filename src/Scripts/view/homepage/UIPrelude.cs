/*
 * Plays an intro animation with a skip button and calls a finish callback when it ends. Init
 * stores the callback, creates the skip panel wired to ClickSkip and logs a start step. Update
 * watches animator layer 0, and once the clip has run past its end it disables the animator and
 * starts AutoFinish. Skipping fades the screen to half, speeds the animator up, fades back and
 * then fires the callback. Both paths null the callback after calling it, so it runs at most once.
 */
using UnityEngine;
using System.Collections;
using ixteTro;

public class UIPrelude : MonoBehaviour 
{
    public Animator _animator;
    OnDelegateWithNoArgs _finishDel;
    UISkipPanel _skipPanel;

    public void Init(OnDelegateWithNoArgs finishDel)
    {
        _finishDel = finishDel;

        GameObject skipPanel = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Public/UI_Skip_Panel");
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, skipPanel,
                                              null, UIRootManage.UIType.UI_TYPE_DEFAULT);
        _skipPanel = go.GetComponent<UISkipPanel>();
        _skipPanel.InitSimple(ClickSkip);

        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstBattlePreludeStart);//3.5开场动画的开始
    }

    void Update()
    {
        if (_animator && _animator.enabled)
        {
            // normalizedTime counts passes through the clip, so a value above 1 means the first
            // pass has finished.
            if (_animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
            {
                _animator.enabled = false;
                StartCoroutine(AutoFinish());
            }
        }
    }

    public void ClickSkip()
    {
        StartCoroutine(SkipAnim());
    }

    IEnumerator SkipAnim()
    {
        // A skip is ignored once the animator is disabled, because by then the animation has
        // finished and AutoFinish has taken over.
        if (_animator == null || !_animator.enabled)
        {
            yield break;
        }

        float time = 0.5f;
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0.5f, time);
        yield return new WaitForSeconds(time);

        if (_animator != null && _animator.enabled)
        {
            _animator.speed = 100;
        }
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0, time);
        yield return new WaitForSeconds(time);

        if (_finishDel != null)
        {
            _finishDel();
            _finishDel = null;
        }
    }

    IEnumerator AutoFinish()
    {
        if (_skipPanel != null)
        {
            _skipPanel.Close();
        }

        float time = 0.5f;
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0.5f, 0);
        yield return new WaitForSeconds(time);
        if (_finishDel != null)
        {
            _finishDel();
            _finishDel = null;
        }
        Close();
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(0, time);
    }

    void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject);
    }
}
