/*
 * Runs the explore screen's control bar. Init links the main explore UI, wires the discount
 * button, and hides both it and the double flag until UpdateUI runs. UpdateUI shows provisions,
 * progress out of 15 and restarts left. When a run is finished or all generals died and a
 * discounted product exists, it also shows the discount button and opens the offer popup if the
 * product is unbought. The click handlers only forward to the linked UIExplore.
 */
using UnityEngine;

using ixteTro;

public class UIExploreOperate : MonoBehaviour {
	
	//金钱
	public UILabel _labelMoney;
	
	//关卡进度
	public UILabel _labelProgress;
	
	//剩余重开次数
	public UILabel _labelLeftCount;
	
	//继续／重开文字
	public UILabel _labelBtn;
	
	//双倍减免卷标识
	public GameObject _doubleFlag;
	
	//关联主界面
	private UIExplore _uiExplore;
	
	//道具奖励
	public GameObject _btnDiscount;
	public UISprite _discountIcon;
	public UISprite _discountBackground;
	public UISprite _discountFrame;
	public UILabel _discountNameLabel;
	
	public SPSequenceAni _effect;
	
	public void Init(UIExplore uiExplore)
	{
		_uiExplore = uiExplore;
		
		WSUITools.GetOrAddUIButtonMessage(_btnDiscount, this.gameObject, "Discount");
		NGUITools.SetActive(_btnDiscount, false);
		
		//显示2倍关标志
		NGUITools.SetActive(_doubleFlag, false);
	}
	
	/// <summary>
	/// 界面更新
	/// </summary>
	public void UpdateUI()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		
		PGExploreInfo exploreInfo = playerInfo._exploreInfo;
		
		_labelMoney.text = playerInfo._armyProvisions.ToString();
		_labelProgress.text = exploreInfo._curProgress.ToString() + "/15";
		_labelLeftCount.text = exploreInfo._leftCount.ToString();

		// With no restarts left, the same button reads as buying more attempts.
		if (exploreInfo._leftCount > 0)
		{
			_labelBtn.text = Language.Get("重新开始");
		}
		else
		{
			_labelBtn.text = Language.Get("购买次数");
		}
		
		if (playerInfo._exploreInfo._productInfo != null)
		{
			SetEffect();
			// Outside these two cases the discount button is hidden, although SetEffect has still
			// run.
			if (playerInfo._exploreInfo._isAllDie || playerInfo._exploreInfo.IsFinish())
			{
				NGUITools.SetActive(_btnDiscount, true);
				DropItem dropItem = Game.getGame().GetItemDisplayInfo(playerInfo._exploreInfo._productInfo.itemId);
				if (dropItem != null)
				{
					_discountIcon.atlas = dropItem._atlas;
					_discountBackground.atlas = dropItem._atlas;
					_discountFrame.atlas = dropItem._atlas;
					_discountIcon.spriteName = dropItem.icon;
					_discountFrame.spriteName = dropItem.frame;
					_discountBackground.spriteName = dropItem.background;
				}
				//如果没购买则打开
				if (playerInfo._exploreInfo._productInfo.buyCount < 1)
				{
					Discount();
				}
			}
			else
			{
				NGUITools.SetActive(_btnDiscount, false);
			}
		}
		
		//显示2倍关标志
		NGUITools.SetActive(_doubleFlag, Game.getGame().IsDoubleExploreStage());
	}
	
	/// <summary>
	/// Plays the button effect while the product is unbought and stops it afterwards. The discount
	/// popup calls this back after a successful reply has updated buyCount, so the effect stops
	/// then.
	/// </summary>
	private void SetEffect()
	{
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		if (playerInfo._exploreInfo._productInfo.buyCount > 0)
		{
			_effect.Stop();
		}
		else
		{
			_effect.Play();
		}
	}
	
	/// <summary>
	/// 关闭
	/// </summary>
	public void Close()
	{
		// Each forwarding handler does nothing until Init has linked a UIExplore.
		if (_uiExplore != null)
		{
			_uiExplore.Close();
		}
	}
	
	/// <summary>
	/// 打开商店
	/// </summary>
	public void OpenShop()
	{
		if (_uiExplore != null)
		{
			_uiExplore.OpenShop();
		}
	}
	
	/// <summary>
	/// 重置
	/// </summary>
	public void ClickReset()
	{
		if (_uiExplore != null)
		{
			_uiExplore.ResetAllClick();
		}
	}
	
	/// <summary>
	/// 下一关
	/// </summary>
	public void ClickNext()
	{
		if (_uiExplore != null)
		{
			_uiExplore.ClickNext();
		}
	}
	
	/// <summary>
	/// 折扣道具
	/// </summary>
	private void Discount()
	{
		GameObject discount = PGResouceManage.Instance.InstantiateRes(
			"/package_UI/Explore/UI_Explore_Discount", ".prefab", typeof(GameObject), false) as GameObject;
		GameObject uiDrop = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject,
			discount, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		UIExploreDiscount uiDiscount = uiDrop.GetComponent<UIExploreDiscount>();
		uiDiscount.SetDelegate(SetEffect);
	}
}
