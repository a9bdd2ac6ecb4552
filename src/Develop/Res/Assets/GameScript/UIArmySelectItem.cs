/*
 * Shows one general's portrait, type, stars, stats and power, and shows the check object while the
 * general is in battle. A click moves the general on or off the team, rebuilds the battle list,
 * then calls the callback given to UpdateInfo.
 */
using UnityEngine;
using ixteTro;

public class UIArmySelectItem : OWTableViewCell {

	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public GameObject _star;

	public UISprite _typeIcon;
	public UILabel _typeLabel;

	public UISprite _nameBorder;
	public UILabel _nameLabel;

	public UILabel _forceLabel;
	public UILabel _intelligenceLable;
	public UILabel _troopsLabel;

	public UILabel _powerLabel;

	public GameObject _checkObject;
	
	private GeneralInfo _gInfo;

    private OnDelegateWithNoArgs _delegate = null;

	public void UpdateInfo(long id, OnDelegateWithNoArgs del)
	{
		_gInfo = Game.getGame()._playerInfo.GetGeneralWithGID(id);
		// The general is looked up by id and dereferenced at once, so the id must resolve to a
		// general.
		Debuger.Log(string.Empty+ id+":"+_gInfo.Name);
		_delegate = del;
		_icon.spriteName = _gInfo._baseGeneralInfo._icon;
		_frame.spriteName = Global.GetIconFrame(_gInfo._rankLevel);
		_background.spriteName = Global.GetIconBackground(_gInfo._rankLevel);

		_typeIcon.spriteName = Global.GetArmyTypeSpriteName(_gInfo._rankLevel);
		_typeLabel.text = Global.GetArmyTypeName(_gInfo._baseGeneralInfo._armyType);

		_nameBorder.spriteName = Global.GetNameBorderSpriteName(_gInfo._rankLevel);
		Global.SetStar(_star, _gInfo._star, 0.0f);
		_nameLabel.text = _gInfo.Name;

		// Stats are cast to int, which drops fractions; e.g. 123.9 shows as 123.
		PGValueInfo valueInfo = _gInfo.GetValue(false,false);
		_forceLabel.text = Language.Get("武力") + "：" + (int)valueInfo._force;
		_intelligenceLable.text = Language.Get("智力") + "：" + (int)valueInfo._intellect;
		_troopsLabel.text = Language.Get("兵力") + "：" + (int)valueInfo._troops;
		_powerLabel.text = Language.Get("战力:{0}",((int)valueInfo._power).ToString());

        if (_gInfo.State == OfficerState.BATTLE)
        {
            _checkObject.gameObject.SetActive(true);
        }
        else
        {
            _checkObject.gameObject.SetActive(false);
        }
    }
	
	public void OnItemClick()
    {
        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
        if (guideManage.CheckCurGuide(WSGuideType.ARMY_EDIT) || guideManage.CheckCurGuide(WSGuideType.GENERAL_4))
        {
            UIGuideNewManage.ResetParent(base.gameObject.transform.parent.gameObject);
        }

		if (_gInfo.State == OfficerState.BATTLE)
        {
			_gInfo.State = OfficerState.IDLE;
			_gInfo._position = GeneralPosition.IDLE;
			Game.getGame()._playerInfo.UpdateBattleGeneralList();
			_checkObject.gameObject.SetActive(false);
			// _delegate is called without a null check, so UpdateInfo must have received one.
			_delegate();
        }
        else
        {
			// IDLE here means no position is free, and the click does nothing. A general whose
			// base id is already on the team is refused, so two copies of the same base general
			// can't both battle.
			GeneralPosition pos = Game.getGame()._playerInfo.GetAvaliblePos();
			if (pos != GeneralPosition.IDLE)
			{
				if (Game.getGame()._playerInfo.isInBattleList(_gInfo._baseGeneralID))
				{
					WSMessageDlg.DoModal(Language.Get("不能上阵相同武将"), true);
				}
				else
				{
					_gInfo.State = OfficerState.BATTLE;
					_gInfo._position = pos;
					Game.getGame()._playerInfo.UpdateBattleGeneralList();
					_checkObject.gameObject.SetActive(true);
					_delegate();
				}
			}
        }

    }
}
