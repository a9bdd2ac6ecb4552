/*
 * Table cell for one join application. It shows the applicant's icon, name, level and power, and
 * passes its row index to the owner's accept or refuse callback when one of its two buttons is
 * pressed.
 */
using UnityEngine;
using ixteTro;

public class UISocietyApplyCell : OWTableViewCell
{
    public UISprite _icon;
    public UISprite _frame;
    public UILabel _name;
    public UILabel _lv;
    public UILabel _labelPower;
    public GameObject _btn1;
    public GameObject _btn2;
    private OnDelegateWithInt _delegate;
    private OnDelegateWithInt _delegate2;
    private int _cellIndex;

    void Start()
    {
        // The buttons send messages by method name to Accept and Refuse on this object.
        WSUITools.GetOrAddUIButtonMessage(_btn1, this.gameObject, "Accept");
        WSUITools.GetOrAddUIButtonMessage(_btn2, this.gameObject, "Refuse");
    }

    void Accept()
    {
        if (_delegate != null)
        {
            _delegate(_cellIndex);
        }
    }

    void Refuse()
    {
        if (_delegate2 != null)
        {
            _delegate2(_cellIndex);
        }
    }

    /// <summary>
    /// Stores the row index and both callbacks; a reused cell must be given these again so presses
    /// report the right row.
    /// </summary>
    public void UpdateInfo(SociatyApplyCellInfo info, int cellIndex, OnDelegateWithInt del, OnDelegateWithInt del2)
    {
        _cellIndex = cellIndex;
        _delegate = del;
        _delegate2 = del2;
        _icon.spriteName = Game.getGame().GetIconNameWithIconId(info.icon);
        _name.text = info.name;
        _lv.text = "Lv." + info.level;
        _labelPower.text = Language.Get("战力") + "：" + info.power;
    }
}
