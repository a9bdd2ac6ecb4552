/*
 * Fills a level-up panel with before and after values for level, daily strength, card level cap
 * and strength cap, then starts its animation. The panel closes itself by reversing a scale tween
 * and then destroying the object.
 */
using UnityEngine;
using System.Collections;

public class UIRoleUpgrade : MonoBehaviour
{
    public UIChangeSpAnimOnce _anim;
    public UILabel _levelPre;
    public UILabel _levelAfter;
    public UILabel _strengthPre;
    public UILabel _strengthAfter;
    public UILabel _levelMaxPre;
    public UILabel _levelMaxAfter;
    public UILabel _strengthMaxPre;
    public UILabel _strengthMaxAfter;

    public TweenScale _tweenScale;
    public void Init(int afterLevel, int addStrength)
    {
        // The current _level and _dailyStrength are taken as the before values. For example, with
        // level 9, strength 50, afterLevel 10 and addStrength 5, the panel shows 9→10 and 50→55.
        PlayerInfo info = Game.getGame()._playerInfo;
        _levelPre.text = info._level.ToString();
        _levelAfter.text = afterLevel.ToString();
        _strengthPre.text = info._dailyStrength.ToString();
        _strengthAfter.text = (info._dailyStrength + addStrength).ToString();

        WSRoleUpgradeInfo pre = Game.getGame()._wsRoleUpgradeContainer.GetPrototype(info._level);
        WSRoleUpgradeInfo after = Game.getGame()._wsRoleUpgradeContainer.GetPrototype(afterLevel);
        _levelMaxPre.text = pre._cardLevelMax.ToString();
        _levelMaxAfter.text = after._cardLevelMax.ToString();
        _strengthMaxPre.text = pre._maxStrength.ToString();
        _strengthMaxAfter.text = after._maxStrength.ToString();

        _anim.StartAnim();
    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);

        // The 0.3 s wait lets the reversed scale tween play before the object is destroyed.
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnScaleAniFinished(Transform target)
    {

    }
}
