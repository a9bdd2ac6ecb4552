/*
 * A help-list row showing a tip's title and effect; clicking go passes the tip id to the delegate
 * given to Init.
 */
using UnityEngine;

public class UIHelpCell : OWTableViewCell {

    public UILabel _labelTitle;
    public UILabel _labelEffect;

    private UIHelpInfo _helpInfo;
    private OnDelegateWithInt _goDel;

    public void Init(UIHelpInfo info, OnDelegateWithInt goDel)
    {
        _goDel = goDel;
        _helpInfo = info;
        _labelTitle.text = _helpInfo._baseInfo._title;
        _labelEffect.text = _helpInfo._baseInfo._effect;
    }

    public void ClickGo()
    {
        if (_helpInfo != null && _goDel != null)
        {
            _goDel(_helpInfo._baseInfo._id);
        }
    }
}
