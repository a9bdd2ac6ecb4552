/*
 * Runs the currency bar. init gives each resource item its purchase action, Appear shows or hides
 * items by a UserMoneyType flag mask, and UpdateInfo fills them from PlayerInfo. Appear ends by
 * calling UpdateInfo, so newly shown items carry current values. Disappear hides every child of
 * the items' shared parent.
 */
using UnityEngine;

public class UIPlayerData : MonoBehaviour {
	
	public UIPlayerDataItem _moneyItem;
	public UIPlayerDataItem _diamondItem;
	public UIPlayerDataItem _strengthItem;
	public UIPlayerDataItem _honorItem;
	public UIPlayerDataItem _armyProvisionItem;
	public UIPlayerDataItem _ladderStoneItem;
	public UIPlayerDataItem _oblationItem;
	public UIPlayerDataItem _wraithItem;
	
	private RPGManage _rpgDelegate;
	
	public bool _show;
	
	// Use this for initialization
	void Start () {
		// Start shows the bar with the raw flag value 7 rather than the parameter's named default.
		Appear((UserMoneyType)7);
	}
	
	public void init(RPGManage rpg)
	{
		_rpgDelegate = rpg;
		
		// Only the first five items get a purchase delegate; the rest get none, so their plus
		// buttons call nothing.
		_moneyItem.init(BuySoul);
		_diamondItem.init(BuyDiamond);
		_strengthItem.init(BuyStrength);
		_honorItem.init(BuyHonor);
		_armyProvisionItem.init(BuyArmyProvision);
		_ladderStoneItem.init();
		_oblationItem.init();
		_wraithItem.init();
	}
	
	public void Appear(UserMoneyType mt = UserMoneyType.Money|UserMoneyType.Diamond|UserMoneyType.Strength)
	{
		_show = true;
		// Each item is shown only when its bit is set in mt; e.g. Money|Honor shows those two
		// items and hides the others.
		NGUITools.SetActive(_moneyItem.gameObject, mt != 0 && (mt & UserMoneyType.Money) != 0);
		NGUITools.SetActive(_diamondItem.gameObject, mt != 0 && (mt & UserMoneyType.Diamond) != 0);
		NGUITools.SetActive(_honorItem.gameObject, mt != 0 && (mt & UserMoneyType.Honor) != 0);
		NGUITools.SetActive(_armyProvisionItem.gameObject, mt != 0 && (mt & UserMoneyType.ArmyProvision) != 0);
		NGUITools.SetActive(_ladderStoneItem.gameObject, mt != 0 && (mt & UserMoneyType.LadderStone) != 0);
		NGUITools.SetActive(_oblationItem.gameObject, mt != 0 && (mt & UserMoneyType.Oblation) != 0);
		NGUITools.SetActive(_wraithItem.gameObject, mt != 0 && (mt & UserMoneyType.Wraith) != 0);

		if(mt != 0 && (mt & UserMoneyType.Strength) != 0)
		{
			// Strength is toggled directly, and HideIfNeed ends any long press its strength script
			// is tracking.
			_strengthItem.gameObject.SetActive(true);
			_strengthItem.HideIfNeed();
		}
		else
		{
			_strengthItem.gameObject.SetActive(false);
		}
		UpdateInfo();
	}
	
	public void Disappear()
	{
		_show = false;
		// Every child under the money item's parent is hidden, whatever that parent holds.
		for(int i=0; i<_moneyItem.transform.parent.childCount; ++i)
		{
			NGUITools.SetActive(_moneyItem.transform.parent.GetChild(i).gameObject, false);
		}
	}
	
	public void UpdateInfo()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		if(playerInfo == null)
		{
			return;
		}
        _moneyItem.SetValue(playerInfo._cardSoul, true);
        _diamondItem.SetValue(playerInfo._diamond, true);
		
		// 60 is the cap shown when the player has no current level info; the suffix makes the
		// strength item read like "45/60".
		int strengthMax = 60;
		if(playerInfo._curLevelInfo != null)
		{
			strengthMax = playerInfo._curLevelInfo._maxStrength;
		}
		_strengthItem.SetValue(playerInfo._dailyStrength, true, "/" + strengthMax);
		
		_honorItem.SetValue(playerInfo._honor, true);
		_armyProvisionItem.SetValue(playerInfo._armyProvisions, true);
		_ladderStoneItem.SetValue(playerInfo._ladderStone, true);
		_wraithItem.SetValue(playerInfo._wraithStone, true);
	}
	
	private void BuySoul()
	{
		if(Game.getGame().CheckOpen(WSOpenType.MONEY_TREE, true))
		{
			_rpgDelegate.OpenPage(UIPageName.MoneyTree, -1, null);
		}
		// The money-tree guide step is finished here whatever CheckOpen returned, after the
		// attempt to open the page.
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if(guideManage.CheckCurGuide(WSGuideType.MONEY_TREE))
		{
			UIGuideNewManage.ResetParent(_moneyItem.gameObject);
			guideManage.SendGuideFinish();
			guideManage.FinishCurGuide();		//在摇钱树引导之后结束
			guideManage._justFinishGuide = true;
		}
	}
	
	private void BuyDiamond()
	{
		_rpgDelegate.OpenPage(UIPageName.VIPIntro, 0, null);
	}
	
	private void BuyStrength()
	{
		_rpgDelegate.BuyStrength();
	}
	
	private void BuyHonor()
	{
		
	}
	
	private void BuyArmyProvision()
	{
		
	}
	
	public void HideIfNeed()
	{
		_strengthItem.HideIfNeed();
	}
	
	public void ChangeDepth(int depth)
	{
		
	}
	
	
}
