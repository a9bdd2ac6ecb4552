/*
 * Popup for when strength is full: shows purchases used against the VIP allowance and a clock that
 * updates every second.
 */
using UnityEngine;
using System;

public class UI_Strength_Panel_Full : MonoBehaviour {

    public UILabel _curTime;
    public UILabel _buyCount;

    public UI_Strength_Panel_Full() { }

    public void Init()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        WSVIPInfoContainer VIPContainer = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo VIPInfo = VIPContainer.GetPrototype(playerInfo._VIP);
        if (VIPInfo == null)
        {
            return;
        }
        _buyCount.text = playerInfo._buyStrengthCount + "/" + VIPInfo._buyStrengthCount;
        UpdateTime();
        // After this first immediate call, UpdateTime is invoked by name every second; with no VIP
        // info, the clock never starts.
        InvokeRepeating("UpdateTime", 1, 1);
    }

    private void UpdateTime()
    {
        _curTime.text = DateTime.Now.ToLongTimeString();
    }

    public void Close()
    {
		PGResouceManage.Instance.DestroyRes(this.gameObject, 0);
	}
}
