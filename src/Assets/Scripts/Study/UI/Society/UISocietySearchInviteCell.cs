/*
 * One invitation row. It shows the society's details and routes its yes and no buttons to the
 * handlers given in Init, passing the society id.
 */
using UnityEngine;

public class UISocietySearchInviteCell : OWTableViewCell {
    public UISprite _icon;
    public UILabel _name;
    public UILabel _count;
    public UILabel _power;
    public UILabel _limitIntro;
    public UILabel _limitLv;
    public GameObject _btnYes;
    public GameObject _btnNo;

	void Awake() {
        // Binding is by method name, so ClickYes and ClickNo must keep their names.
        WSUITools.GetOrAddUIEventTrigger(_btnYes, this, "ClickYes");
        WSUITools.GetOrAddUIEventTrigger(_btnNo, this, "ClickNo");
	}

    private OnDelegateWithLong _yesDel;
	private OnDelegateWithLong _noDel;
	private ixteTro.SociatyChooseCellInfo _info;

    public void Init(ixteTro.SociatyChooseCellInfo info, OnDelegateWithLong yesDel, OnDelegateWithLong noDel) {
        _yesDel = yesDel;
        _noDel = noDel;
        _info = info;

        _icon.spriteName = Game.getGame()._config.GetSocietyIcon(info.iconId);
        _name.text = info.name;
        _count.text = info.curCount + "/" + info.limitCount;
        _power.text = Language.Get("军团战力") + "：" + info.totalPower;

		_limitIntro.text = Global.GetSocietyJoinLimitIntro( info.sociatyJoinLimit );
		// Level texts follow the same rule as the search cell: above 1 means a level requirement,
		// otherwise none.
		if( info.limitLevel > 1) {
			_limitLv.text = Language.Get( "{0}级以上可以加入", info.limitLevel.ToString() );
		} else {
			_limitLv.text = Language.Get("不限制等级");
		}
    }

    public void ClickYes() {
        // Nothing happens if Init has not run yet, since both the info and the handler are needed.
        if (_info != null && _yesDel != null) {
            _yesDel(_info.id);
        }
    }

    public void ClickNo() {
        if (_info != null && _noDel != null) {
            _noDel(_info.id);
        }
    }
}
