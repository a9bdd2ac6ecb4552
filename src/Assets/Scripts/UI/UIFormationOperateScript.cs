/*
 * Formation-screen panel that forwards button clicks to a UIBattleFormation. Init picks which
 * buttons show for the formation type. UpdateNavigation records the selected general's ID and
 * shows the tactic buttons its army type has unlocked. The Rush and Normal handlers send the
 * chosen TeamType back for that ID. _lastBtn tracks the single highlighted button so
 * UpdateBtnSelect can clear the old highlight.
 */
using ixteTro;
using UnityEngine;

public class UIFormationOperateScript : MonoBehaviour
{
	public UIButton _btnNormal;

	public UIButton _btnForward;

	public UIButton _btnLeft;

	public UIButton _btnRight;

	public UILabel _labelStart;

	public GameObject _btnStart;

	public GameObject _btnArmy;

	public GameObject _suggest;

	public UILabel _labelName;

	public UILabel _labelSuggest;

	public GameObject _objAuto;

	public UILabel _labelAuto;

	private PgUIButtonSelect _lastBtn;

	private long _gID;

	private UIBattleFormation _delegate;

	public void Init(UIBattleFormation del, UIFormationType type)
	{
		// Clears any highlight and hides the four tactic buttons until UpdateNavigation shows
		// them.
		DisableAllNav();
		_delegate = del;
		// The start button hides for JUST_SET and Arena. The army button is only hidden here, so
		// for other types it keeps whatever state it already had.
		if (type == UIFormationType.JUST_SET || type == UIFormationType.Arena)
		{
			_btnStart.SetActive(false);
		}
		else
		{
			_btnStart.SetActive(true);
		}
		if (type == UIFormationType.Explore || type == UIFormationType.Arena)
		{
			_btnArmy.SetActive(false);
		}
		if (type == UIFormationType.Battle)
		{
			BattleType battleType = Game.getGame()._battleInfo._type;
			// Auto-arrange shows only in Battle mode and only for these four PVE battle types; its
			// label text comes from Language.Get.
			if (battleType == BattleType.PVE_NORMAL || battleType == BattleType.PVE_PROVING || battleType == BattleType.PVE_SOCIETY_STAGE || battleType == BattleType.PVE_FIEF_NPC)
			{
				_objAuto.SetActive(true);
				_labelAuto.text = Language.Get("一键布阵");
			}
			else
			{
				_objAuto.SetActive(false);
			}
		}
		else
		{
			_objAuto.SetActive(false);
		}
	}

	public void CloseClick()
	{
		if (_delegate != null)
		{
			_delegate.CloseClick();
		}
	}

	public void StartClick()
	{
		if (_delegate != null)
		{
			_delegate.StartClick();
		}
	}

	public void openArmy()
	{
		if (_delegate != null)
		{
			_delegate.OpenArmySelect();
		}
	}

	private void DisableAllNav()
	{
		if (_lastBtn != null)
		{
			_lastBtn.Select = false;
		}
		_btnNormal.gameObject.SetActive(false);
		_btnForward.gameObject.SetActive(false);
		_btnLeft.gameObject.SetActive(false);
		_btnRight.gameObject.SetActive(false);
	}

	public void UpdateNavigation(long id, TeamType teamType)
	{
		DisableAllNav();
		_gID = id;
		GeneralInfo generalWithGID = Game.getGame()._playerInfo.GetGeneralWithGID(id);
		// QI generals get all four buttons and QIANG generals get Normal and Forward, each only
		// when CheckAdvanceArmyOpen allows it. Any other army type leaves all four hidden.
		switch (generalWithGID._baseGeneralInfo._armyType)
		{
		case ArmyType.ARMY_TYPE_QI:
			if (Game.getGame()._playerInfo.CheckAdvanceArmyOpen(ArmyType.ARMY_TYPE_QI))
			{
				_btnNormal.gameObject.SetActive(true);
				_btnForward.gameObject.SetActive(true);
				_btnLeft.gameObject.SetActive(true);
				_btnRight.gameObject.SetActive(true);
				GameObject btn = null;
				// The general's current TeamType decides which button starts highlighted; for
				// example, rightAttack highlights _btnRight, and any unlisted type falls back to
				// Normal.
				if (teamType == TeamType.leftAttack)
				{
					btn = _btnLeft.gameObject;
				}
				else if (teamType == TeamType.rightAttack)
				{
					btn = _btnRight.gameObject;
				}
				else if (teamType == TeamType.frontAttack)
				{
					btn = _btnForward.gameObject;
				}
				else
				{
					btn = _btnNormal.gameObject;
				}
				UpdateBtnSelect(btn);
			}
			break;
		case ArmyType.ARMY_TYPE_QIANG:
			if (Game.getGame()._playerInfo.CheckAdvanceArmyOpen(ArmyType.ARMY_TYPE_QIANG))
			{
				_btnNormal.gameObject.SetActive(true);
				_btnForward.gameObject.SetActive(true);
				GameObject btn = null;
				if (teamType == TeamType.advancedPike)
				{
					btn = _btnForward.gameObject;
				}
				else
				{
					btn = _btnNormal.gameObject;
				}
				UpdateBtnSelect(btn);
			}
			break;
		}
	}

	private void UpdateBtnSelect(GameObject btn)
	{
		PgUIButtonSelect component = btn.GetComponent<PgUIButtonSelect>();
		if (component != null)
		{
			component.Select = true;
			// Selecting the button that is already highlighted keeps it on; only a different
			// previous button is turned off.
			if (_lastBtn != null && _lastBtn != component)
			{
				_lastBtn.Select = false;
			}
			_lastBtn = component;
		}
	}

	public void Normal()
	{
		if (_delegate != null)
		{
			UpdateBtnSelect(_btnNormal.gameObject);
			_delegate.UpdateNav(_gID, TeamType.common);
		}
	}

	public void RushForward()
	{
		GeneralInfo generalWithGID = Game.getGame()._playerInfo.GetGeneralWithGID(_gID);
		if (_delegate != null && generalWithGID != null)
		{
			// Forward maps to a different TeamType for each army type: frontAttack for QI,
			// advancedArcher for GONG and advancedPike for QIANG. Other types send nothing but
			// still highlight the button.
			switch (generalWithGID._baseGeneralInfo._armyType)
			{
			case ArmyType.ARMY_TYPE_QI:
				_delegate.UpdateNav(_gID, TeamType.frontAttack);
				break;
			case ArmyType.ARMY_TYPE_GONG:
				_delegate.UpdateNav(_gID, TeamType.advancedArcher);
				break;
			case ArmyType.ARMY_TYPE_QIANG:
				_delegate.UpdateNav(_gID, TeamType.advancedPike);
				break;
			}
			// While a drag guide is active, the pressed button is passed to
			// UIGuideNewManage.ResetParent and the guide step is ended.
			if (_delegate._guideDragInfo != null)
			{
				UIGuideNewManage.ResetParent(_btnForward.gameObject);
				_delegate.EndDragGuide();
			}
			UpdateBtnSelect(_btnForward.gameObject);
		}
	}

	public void RushLeft()
	{
		if (_delegate != null)
		{
			UpdateBtnSelect(_btnLeft.gameObject);
			_delegate.UpdateNav(_gID, TeamType.leftAttack);
			if (_delegate._guideDragInfo != null)
			{
				UIGuideNewManage.ResetParent(_btnLeft.gameObject);
				_delegate.EndDragGuide();
			}
		}
	}

	public void RushRight()
	{
		if (_delegate != null)
		{
			UpdateBtnSelect(_btnRight.gameObject);
			_delegate.UpdateNav(_gID, TeamType.rightAttack);
			if (_delegate._guideDragInfo != null)
			{
				UIGuideNewManage.ResetParent(_btnRight.gameObject);
				_delegate.EndDragGuide();
			}
		}
	}

	public void DisappearStart()
	{
	}

	public void ClickAuto()
	{
		if (_delegate != null)
		{
			_delegate.OneKeyFormation();
		}
	}
}
