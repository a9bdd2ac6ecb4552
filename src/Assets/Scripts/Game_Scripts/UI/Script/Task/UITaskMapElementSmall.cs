/*
 * A small map node. It runs the shared star setup, greys its icon when the stage is unavailable,
 * and shows a flag once the stage has earned any star.
 */
using UnityEngine;

public class UITaskMapElementSmall : UITaskMapElement
{
    public GameObject _flag;
    public GameObject _icon;

    public void Init(PGStageInfo stage, bool isEnable, bool showArrow, OnDelegateWithInt clickDel)
    {
        base.Init(stage, isEnable, showArrow, clickDel);

        if (isEnable)
        {
            NGUITools.SetGrey(_icon, false, true);
        }
        else
        {
            NGUITools.SetGrey(_icon, true, true);
        }

        // A flag appears for any star count of at least 1. A count of 0 or below hides it.
        if(stage._star > 0)
        {
            _flag.SetActive(true);
        }
        else
        {
            _flag.SetActive(false);
        }
    }
}
