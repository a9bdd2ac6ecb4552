/*
 * Drives one general's panel on the army screen. Init fills in the name, army type and rank
 * sprites. It clamps the level-up step count and prices it in card soul, lights the up-quality and
 * up-star animations when the player holds enough items, and routes every button to OnBtnClick.
 * The text of _labelLevelValue is the only store of the step count: InitUpgrade, the plus and
 * minus handlers, SetGoldText and HandleCardUpgrade all read or write it. Upgrades, quality and
 * star changes and panel switching go to the UIArmyManage given by SetArmyManage, which must be
 * set before any click.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArmyContentManage : MonoBehaviour
{
    public UISprite _categoryBackground;
    public UILabel _categoryLabel;
	public UISprite _nameBorder;
	public UILabel _labelName;
	public UIButton _btnImage;
	public GameObject _leftSide;
	
	public UILabel _labelGold;
	
	public UIButton _btnJian;
	public UIButton _btnJia;

	public UIButton _btnLevelUp;

	public UIButton _btnAdvance;
	public GameObject _upQualityAnim;
	/// <summary>
	/// _isImage is toggled by the image button, and _lastImageState keeps that result. Equip and
	/// accompany set _isImage to its inverse, so the next image click lands back on
	/// _lastImageState, the view last chosen with that button.
	/// </summary>
	private bool _isImage = true;
	private bool _lastImageState = true;
	
	public UIButton _btnAccompany;
	public GameObject _accompanyLock;
	public UIButton _btnEquip;
	
	public GameObject _btnStar;
	public GameObject _upStarAni;
	
	public UILabel _labelLevelValue;
	
	public UIArmyLabelInfo _labelInfo;
	
	private GeneralInfo _general;
	
	private UIArmyManage _armyManage;

    /// <summary>
    /// The toggle button shown as selected; RefreshBtnState swaps it and UpdateRedPoint skips it.
    /// </summary>
    private PgUIButtonSelect _lastBtn;

	void Start()
	{

	}
	
    public void SetArmyManage(UIArmyManage armyManage)
	{
		_armyManage = armyManage;
	}
	
	/// <summary>
	/// Equip and accompany buttons, and the left side, are shown only in NORMAL state. The level
	/// label must already hold an integer, because InitUpgrade parses it.
	/// </summary>
	public void Init(GeneralInfo info, UIArmyState uiState)
	{
		_general = info;

        _categoryLabel.text = Global.GetArmyTypeName(_general._baseGeneralInfo._armyType);
        _categoryBackground.spriteName = Global.GetArmyTypeSpriteName(_general._rankLevel);
        _nameBorder.spriteName = Global.GetNameBorderSpriteName(_general._rankLevel);
		_labelName.text = _general.Name;

		InitUpgrade();

        // Runs after InitUpgrade so the info label gets the clamped step count.
        _labelInfo.Init(info, int.Parse(_labelLevelValue.text.ToString()));

		InitUpQuality();

		NGUITools.SetActive(_upStarAni, CheckHaveEnoughItemToUpgradeStar(info));

        WSUITools.GetOrAddUIButtonMessage(_btnImage.gameObject, this.gameObject, "OnBtnClick");
        WSUITools.GetOrAddUIButtonMessage(_btnAdvance.gameObject, this.gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage(_btnLevelUp.gameObject, this.gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage(_btnJia.gameObject, this.gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage(_btnJian.gameObject, this.gameObject, "OnBtnClick");
		WSUITools.GetOrAddUIButtonMessage(_btnStar.gameObject, this.gameObject, "OnBtnClick");
		
		if (uiState == UIArmyState.NORMAL)
		{
			_btnEquip.gameObject.SetActive(true);
			_btnAccompany.gameObject.SetActive(true);
	        WSUITools.GetOrAddUIButtonMessage(_btnEquip.gameObject, this.gameObject, "OnBtnClick");
	        WSUITools.GetOrAddUIButtonMessage(_btnAccompany.gameObject, this.gameObject, "OnBtnClick");

            _accompanyLock.SetActive(false);
            NGUITools.SetGrey(_btnAccompany.gameObject, false, true);
	
			NGUITools.SetActive(_leftSide, true);
		}
		else
		{
            _btnEquip.gameObject.SetActive(false);
            _btnAccompany.gameObject.SetActive(false);

			NGUITools.SetActive(_leftSide, false);
		}
	}

    /// <summary>
    /// Has three cases. At the table's top level, both labels read 0. At the player's card level
    /// cap, the count is 1. Otherwise the previous count is kept, raised to at least 1, and clamped
    /// so Lv plus count stays within both limits.
    /// </summary>
    private void InitUpgrade()
    {
        PlayerInfo playerInfo = Game.getGame()._playerInfo;

        if (_general.Lv >= Game.getGame()._wsCardUpgradeSoulCaontainer.GetMaxLevel())
        {
            _labelLevelValue.text = "0";
            _labelGold.text = "0";
        }
        else if (_general.Lv >= playerInfo._curLevelInfo._cardLevelMax)
        {
            _labelLevelValue.text = "1";
            SetGoldText(1);
        }
        else
        {
            int level = int.Parse(_labelLevelValue.text);

            if (level <= 0)
            {
                level = 1;
                _labelLevelValue.text = level.ToString();
            }
            else
            {
                // 当前等级
                if (_general.Lv + level > playerInfo._curLevelInfo._cardLevelMax)
                {
                    // Example: Lv 28, cap 30, label 5 gives count 2.
                    level = playerInfo._curLevelInfo._cardLevelMax - _general.Lv;
                    _labelLevelValue.text = level.ToString();
                }

                // 品质上限
                int fadterQualityLimit = Game.getGame()._wsCardUpgradeSoulCaontainer.GetMaxLevel();
                // Second clamp against the highest level the upgrade table holds.
                if (_general.Lv + level > fadterQualityLimit)
                {
                    level = fadterQualityLimit - _general.Lv;
                    _labelLevelValue.text = level.ToString();
                }
            }


            SetGoldText(level);
        }
    }
	
	/// <summary>
	/// Lights the animation only if the rank is below SHEN and a next-rank row exists for the base
	/// quality. The level must also reach _needLevel, and the player must hold both the cost items
	/// and the general's chips. An item the player lacks counts as 0.
	/// </summary>
	public void InitUpQuality()
	{
		if (_general._rankLevel == ixteTro.OfficerQualityLevel.SHEN)
		{
			_upQualityAnim.SetActive(false);
			return;
		}
		
		WSUpQualityInfo upQualityInfo = Game.getGame()._wsUpQualityInfoContainer.GetPrototype(_general._baseGeneralInfo._quality, _general._rankLevel + 1);
		if (upQualityInfo == null)
		{
			_upQualityAnim.SetActive(false);
			return;
		}
		
		if (_general.Lv < upQualityInfo._needLevel)
		{
			_upQualityAnim.SetActive(false);
			return;
		}
		
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		CItem contentItem = playerInfo.GetCItemInfoByItemId(upQualityInfo._costItemId);
		
		int costNum = 0;
		if (contentItem != null)
		{
			costNum = contentItem._count;
		}
		if (costNum < upQualityInfo._costItemNum)
		{
			_upQualityAnim.SetActive(false);
			return;
		}
		
		// 碎片
		CItem chipItem = playerInfo.GetGeneralChip(_general._baseGeneralID);
		int chipNum = 0;
		if (chipItem != null)
		{
			chipNum = chipItem._count;
		}
		if (chipNum < upQualityInfo._costChipNum)
		{
			_upQualityAnim.SetActive(false);
			return;
		}
		
		_upQualityAnim.SetActive(true);
	}
	
	/// <summary>
	/// Gated by the level limit from the first star row, and false at max star. When the step has
	/// reached the current star's step limit, it prices the next star: items, chips and gold.
	/// Otherwise it prices the next step. The item ids must be distinct, since Dictionary.Add
	/// throws on a repeated key.
	/// </summary>
	private bool CheckHaveEnoughItemToUpgradeStar(GeneralInfo g)
	{
		var container = Game.getGame()._wsGeneralsStarContainer;
		WSGeneralsStar tX = container._prototypeList[0];
		if (g.Lv < tX._limitGeneralsLevel)
		{
			return false;
		}
		
		if (g._star >= container._maxStar)
		{
			return false;
		}
		
		int maxStep = g.GetStepLimit(g._star);
		Dictionary<int, int> costItems = new Dictionary<int, int>();
		
		// 需要升星
		if (g._step >= maxStep)
		{
			WSGeneralsStar starInfo = container.GetPrototypeByStar(g._star + 1);
	        for (int i = 0; i < starInfo._costItemIds.Length; ++i)
	        {
	            int itemID = starInfo._costItemIds[i];
	            int value = starInfo._costItemNums[i];
	            costItems.Add(itemID, value);
	        }
	
	        WSGeneralChipInfoContainer csc = Game.getGame()._wsGeneralChipInfoContainer;
			WSGeneralChipInfo chip = csc.GetPrototypeByGeneralId(g._baseGeneralID);
			costItems.Add(chip._itemId, starInfo._costChipNum);
			
			costItems.Add(Game.getGame()._config.goldItemId, starInfo._costMoney);
		}
		else
		{
	        WSGeneralsStepInStarContainer container2 = Game.getGame()._wsGeneralsStepInStarContainer;
	        WSGeneralsStepInStar stepInfo = container2.GetPrototypeByStarAndStep(g._star, g._step + 1);
	        for (int i = 0; i < stepInfo._costItemIds.Length; ++i)
	        {
	            int itemID = stepInfo._costItemIds[i];
	            int value = stepInfo._costItemNums[i];
	            costItems.Add(itemID, value);
	        }
		}
		
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		if (playerInfo.HasEnoughItem(costItems))
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Sums _soul over levels Lv+1 through Lv+level and stops at the first missing row. Example: Lv
	/// 10 with level 3 adds rows 11, 12 and 13. If the player's card soul falls short, the cost is
	/// wrapped in an NGUI red colour tag.
	/// </summary>
	private void SetGoldText(int level)
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;

		int cost = 0;

        for (int i = 1; i <= level; i++)
        {
			WSCardUpgradeSoul information = Game.getGame()._wsCardUpgradeSoulCaontainer.GetPrototype(_general.Lv + i);
            if (information == null)
            {
                break;
            }

            cost += information._soul;
        }

        if (playerInfo._cardSoul >= cost) 
		{
			_labelGold.text = cost.ToString();
		}
		else
		{
			_labelGold.text = "[FF0000]" + cost.ToString() + "[-]";
		}
	}
	
	/// <summary>
	/// DETAIL and IMAGE both select the image button. Red points are refreshed afterward.
	/// </summary>
	public void UpdateBtn(UIArmyDynamicState state)
	{
		switch (state)
		{
		case UIArmyDynamicState.ACCOMPANY:
			RefreshBtnState(_btnAccompany.gameObject);
			break;
		case UIArmyDynamicState.DETAIL:
			RefreshBtnState(_btnImage.gameObject);
			break;
		case UIArmyDynamicState.IMAGE:
			RefreshBtnState(_btnImage.gameObject);
			break;
		}

        UpdateRedPoint();
	}
	
	/// <summary>
	/// Receives clicks through the UIButtonMessage hooks added in Init and tells buttons apart by
	/// GameObject.
	/// </summary>
	public void OnBtnClick(GameObject obj)
	{
		if(_btnImage.gameObject == obj)
		{
			_isImage = !_isImage;
			_lastImageState = _isImage;
			UILabel txt = obj.GetComponentInChildren<UILabel>();
			// The button's label names the other view, the one the next click switches to.
			if(_isImage)
			{
				_armyManage.ShowImage();
				txt.text = Language.Get("武将详情");
			}
			else
			{
				_armyManage.ShowDetail();
				txt.text = Language.Get("图鉴");
			}

			RefreshBtnState(obj);
		}
		else if(_btnAccompany.gameObject == obj)
		{
			_armyManage.ShowAccompany();
			_isImage = !_lastImageState;
		}
		else if(_btnAdvance.gameObject == obj)
		{
			UpQualityClick();
		}
		else if(_btnLevelUp.gameObject == obj)
		{
			HandleCardUpgrade();
		}
		else if (_btnStar.gameObject == obj)
		{
			_armyManage.UpStar();
		}
		else if(_btnJia.gameObject == obj)
		{
			// Refused when Lv plus the count already reaches the table max or the player cap.
			// Otherwise the count rises until MaxUpgradeLevel, at most 10. Example: Lv 5, count 3,
			// cap 30 gives 4.
			int level = int.Parse(_labelLevelValue.text.ToString()); 
			if(_general.Lv + level >= Game.getGame()._wsCardUpgradeSoulCaontainer.GetMaxLevel())
			{
				WSMessageDlg.DoModal(Language.Get("当前已经是最高等级了"), true);
			}
            else if (_general.Lv + level >= Game.getGame()._playerInfo._curLevelInfo._cardLevelMax)
            {
                WSMessageDlg.DoModal(Language.Get("已到达等级上限，主公升级后将开放更高等级"), true);
            }
			else
			{
				if (level < MaxUpgradeLevel())
				{
					level++;
					_labelLevelValue.text = level.ToString();
                    _labelInfo.Init(_general, int.Parse(_labelLevelValue.text.ToString()));
					
					SetGoldText(level);
				}
				else
				{
					WSMessageDlg.DoModal(Language.Get("一次最多只能升10级哦"), true);
				}			
			}
		}
		else if(_btnJian.gameObject == obj)
		{
			// The count never drops below 1.
			int level = int.Parse(_labelLevelValue.text.ToString()); 
			if (level > 1)
			{
				level--;
				_labelLevelValue.text = level.ToString();
                _labelInfo.Init(_general, int.Parse(_labelLevelValue.text.ToString()));
				
				SetGoldText(level);
			}
		}
		else if(_btnEquip.gameObject == obj)
		{
			// 引导
			var gm = Game.getGame()._playerInfo._guideManage;
			if (gm.CheckCurGuide(WSGuideType.ARMY_EQUIP)
			    || gm.CheckCurGuide(WSGuideType.EQUIP_UPGRADE) || gm.CheckCurGuide(WSGuideType.EQUIP_COMPOSE))
			{
				// During these guide steps the equip button is handed to the guide overlay before
				// the panel switches.
				UIGuideNewManage.ResetParent(_btnEquip.gameObject);
			}
			
			_isImage = !_lastImageState;
			_armyManage.ShowEquip();
		}
	}
	
	/// <summary>
	/// Selects this button and deselects the previous one. Selecting equip or accompany clears its
	/// red point.
	/// </summary>
	private void RefreshBtnState(GameObject btn)
	{
		PgUIButtonSelect script = btn.GetComponent<PgUIButtonSelect>();
		script.Select = true;
		if (_lastBtn != null && _lastBtn != script)
		{
            _lastBtn.Select = false;
		}
		_lastBtn = script;

        if (btn == _btnEquip.gameObject)
        {
            Global.SetObjectUpdateState(btn, false);
        }
        else if (btn == _btnAccompany.gameObject)
        {
            Global.SetObjectUpdateState(btn, false);
        }
	}
	
	/// <summary>
	/// The int argument is ignored; closing the rule dialog only restores the card model.
	/// </summary>
	void CloseRuleCallback(int n)
	{
		//模型显示回来
		_armyManage.SetCardModelDisplay(true);
	}
	
	/// <summary>
	/// Returns the first count from 1 to 9 that would pass the player cap or the table max, else
	/// 10. Example: Lv 28, cap 30 returns 3. In that case the plus handler's own cap check already
	/// stops at 2.
	/// </summary>
	private int MaxUpgradeLevel()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		
		int levelLimit = playerInfo._curLevelInfo._cardLevelMax;
		int fadterQualityLimit = Game.getGame()._wsCardUpgradeSoulCaontainer.GetMaxLevel();
		int maxLevel = 1;
		for (; maxLevel < 10; ++maxLevel)
		{
			if (_general.Lv + maxLevel > levelLimit || _general.Lv + maxLevel > fadterQualityLimit)
			{
				break;
			}
		}
		
		return maxLevel;
	}
	
	/// <summary>
	/// Ignored while locked. It re-prices the label's count, and when the soul suffices it calls
	/// Upgrade and deducts the soul locally. A shortfall goes to HandleMoneyShortage.
	/// </summary>
	public void HandleCardUpgrade()
	{
		if (_lockUpgrade)
		{
			return;
		}

		if (_general.Lv >= Game.getGame()._wsCardUpgradeSoulCaontainer.GetMaxLevel())
		{
			WSMessageDlg.DoModal(Language.Get("当前已经是最高等级了"), true);
		}
		else if (_general.Lv >= Game.getGame()._playerInfo._curLevelInfo._cardLevelMax)
		{
            WSMessageDlg.DoModal(Language.Get("已到达等级上限，主公升级后将开放更高等级"), true);
		}
		else
		{
			int nLevel = int.Parse(_labelLevelValue.text.ToString());
			
			int cost = 0;
			for (int i = 1; i <= nLevel; i++)
	        {
	            cost += Game.getGame()._wsCardUpgradeSoulCaontainer.GetPrototype(_general.Lv + i)._soul;
	        }
			
			if (Game.getGame()._playerInfo._cardSoul >= cost)
			{
				// The lock stops repeated clicks from starting a second upgrade until
				// UnLockUpgrade is called.
				_lockUpgrade = true;
				_armyManage.Upgrade(nLevel);
				Game.getGame()._playerInfo._cardSoul -= cost;
			}
			else
			{
				_armyManage.HandleMoneyShortage();
			}
		}

		// 引导
		var gm = Game.getGame()._playerInfo._guideManage;
		if (gm.CheckCurGuide(WSGuideType.CARD_UPGRADE))
		{
			UIGuideNewManage.ResetParent(_btnLevelUp.gameObject);
			gm.SendGuideFinish();
			
			_armyManage.SetCloseGuide();
		}

        // Logged on every call that passes the lock.
        StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstUpgradeGenerals);
	}
	
	/// <summary>
	/// Quality-1 cards and SHEN rank are refused with a message before UpQuality is called.
	/// </summary>
	private void UpQualityClick()
	{
		if (_general._baseGeneralInfo._quality == GeneralQuality.GENERAL_QUALITY_1)
		{
			WSMessageDlg.DoModal(Language.Get("一星卡牌不能进阶"), true);
			return;
		}
		
		if (_general._rankLevel == ixteTro.OfficerQualityLevel.SHEN)
		{
			WSMessageDlg.DoModal(Language.Get("你已经进阶到最高品级了"), true);
			return;
		}
		
		_armyManage.UpQuality();
	}
	
	/// <summary>
	/// Set by HandleCardUpgrade and cleared only through UnLockUpgrade.
	/// </summary>
	private bool _lockUpgrade;
	public void UnLockUpgrade()
	{
		_lockUpgrade = false;
	}

    // 保证英雄界面中英雄卡牌能出现红点
    private void UpdateRedPoint()
    {
        // Does nothing until some button has been selected.
        if (_lastBtn == null)
        {
            return;
        }

        // Only visible buttons that are not selected are marked. Equip is flagged when the
        // equipment needs a change or has a recommendation.
        if (_btnEquip.gameObject.activeSelf && _btnEquip.gameObject != _lastBtn.gameObject)
        {
            if (Game.getGame()._playerInfo.CheckEquipNeedChange(_general) || Game.getGame()._playerInfo.CheckEquipRecommendState(_general))
            {
                Global.SetObjectUpdateState(_btnEquip.gameObject, true);
            }
            else
            {
                Global.SetObjectUpdateState(_btnEquip.gameObject, false);
            }
        }

        if (_btnAccompany.gameObject.activeSelf && _btnAccompany.gameObject != _lastBtn.gameObject)
        {
            if (Game.getGame()._playerInfo.CheckAccompanyNeedChange(_general))
            {
                Global.SetObjectUpdateState(_btnAccompany.gameObject, true);
            }
            else
            {
                Global.SetObjectUpdateState(_btnAccompany.gameObject, false);
            }
        }

    }
}
