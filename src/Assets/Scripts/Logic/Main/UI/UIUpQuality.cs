/*
 * Shows a general's promotion to the next rank. Current force, intellect, troops and skill sit
 * beside the stats and portrait the general would have one rank higher. The chips, souls, money
 * and level that promotion costs are each shown green when met and red when not. Init must run
 * first, because it loads the general that UpdateUpQuality and OnBtnClick read; UpdateUpQuality
 * can be called again to refresh the costs. Confirming through the message box runs the caller's
 * delegate, and closing shrinks the view before notifying the close delegate and removing it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIUpQuality : MonoBehaviour 
{

	public UISprite _spAfterHead;
	public UISprite _spAfterFrame;
	public UISprite _spAfterBackground;
	public UILabel _labelAfterName;
	public UILabel _labelPreForce;
	public UILabel _labelAfterForce;
	public UILabel _labelPreIntelligence;
	public UILabel _labelAfterIntelligece;
	public UILabel _labelPreTroops;
	public UILabel _labelAfterTroops;
	public UILabel _labelPreSkill;
	public UILabel _labelAfterSkill;
	public UIButton _btnOk;
	public UIButton _btnCancel;
	public UILabel _labelNewTalent;

	public UILabel _labelNeedLevel;

	/// <summary>
	/// Looked up by id in Init; every other method reads it, so none may run before Init.
	/// </summary>
	private GeneralInfo	 _general;

	private OnDelegateWithNoArgs _delegate;
	private RPGManage _rpgDelegate;
	/// <summary>
	/// Invoked after the closing animation and before the view is removed; may be null.
	/// </summary>
	private OnDelegateWithNoArgs _closeDelegate;

	public TweenScale _tweenScale;

	//下方武将碎片和魂魄
	public UISprite _upQualityChipIcon;
	public UILabel _upQualityChipLabel;

	public UILabel _upQualitySoulLabel;
	public UILabel _upQualityMoney;

	public GameObject _btnUpQualityChip;
	public GameObject _btnUpQualitySoul;

	public void Close()
	{
		StartCoroutine(CloseViewDelay(0));
	}

	/// <summary>
	/// Plays the scale tween in reverse and waits 0.3 seconds, so the shrink can finish before the
	/// close delegate runs and the view leaves the UI root.
	/// </summary>
	private IEnumerator CloseViewDelay(int btIndex)
	{
		_tweenScale.Play(false);
		yield return new WaitForSeconds(0.3f);

		if (_closeDelegate != null)
		{
			_closeDelegate();
		}

		UIRootManage.DelChild(gameObject);
	}

	public void OnScaleAniFinished(Transform target)
	{

	}

	public void Init(long id,OnDelegateWithNoArgs del,OnDelegateWithNoArgs close,RPGManage rpg)
	{
		_general = Game.getGame()._playerInfo.GetGeneralWithGID(id);
		_delegate = del;
		_closeDelegate = close;
		
		WSUITools.GetOrAddUIButtonMessage(_btnOk.gameObject, gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage(_btnCancel.gameObject, gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage(_btnUpQualitySoul, gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage(_btnUpQualityChip, gameObject, "OnBtnClick");

		WSSkillInfo skill = _general.ActiveSikll;

		PlayerInfo playerInfo = Game.getGame()._playerInfo;

        // GetValue(false) gives the current stats and GetValue(true), below, gives the stats after
        // promotion; both are truncated to int for display.
        PGValueInfo value = _general.GetValue(false);
		_labelPreForce.text = "" + (int)value._force;
		_labelPreIntelligence.text = "" + (int)value._intellect;
		_labelPreTroops.text = "" + (int)value._troops;

		_labelPreSkill.text = "" + Global.GetPrefixByRankLevel(_general._rankLevel) + skill._name;
		
		_spAfterHead.spriteName = _general._baseGeneralInfo._icon;
		// Adding one to the rank enum gives the next rank, used for the preview's frame,
		// background, name suffix and skill prefix.
		_spAfterFrame.spriteName = Global.GetIconFrame((ixteTro.OfficerQualityLevel)((int)_general._rankLevel+1));
		_spAfterBackground.spriteName = Global.GetIconBackground((ixteTro.OfficerQualityLevel)((int)_general._rankLevel + 1));

		value = _general.GetValue(true);
		_labelAfterName.text = _general._baseGeneralInfo._name + Global.GetGeneralsNameSuffix((ixteTro.OfficerQualityLevel)((int)_general._rankLevel+1), false);
		_labelAfterForce.text = "" + (int)value._force;
		_labelAfterIntelligece.text = "" + (int)value._intellect;
		_labelAfterTroops.text = "" + (int)value._troops;

		_labelAfterSkill.text = Global.GetPrefixByRankLevel((ixteTro.OfficerQualityLevel)((int)_general._rankLevel + 1)) + skill._name;

		// A null talent means promotion unlocks nothing new, so the label is cleared.
		WSTalentInfo talent = _general.GetNextTalent();
		if (talent != null)
		{
			_labelNewTalent.text = Language.Get("进阶可解锁新天赋:{0}",talent._name);
		}
		else
		{
			_labelNewTalent.text = string.Empty;
		}

		UpdateUpQuality(rpg);
	}

	/// <summary>
	/// Reads the promotion prototype keyed by base quality and next rank, and stores rpg for the
	/// button handlers.
	/// </summary>
	public void UpdateUpQuality(RPGManage rpg)
	{
		_rpgDelegate = rpg;
		
		///计算升阶的武将碎片,魂魄需要等需求.
		_upQualityChipIcon.spriteName = _general._baseGeneralInfo._icon;

		// Lowest base quality or the SHEN rank has no further promotion, so the three cost labels
		// are blanked and nothing else is computed.
		if (_general._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_1 ||
		    _general._rankLevel == ixteTro.OfficerQualityLevel.SHEN)
		{
			_upQualityMoney.text = string.Empty;
			_upQualityChipLabel.text = string.Empty;
			_upQualitySoulLabel.text = string.Empty;

			return;
		}
		
		WSUpQualityInfo upQualityInfo = Game.getGame()._wsUpQualityInfoContainer.GetPrototype(_general._baseGeneralInfo._quality,(ixteTro.OfficerQualityLevel)((int)_general._rankLevel+1));

		if (upQualityInfo == null)
		{
			_upQualityMoney.text = string.Empty;
			_upQualityChipLabel.text = string.Empty;
			_upQualitySoulLabel.text = string.Empty;
			return ;
		}

		// The money cost is compared with the player's _cardSoul value.
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		//进阶消耗的铜钱
		if (playerInfo._cardSoul >= upQualityInfo._costMoney)
		{
			_upQualityMoney.text = Global.Green(upQualityInfo._costMoney);
		}
		else
		{
			_upQualityMoney.text = Global.Red(upQualityInfo._costMoney);
		}

		//进阶消耗的魂魄
		CItem item = playerInfo.GetCItemInfoByItemId(upQualityInfo._costItemId);
		// A missing item counts as zero owned; for example, 3 owned against a cost of 5 shows a
		// red 3/5.
		int soulCount = 0;
		if (item != null)
		{
			soulCount = item._count;
		}

		if (soulCount >= upQualityInfo._costItemNum)
		{
			_upQualitySoulLabel.text = Global.Green("" + soulCount + "/" + upQualityInfo._costItemNum);
		}
		else
		{
			_upQualitySoulLabel.text = Global.Red("" + soulCount + "/" + upQualityInfo._costItemNum);
		}

		//进阶消耗的碎片
		CItem itemChip = playerInfo.GetGeneralChip(_general._baseGeneralID);
		int chipCount = 0;
		if (itemChip != null)
		{
			chipCount = itemChip._count;
		}

		if (chipCount >= upQualityInfo._costChipNum)
		{
			_upQualityChipLabel.text = Global.Green("" + chipCount + "/" + upQualityInfo._costChipNum);	
		}
		else
		{
			_upQualityChipLabel.text = Global.Red("" + chipCount + "/" + upQualityInfo._costChipNum);
		}

		///等级需求
		if (_general.Lv >= upQualityInfo._needLevel)
		{
			_labelNeedLevel.text = Global.Green(Language.Get("武将等级") + Environment.NewLine + _general.Lv + "/" + upQualityInfo._needLevel);
		}
		else
		{
			_labelNeedLevel.text = Global.Red(Language.Get("武将等级") + Environment.NewLine + _general.Lv + "/" + upQualityInfo._needLevel);
		}
	}
	
	public void OnBtnClick(GameObject obj)
	{
		// Clicks are ignored while the scale tween component is enabled, that is while the view is
		// still animating.
		if (_tweenScale.isActiveAndEnabled == true)
			return;

		if (_btnOk.gameObject == obj)
		{
			// Costs are looked up again rather than read from the labels; with no prototype the OK
			// button does nothing.
			WSUpQualityInfo info = Game.getGame()._wsUpQualityInfoContainer.GetPrototype(_general._baseGeneralInfo._quality,(ixteTro.OfficerQualityLevel)((int)_general._rankLevel+1));
			if (info != null)
			{
				//等级不够
				if (_general.Lv < info._needLevel)
				{
					// Requirements are checked in the order level, chips, souls, money, and only
					// the first unmet one is reported.
					WSMessageDlg.DoModal(Language.Get("武将等级不够"),true);
					return;
				}

				//碎片不足
				PlayerInfo playerInfo = Game.getGame()._playerInfo;
				CItem itemChip = playerInfo.GetGeneralChip(_general._baseGeneralID);
				int chipCount = 0;
				if (itemChip != null)
				{
					chipCount = itemChip._count;
				}

				if (chipCount < info._costChipNum)
				{
					WSMessageDlg.DoModal(Language.Get("武将碎片不足"),true);
					return;
				}

				//魂魄不足
				CItem item = playerInfo.GetCItemInfoByItemId(info._costItemId);
				int soulCount = 0;
				if (item != null)
				{
					soulCount = item._count;
				}

				if (soulCount < info._costItemNum)
				{
					WSMessageDlg.DoModal(Language.Get("武将魂魄不足"),true);
					return;
				}

				//铜钱不足
				if (Game.getGame()._playerInfo._cardSoul < info._costMoney)
				{
					// A money shortage goes to the manager instead of a plain message.
					_rpgDelegate.HandleMoneyShortage();
					return;
				}

				// All requirements are met, so the player is asked to confirm, and the answer
				// arrives in ClickUpQualityBack.
				WSMessageBox.DoModal(ClickUpQualityBack, 0, Language.Get("提示"), Language.Get("确定要进阶吗?"), Language.Get("进阶"), Language.Get("取消"), false);
			}
		}
		else if (_btnCancel.gameObject == obj)
		{
			Close();
		}
		else if (_btnUpQualitySoul == obj)   
		{
			Game.getGame().ShowRuleUI("rule_generals_up",null);
		}
		else if (_btnUpQualityChip == obj)
		{
			WSGeneralChipInfoContainer gChipInfoContainer = Game.getGame()._wsGeneralChipInfoContainer;
			WSGeneralChipInfo gChip = gChipInfoContainer.GetPrototypeByGeneralId(_general._baseGeneralID);
			
			// Opens the ItemWay page for this general's chip item id.
			_rpgDelegate.OpenPage(UIPageName.ItemWay,gChip._itemId,null);
		}
	}

	/// <summary>
	/// Button index 1 is the confirm choice; the view closes only when a confirm delegate exists.
	/// </summary>
	void ClickUpQualityBack(int userData,int btnIndex)
	{
		if(btnIndex == 1)
		{
			if (_delegate != null)
			{
				_delegate();
				Close();
			}
		}
	}
}
