/*
 * One row in the society search list. It shows icon, member count, power, join rule and level
 * requirement. Its button reports the row index to the owner's delegate.
 */
using UnityEngine;

public class UISocietySearchCell : OWTableViewCell {
    public UISprite _icon;
    public UILabel _name;
    public UILabel _count;
    public UILabel _power;
    public UILabel _limitIntro;
    public UILabel _limitLv;
    public GameObject _btn;
    public UILabel _btnLabel;



    private OnDelegateWithInt _delegate;
	private int _cellIndex;


	void Start () {
        // Binds the button to Click by name through UIButtonMessage.
        WSUITools.GetOrAddUIButtonMessage(_btn, this.gameObject, "Click");
	}

    public void UpdateINfo(ixteTro.SociatyChooseCellInfo info, int cellIndex, OnDelegateWithInt del) {
        _cellIndex = cellIndex;
        _delegate = del;

        _icon.spriteName = Game.getGame()._config.GetSocietyIcon(info.iconId);
        _name.text = info.name;
        _count.text = info.curCount + "/" + info.limitCount;
        _power.text = Language.Get("军团战力") + "：" + info.totalPower;

		_limitIntro.text = Global.GetSocietyJoinLimitIntro( info.sociatyJoinLimit );
		// A limitLevel of 1 or lower counts as no level restriction; for example 15 shows the
		// level-15 requirement text.
		if( info.limitLevel > 1) {
			_limitLv.text = Language.Get( "{0}级以上可以加入", info.limitLevel.ToString() );
		} else {
			_limitLv.text = Language.Get("不限制等级");
		}
        // The button label follows hasApply: a pending application shows revoke, otherwise join;
        // the owner picks the request to send on the same flag.
        if (info.hasApply) {
            _btnLabel.text = Language.Get("撤销");
        }
        else {
            _btnLabel.text = Language.Get("加入");
        }
    }

    void Click() {
        if (_delegate != null) {
            // Passes the index given in UpdateINfo, which is a position in the owner's shown list.
            _delegate(_cellIndex);
        }
    }
}
