/*
 * Plays a scale tween on a reward box. When the tween finishes large enough, it shows the award
 * screen with the stored drops, then runs the caller's callback and destroys itself.
 */
using UnityEngine;

public class UITaskBoxEffect : MonoBehaviour
{
    public TweenScale _tweenScale;

    private ixteTro.AwardResponse _resp;
    private OnDelegateWithNoArgs _awardDel;

    public void Init(ixteTro.AwardResponse resp, OnDelegateWithNoArgs awardDel)
    {
        _resp = resp;
        _awardDel = awardDel;
        _tweenScale.Play();
    }

    public void OnScaleFinish(Transform target)
    {
        // The award UI opens only when the tween ends with an x scale above 0.8; finishes at
        // smaller scales do nothing.
        if(target.localScale.x > 0.8f)
        {
            Game.getGame().ShowAwardUI(Language.Get("星级奖励"), _resp.dropResults, new OnDelegateWithNoArgs(AwardBack));
        }
    }

    private void AwardBack()
    {
        if (_awardDel != null)
        {
            _awardDel();
        }

        Close();
    }

    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

}
