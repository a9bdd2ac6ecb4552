/*
 * Popup for when strength is short: shows purchases used, the recovery time per point, and
 * countdowns to the next point and to full. UpdateTime redraws these from a millisecond count the
 * caller supplies.
 */
using UnityEngine;
using System;

public class UI_Strength_Panel_Lack : MonoBehaviour {

    public UILabel _curTime;
    public UILabel _buyCount;
    public UILabel _nextTime;
    public UILabel _allTime;
    public UILabel _cdTime;

    private int _maxStrength;

    public void Init()
    {
        // The cap is read before the VIP check and is used later by UpdateTime.
        _maxStrength = Game.getGame()._playerInfo._curLevelInfo._maxStrength;
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        WSVIPInfoContainer VIPContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo VIPInfo = VIPContainer.GetPrototype(playerInfo._VIP);
        if (VIPInfo == null)
        {
            return;
        }
        _buyCount.text = playerInfo._buyStrengthCount + "/" + VIPInfo._buyStrengthCount;
        // The recovery time is in milliseconds; e.g. 360000 shows 6 minutes.
        _cdTime.text = Language.Get("{0}分钟", (playerInfo._strengthCdTime / 1000 / 60).ToString());
    }

    public void UpdateTime(long t)
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        _curTime.text = DateTime.Now.ToLongTimeString();
        long timeLeft = t;
        _nextTime.text = string.Format("{0:00}", timeLeft / 3600000) + ":" + string.Format("{0:00}", (timeLeft % 3600000) / 60000) + ":" + string.Format("{0:00}", (timeLeft % 60000) / 1000);
        // Adds the points still missing after the next one; e.g. cap 60, 57 points, a 360000 ms
        // recovery time and t of 125000 give 845000, shown as 00:14:05, while t alone shows
        // 00:02:05.
        timeLeft += (_maxStrength - playerInfo._dailyStrength - 1) * playerInfo._strengthCdTime;
        _allTime.text = string.Format("{0:00}", timeLeft / 3600000) + ":" + string.Format("{0:00}", (timeLeft % 3600000) / 60000) + ":" + string.Format("{0:00}", (timeLeft % 60000) / 1000);
    }

    public void Close()
    {
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0);
	}
}
