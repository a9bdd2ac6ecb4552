/*
 * A medium map node. It runs the shared star setup, then greys its icon when the stage is
 * unavailable and restores its colour when it is available.
 */
using UnityEngine;

public class UITaskMapElementMedium : UITaskMapElement
{
    public GameObject _icon;

    public void Init(PGStageInfo stage, bool isEnable, bool showArrow, OnDelegateWithInt clickDel)
    {
        base.Init(stage, isEnable, showArrow, clickDel);

        if(isEnable)
        {
            NGUITools.SetGrey(_icon, false, true);
        }
        else
        {
            NGUITools.SetGrey(_icon, true, true);
        }
    }
}
