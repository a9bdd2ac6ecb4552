/*
 * Lays out up to three combo-skill buttons and turns a press into the skill id the caller expects.
 * Init picks which fixed cells to use from the list length and gives each one a combo entry in
 * order. Clicks from the cells come back to ClickRelease, which maps the combo id to its _skillId
 * before calling the caller's delegate. Morale and guide updates go to every cell in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBattleCombo : MonoBehaviour
{
    public UIBattleComboCell _btnRight;
    public UIBattleComboCell _btnLeft;
    public UIBattleComboCell _btnTop;
    List<WSComboSkillInfo> _comboList = new List<WSComboSkillInfo>();
    OnDelegateWithInt _clickDel;
    List<UIBattleComboCell> _cellList = new List<UIBattleComboCell>();

    public void Init(List<WSComboSkillInfo> comboList, OnDelegateWithInt clickDel)
    {
        _comboList = comboList;
        _clickDel = clickDel;
        InitCellList();

        for (int i = 0; i < _comboList.Count && i < _cellList.Count; i++)
        {
            UIBattleComboCell cell = _cellList[i];
            cell.Init(_comboList[i], new OnDelegateWithInt(ClickRelease));
        }
    }

    /// <summary>
    /// One entry uses the right button; two use left then right; three use top, left, right. With
    /// any other count _cellList stays empty, so no cell is set up or updated.
    /// </summary>
    void InitCellList()
    {
        _cellList.Clear();
        if (_comboList.Count == 1)
        {
            _cellList.Add(_btnRight);
            _btnLeft.gameObject.SetActive(false);
            _btnTop.gameObject.SetActive(false);
        }
        else if (_comboList.Count == 2)
        {
            _cellList.Add(_btnLeft);
            _cellList.Add(_btnRight);
            _btnTop.gameObject.SetActive(false);
        }
        else if (_comboList.Count == 3)
        {
            _cellList.Add(_btnTop);
            _cellList.Add(_btnLeft);
            _cellList.Add(_btnRight);
        }
    }

    public void UpdateMorale(float morale)
    {
        foreach (UIBattleComboCell cell in _cellList)
        {
            cell.UpdateMorale(morale);
        }
    }

    /// <summary>
    /// The value goes straight to each cell as a fill fraction and skips the morale conversion.
    /// </summary>
    public void UpdateComboMoraleByGuide(float value)
    {
        foreach (UIBattleComboCell cell in _cellList)
        {
            cell.UpdateCd(value);
        }
    }

    //无ui引导情况下
    public void ClickRelease(int comboSkillId)
    {
        // Every entry with a matching id calls the delegate, so duplicate ids fire it more than
        // once.
        foreach (WSComboSkillInfo info in _comboList)
        {
            if (info._id == comboSkillId)
            {
                if (_clickDel != null)
                {
                    _clickDel(info._skillId);
                }
            }
        }
    }
}
