/*
 * Shows the player's daily strength as a "current/max" label, and while the label is long-pressed
 * shows one of two detail panels: a "lack" panel with a regeneration countdown, or a "full" panel.
 * The strength count and cooldown live in the shared PlayerInfo fields _dailyStrength,
 * _strengthCdTimeLeft and _lastSyncTime, which UpdateTime both reads and writes. StartTime must be
 * called to begin the once-per-second regeneration tick.
 */
using UnityEngine;

public class UI_Player_Data_Strength:MonoBehaviour {

    public UILabel _label;

    private UI_Strength_Panel_Full _fullScript;
    private UI_Strength_Panel_Lack _lackScript;

    public void OnLongPressBegin () {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        // The countdown panel is chosen only while strength is below the level's maximum.
        if (playerInfo._dailyStrength < playerInfo._curLevelInfo._maxStrength)
        {
            ShowNotFull();
        }
        else
        {
            ShowFull();
        }
    }

    public void OnLongPressEnd()
    {
        DestroyDetail();
    }

    private void ShowNotFull()
    {
		DestroyDetail();
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UI_Strength_Panel_Lack",
                                                        ".prefab", typeof(GameObject), false);
        GameObject obj = UIRootManage.AddChild(this.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        var script = obj.GetComponent<UI_Strength_Panel_Lack>();
        script.Init();
        _lackScript = script;

        // Fills the countdown at once rather than leaving it blank until the next tick.
        UpdateTime();
    }

    private void ShowFull()
    {
        DestroyDetail();
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UI_Strength_Panel_Full",
                                                        ".prefab", typeof(GameObject), false);
        GameObject obj = UIRootManage.AddChild(this.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        var script = obj.GetComponent<UI_Strength_Panel_Full>();
        script.Init();
        _fullScript = script;
    }

    private void DestroyDetail()
    {
        if (_lackScript != null)
        {
            _lackScript.Close();
        }

        if (_fullScript != null)
        {
            _fullScript.Close();
        }
    }

    private void UpdateLabel()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        _label.text = Global.GetFormatNum(playerInfo._dailyStrength) + "/" + playerInfo._curLevelInfo._maxStrength;
    }

    public void StartTime()
    {
        // Cancelling first keeps repeated StartTime calls from stacking several repeating timers.
        CancelInvoke("UpdateTime");
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        if (playerInfo._dailyStrength < playerInfo._curLevelInfo._maxStrength)
        {
            UpdateTime();
            InvokeRepeating("UpdateTime", 1, 1);
        }
    }

    private void UpdateTime()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;
        long currentTime = (long)(Time.realtimeSinceStartup * 1000);
        // Remaining cooldown is the stored cooldown minus the milliseconds elapsed since the last
        // sync. For example, with a cooldown of 360000, a sync at 10000 and now 70000, timeLeft is
        // 300000.
        long timeLeft = playerInfo._strengthCdTimeLeft - (currentTime - playerInfo._lastSyncTime);
        // Only one point is added per tick, even if more than one cooldown has elapsed.
        if (timeLeft < 0)
        {
            playerInfo._dailyStrength++;
            UpdateLabel();
            if (playerInfo._dailyStrength < playerInfo._curLevelInfo._maxStrength)
            {
                // Restarts the cooldown in milliseconds, the same unit as currentTime.
                playerInfo._strengthCdTimeLeft = 360000;
                playerInfo._lastSyncTime = (long)(Time.realtimeSinceStartup * 1000);
                timeLeft = playerInfo._strengthCdTimeLeft;
            }
            else
            {
                // Swaps to the full panel only if a lack panel had been opened.
                if (_lackScript != null)
                {
                    ShowFull();
                }
                CancelInvoke("UpdateTime");
                return;
            }
        }
		
		if(_lackScript != null)
        {
            _lackScript.UpdateTime(timeLeft);
        }
    }
}
