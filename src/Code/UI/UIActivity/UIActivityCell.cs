using UnityEngine;

/// <summary>
/// Table cell for one activity. Init fills the title and icon and calls SetRedPoint with whether
/// the activity has an award. ClickTitle reports the activity ID through the stored delegate.
/// SetSelect switches the background and clears the red point for the selected ID.
/// </summary>
public class UIActivityCell : OWTableViewCell {

    public UILabel _labelTitle;
    public UISprite _bg;
    public UISprite _icon;

    private PGActivityInfo _info;
    private OnDelegateWithInt _clickDel;

    private Object refRes;

    public void Init(PGActivityInfo info , OnDelegateWithInt clickDel)
    {
        _info = info;
        _clickDel = clickDel;
        _labelTitle.text = _info._baseInfo._name;
        _icon.spriteName = _info._baseInfo._icon;

        if (_info._hasAward)
        {
            SetRedPoint(true);
        }
        else
        {
            SetRedPoint(false);
        }        
    }

    public void ClickTitle()
    {
        // Does nothing until Init has supplied both the activity and the delegate.
        if (_info != null && _clickDel != null)
        {
            _clickDel(_info._id);
        }
    }

    public void SetSelect(int id)
    {
        // Requires Init to have run first, since _info is read without a null check.
        if(id == _info._id)
        {
            _bg.spriteName = "sp_huodongbg2";
            // Selecting a cell clears its red point, but deselecting does not restore it.
            SetRedPoint(false);
        }
        else
        {
            _bg.spriteName = "sp_huodongbg";
        }       
    }

    private void SetRedPoint(bool show)
    {
        Global.SetObjectUpdateState(gameObject, show);
    }
}
