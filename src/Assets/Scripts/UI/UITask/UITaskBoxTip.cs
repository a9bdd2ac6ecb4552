/*
 * Fills three reward rows (normal, better, best) for an instance, each row with its own required
 * count and drop id from the instance's base info.
 */
using UnityEngine;

public class UITaskBoxTip : MonoBehaviour 
{
    public UITaskBoxTipItem _normalUI;
    public UITaskBoxTipItem _betterUI;
    public UITaskBoxTipItem _bestUI;

    public void Init(PGInstanceInfo instanceInfo)
    {
        WSInstanceInfo inst = instanceInfo._baseInfo;

        _normalUI.Init(inst._commonNeedNum, inst._commonDropID);
        _betterUI.Init(inst._advanceNeedNum, inst._advanceDropID);
        _bestUI.Init(inst._perfectNeedNum, inst._perfectDropID);
    }

    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }
}
