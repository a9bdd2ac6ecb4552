/*
 * Arena rules popup. It shows the reward tier for the player's current rank, the best rank, the
 * reward tiers for ranks 1 to 9, and rule text loaded from a text asset. Init reads the tiers from
 * the shared reward container and starts LoadTxt, which loads the localized file at _txtPath
 * asynchronously and fills _labelRule when it arrives. Close plays the scale tween backward, waits
 * 0.3 seconds and then destroys the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 竞技场规则
public class UI_Normal_Pk_Rule : MonoBehaviour {

    public List<UI_Normal_Pk_Reward> _topList = new List<UI_Normal_Pk_Reward>();
    public UILabel _labelCur;
    public UI_Normal_Pk_Reward _curReward;
    public UILabel _labelMax;
    public UILabel _labelRule;
    public TweenScale _tweenScale;
    public string _txtPath;

    #region initialize

    public void Init(int curRank, int maxRank) {
        WSNormalPkDayRewardInfo curInfo = Game.getGame()._wsNormalPkDayRewardContainer.GetPrototype(curRank);
        // With no tier for the current rank, the current-reward label and the reward block are
        // left unchanged.
        if (curInfo != null) {
            // A tier without drops shows the no-reward text but is still passed to _curReward,
            // which then hides its icons.
            if (curInfo._dropInfo != null) {
                _labelCur.text = Language.Get("保持当前的排名（第{0}至第{1}名），可领奖励为：", 
                    curInfo._min.ToString(), 
                    curInfo._max.ToString());
            }else {
                _labelCur.text = Language.Get("您的当前排名为:{0},没有奖励", curRank.ToString());
                
            }
            _curReward.Init(curInfo);
        }
        _labelMax.text = maxRank.ToString();

        // Slot i shows the tier for rank i + 1, so slot 0 shows rank 1. The loop is capped at 9
        // and at the size of _topList, and a missing tier leaves its slot as it was.
        for (int i = 0; i < 9 && i < _topList.Count; i++) {
            WSNormalPkDayRewardInfo topInfo = Game.getGame()._wsNormalPkDayRewardContainer.GetPrototype(i + 1);
            if (topInfo != null) {
                _topList[i].Init(topInfo);
            }
        }

        StartCoroutine(LoadTxt());
    }

    #endregion

    #region callBack

    public void Close() {
        StartCoroutine(CloseViewDelay(0));
    }

    IEnumerator CloseViewDelay(int btIndex) {

        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);

        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnScaleAniFinished(Transform target) {
    }

    // 和显示相关
    IEnumerator LoadTxt() {
        if (!string.IsNullOrEmpty(_txtPath)) {
            string path = Language.GetFilePath(_txtPath);
            PGResultObject refRes = new PGResultObject();
            // Waiting on the nested load coroutine means refRes.Obj is filled before it is read
            // below.
            yield return StartCoroutine(
                            PGResouceManage.Instance.InstantiateRes(
                                            refRes,
                                            path,
                                            ".txt",
                                            typeof(TextAsset),
                                            true));
            TextAsset playerResource = (TextAsset)refRes.Obj;

            // An unset label or a failed load both leave the rule text unchanged.
            if (_labelRule != null && playerResource != null) {
                _labelRule.text = playerResource.text;
            }
        }
    }

    #endregion

}
