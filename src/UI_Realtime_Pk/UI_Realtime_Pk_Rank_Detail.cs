/*
 * Shows a pop-up with one ranked player's details, including officer heads and the sociaty text.
 * Tapping the mask closes it by playing the scale tween backward and destroying the object 0.3
 * seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UI_Realtime_Pk_Rank_Detail : MonoBehaviour 
{
    public GameObject _maskUI;

    public UISprite _icon;
    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelServer;
    public UILabel _labelRank;       
    public UILabel _labelScore;
    public UILabel _labelWin;
    public UILabel _labelPower;

    public GameObject _sociatyUI;
    public UILabel _labelSociaty;

    public TweenScale _tweenScale;
    public List<UI_General_Head_No_Name> _headList = new List<UI_General_Head_No_Name>();

    public void Init(SkyLadderRankInfo info)
    {
        _icon.spriteName = Game.getGame().GetPlayerIconByString(info.playerIcon);
        _labelLevel.text = info.playerLevel.ToString();
        _labelName.text = info.playerName;

        string serverName = LCClientConfig.Instance.GetServerName(info.serverId, true);
        if (!string.IsNullOrEmpty(serverName)) serverName += "：";
        _labelServer.text = serverName;

        _labelRank.text = info.playerRankOrder.ToString();
        _labelScore.text = info.score.ToString();
        _labelPower.text = info.playerPower.ToString();
        _labelWin.text = info.winCount.ToString() + " / " + (info.winCount + info.loseCount);

        // The head slots are filled in two passes: the first shows and fills slots while both
        // slots and officers remain, and the second hides the rest. Example: 5 slots and 3
        // officers show slots 0 to 2 and hide slots 3 and 4; officers beyond the slot count are
        // not shown.
        int count = 0;
        for (; count < _headList.Count && count < info.officerInfos.Count; count++)
        {
            _headList[count].gameObject.SetActive(true);
            _headList[count].Init(info.officerInfos[count]);
        }
        for (; count < _headList.Count; count++)
        {
            _headList[count].gameObject.SetActive(false);
        }

        // An empty sociaty string hides the whole sociaty section.
        if (info.sociaty.Equals(string.Empty))
        {
            _sociatyUI.SetActive(false);
        }
        else
        {
            _sociatyUI.SetActive(true);
            _labelSociaty.text = info.sociaty;
        }

        // Close is bound to the mask by its method name.
        WSUITools.GetOrAddUIButtonMessage(_maskUI, gameObject, "Close");
    }

    void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    //退出界面
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        // The wait gives the reversed tween time to play before the object is destroyed.
        yield return new WaitForSeconds(0.3f);
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }

    public void OnScaleAniFinished(Transform target)
    {

    }
}
