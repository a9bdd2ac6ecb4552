/*
 * Shows another player's card: icon, level, name, society with an optional role suffix, power, and
 * heads for their generals. Close runs the callback stored by Init, then destroys the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoleDetailPanel : MonoBehaviour
{
    public UISprite _spIcon;

    public UILabel _labelLevel;
    public UILabel _labelName;
    public UILabel _labelSociety;
    public UILabel _labelPower;

    public List<UI_General_Head_No_Name> _headList = new List<UI_General_Head_No_Name>();

    private OnDelegateWithNoArgs _closeDel;

    public void Init(ixteTro.RoleOtherCardInfoResponse resp, OnDelegateWithNoArgs closeDel)
    {
        _closeDel = closeDel;

        _spIcon.spriteName = Game.getGame().GetIconNameWithIconId(resp.iconId);

        _labelLevel.text = "Lv." + resp.level;
        _labelName.text = resp.name;

        // With no society name, the label keeps its previous text.
        if (!string.IsNullOrEmpty(resp.societyName))
        {
            _labelSociety.text = resp.societyName;
        }

        // A job id of 1 appends a localized role title to the society text.
        if (resp.societyJobId == 1)
        {
            _labelSociety.text += "  " + Language.Get("军团长");
        }

        _labelPower.text = resp.power.ToString();
        
        // All heads are hidden first, then the first min(heads, generals) are shown; for example,
        // 5 heads and 2 generals leave 2 visible.
        foreach (UI_General_Head_No_Name head in _headList)
        {
            head.gameObject.SetActive(false);
        }

        for (int index = 0; index < _headList.Count && index < resp.generals.Count; index++)
        {
            _headList[index].gameObject.SetActive(true);
            _headList[index].Init(resp.generals[index]);
        }
    }

    public void Close()
    {
        if (_closeDel != null)
        {
            _closeDel();
        }
        PGResouceManage.Instance.DestroyRes(this.gameObject, 0f);
    }

}
