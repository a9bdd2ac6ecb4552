/*
 * Shows the sky-ladder result from an optional battle response and an optional drop result. A
 * click on the continue button or on the background runs the caller's callback and then destroys
 * the panel. Init must run first, because it stores the callback and wires up the clicks. A null
 * response blanks the score labels instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

// The result panel of a sky-ladder (real-time PvP) fight: won or lost, the ladder score before and
// after, the winning-streak bonus, the experience and the items dropped; any click goes on and closes it.
public class UI_Battle_Result_Skyladder : MonoBehaviour
{
    public GameObject _objWin;
    public GameObject _objLose;
    public UILabel _labelScore;
    public UILabel _labelScoreChange;
    public UILabel _labelStraightWin;
    public UILabel _labelExp;
    public UILabel _labelDescrip;
    public UIButton _btnContinue;
    public GameObject _btnBg;
    public List<UI_Drop_Result_Head> _headList = new List<UI_Drop_Result_Head>();

    private OnDelegateWithNoArgs _continueCallback;

    private void Close()
    {
        PGResouceManage.Instance.DestroyRes(this.gameObject);
    }

    public void Init(ixteTro.DropResult dropResult, OnDelegateWithNoArgs continueCallback, ixteTro.SkyLadderBattleResultResponse battleResp, bool isVictory)
    {
        _continueCallback = continueCallback;
        NGUITools.SetActive(_objWin, isVictory);
        NGUITools.SetActive(_objLose, !isVictory);

        if (battleResp != null)
        {
            // The change is current minus previous. A drop from 1200 to 1185 shows "-15" from the
            // number's own sign, a rise to 1230 shows "+30", and no change shows "+0".
            int change = battleResp.curScore - battleResp.preScore;
            SetText(_labelScore, battleResp.curScore.ToString());
            SetText(_labelScoreChange, (change >= 0 ? "+" : string.Empty) + change);
            SetText(_labelStraightWin, "+" + battleResp.straightWinScore);
            SetText(_labelExp, "+" + battleResp.experienceValue);
        }
        else
        {
            SetText(_labelScore, string.Empty);
            SetText(_labelScoreChange, string.Empty);
            SetText(_labelStraightWin, string.Empty);
            SetText(_labelExp, string.Empty);
        }

        // i counts the heads filled and is read after both loops. Filling stops at the shorter of
        // the drop list and _headList, so 5 drops with 4 heads shows only 4.
        int i = 0;
        if (dropResult != null)
        {
            List<DropItem> itemList = Game.getGame().GetDropList(dropResult, true, false, false, true);
            for (; i < itemList.Count && i < _headList.Count; ++i)
            {
                _headList[i].gameObject.SetActive(true);
                _headList[i].Init(itemList[i]);
            }
        }
        // Hides every head that filling did not reach. With 2 drops and 4 heads, heads 2 and 3 are
        // hidden; with no drop result, all of them are.
        for (int j = i; j < _headList.Count; ++j)
        {
            _headList[j].gameObject.SetActive(false);
        }
        // The "no items" text appears only when no head was filled, which also happens when drops
        // exist but _headList is empty.
        SetText(_labelDescrip, i > 0 ? string.Empty : Language.Get("此次战斗未获得物品"));

        if (_btnContinue != null)
        {
            WSUITools.GetOrAddUIButtonMessage(_btnContinue.gameObject, this.gameObject, "OnBtnClick");
        }
        if (_btnBg != null)
        {
            WSUITools.GetOrAddUIButtonMessage(_btnBg, this.gameObject, "OnBtnClick");
        }
    }

    void SetText(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    /// <summary>
    /// The callback runs before Close, while the panel still exists. Both buttons reach this method
    /// by the name "OnBtnClick".
    /// </summary>
    void OnBtnClick(GameObject obj)
    {
        if (_continueCallback != null)
        {
            _continueCallback();
        }
        Close();
    }
}
