/*
 * Shows the stages of one tactics instance as squares and greys out the squares the player cannot
 * reach yet. A tap on a square sends that stage's id to the delegate given to init.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITacticsStagePanel : MonoBehaviour
{
    private OnDelegateWithInt _intDelegate;

    public List<UISquareItem> _squares = new List<UISquareItem>();

    public void Close()
    {
        UIRootManage.DelChild(gameObject);
    }

    public void init(WSTacticsInstance info, ixteTro.DestroyInstanceInfo dii, OnDelegateWithInt del)
    {
        _intDelegate = del;
        WSTacticsStageContainer sCont = Game.getGame()._wsTacticsStageContainer;
        List<WSTacticsStage> sList = sCont.GetPrototypeListByTacticsInstanceId(info._id);

        // Squares are matched to stages by position; squares beyond the stage count are left as
        // they are.
        for (int i = 0; i < _squares.Count; ++i)
        {
            UISquareItem block = _squares[i];
            if (sList.Count > i)
            {
                WSTacticsStage stage = sList[i];
                block.UpdateInfo(stage, stage._id, new OnDelegateWithInt(Click));
            }
        }

        // The squares up to the cleared count are active. Example: with 2 cleared stages, index is
        // 3, so squares 0–2 stay normal and squares from 3 on are grey. With no progress record,
        // only square 0 is active.
        int index = 1;
        if (dii != null)
        {
            index = dii.destroyStageIds.Count + 1;
        }

        for (int i = 0; i < _squares.Count; ++i)
        {
            UISquareItem block = _squares[i];
            NGUITools.SetGrey(block.gameObject, i >= index, false);
        }
    }

    private void Click(int n)
    {
        if (_intDelegate != null)
        {
            _intDelegate(n);
        }
    }

}
