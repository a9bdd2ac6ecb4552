/*
 * Shows the player's remaining jade rob and compose counts and handles buying extra rob attempts
 * through modal dialogs. An owner-supplied bool delegate gets true whenever a dialog or VIP panel
 * opens and false when it closes. ClickAddRob compares purchases made against the VIP allowance
 * and opens a message box tagged with userData 1 (VIP upgrade prompt) or 2 (purchase
 * confirmation). MessageBoxDelegate routes on that tag, either opening the VIP panel or checking
 * diamonds and sending the buy request. Too few diamonds chains to ChargeBack, which opens the
 * recharge page.
 */
using UnityEngine;
using ixteTro;

public class UIJadeTitle : MonoBehaviour {

	public UIJadeTitleItem _titleItem;
	public UILabel _labelCountCompose;
	public UILabel _labelCountRob;
	
	/// <summary>
	/// Set by the owner through SetMsgBoxDel and may stay null, so every call is guarded.
	/// </summary>
	private OnDelegateWithBool _msgBoxDel;

	/// <summary>
	/// Labels stay blank until RefreshUI fills them from the player's jade data.
	/// </summary>
	void Awake() {
		_titleItem.Init();
		_labelCountCompose.text = string.Empty;
		_labelCountRob.text = string.Empty;
	}
	
	public void SetMsgBoxDel(OnDelegateWithBool msgBoxDel) {
		_msgBoxDel = msgBoxDel;
	}

	public void RefreshUI() {
		PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
		_labelCountRob.text = jadeInfo._leftRobCount.ToString();
		_labelCountCompose.text = jadeInfo._leftTotalComposeCount.ToString();
		_titleItem.Init();
	}

	public void ClickRule() {
		if (_msgBoxDel != null) {
			_msgBoxDel(true);
		}
		Game.getGame().ShowRuleUI("rule_jade", ClickRuleBack);
	}
	
	private void ClickRuleBack(int temp) {
		if (_msgBoxDel != null) {
			_msgBoxDel(false);
		}
	}

	public void ClickAddRob() {
		PlayerInfo playerInfo = Game.getGame()._playerInfo;
		WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
		WSVIPInfo vipInfo = vipContainer.GetPrototype(playerInfo._VIP);
		PGJadeInfo jadeInfo = playerInfo._jadeInfo;
		// Once the bought count reaches the VIP allowance, no purchase is offered: at max VIP only
		// a plain message shows, otherwise a prompt tagged 1 offers to view privileges.
		if (jadeInfo._buyRobCount >= vipInfo._buyJadeRobCount) {
			if (playerInfo._VIP >= vipContainer._vipLevelMax) {
				WSMessageDlg.DoModal(Language.Get("今天的次数已用完"), false);
			} else {
				string content = Language.Get("今天的次数已经用完了，提升VIP等级可以获得更多购买次数");
				WSMessageBox.DoModal(MessageBoxDelegate, 1, Language.Get("提示"), content, Language.Get("查看特权"), Language.Get("关闭"), false);
				if (_msgBoxDel != null) {
					_msgBoxDel(true);
				}
			}
		} else {
			// Example: allowance 5 and 2 bought gives 3 remaining, priced at the cost of the 3rd
			// purchase.
			int rob = vipInfo._buyJadeRobCount - jadeInfo._buyRobCount;
	    	int cost = vipContainer.GetCostByCountWithFunc(jadeInfo._buyRobCount + 1, WSVIPInfo.Func.JadeRob);
	    	string content = Language.Get("今天已经购买{0}次，还可以购买{1}次，是否花费{2}钻石购买一次？", jadeInfo._buyRobCount, rob, cost);
	    	WSMessageBox.DoModal(MessageBoxDelegate, 2, Language.Get("提示"), content, Language.Get("购买"), Language.Get("关闭"), false);
	    	if (_msgBoxDel != null) {
				_msgBoxDel(true);
			}
		}
	}
	
	private void MessageBoxDelegate(int userData, int btnIndex) {
		// Any button other than index 1 reports the dialog closed; the index 1 branches below
		// report their own state.
		if (btnIndex != 1 && _msgBoxDel != null) {
			_msgBoxDel(false);
		}
		if (userData == 1 && btnIndex == 1) {
			GameObject resource;
			if (LCClientConfig.Instance._clientConfig._isAppleCheck)
				resource = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanelForAppStore", ".prefab", typeof(GameObject), false);
			else
				resource = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanel", ".prefab", typeof(GameObject), false);
			GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resource);
			UIVIPPanel panel = obj.GetComponent<UIVIPPanel>();
			panel.init(4, CloseChargeBack, Game.getGame()._rpgDelegate, UIVIPPanel.PageTag.Power);
			if (_msgBoxDel != null) {
				_msgBoxDel(true);
			}
		}
		if (userData == 2 && btnIndex == 1) {
			PlayerInfo playerInfo = Game.getGame()._playerInfo;
			PGJadeInfo jadeInfo = playerInfo._jadeInfo;
			WSVIPInfoContainer vipContainer = Game.getGame()._wsVipInfoContainer;
			// Cost is recomputed at confirm time from the current bought count, using the same
			// formula as the prompt.
			int cost = vipContainer.GetCostByCountWithFunc(jadeInfo._buyRobCount + 1, WSVIPInfo.Func.JadeRob);
			if (playerInfo._diamond < cost) {
				string tString = Language.Get("钻石不足,是否前往充值?");
				WSMessageBox.DoModal(ChargeBack, 1, Language.Get("提示"), tString, Language.Get("确定"), Language.Get("取消"), false);
				if (_msgBoxDel != null) {
					_msgBoxDel(true);
				}
				return;
			}
			// Reports closed right after sending the buy request.
			Game.getGame().SendJadeRobCountBuy();
			if (_msgBoxDel != null) {
				_msgBoxDel(false);
			}
		}
	}

	/// <summary>
	/// Button 1 opens the VIP panel on its recharge page, whose close calls CloseChargeBack; any
	/// other button reports closed.
	/// </summary>
	private void ChargeBack(int userData, int btIndex) {
		if (btIndex == 1) {
			GameObject resource;
			if (LCClientConfig.Instance._clientConfig._isAppleCheck)
				resource = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanelForAppStore", ".prefab", typeof(GameObject), false);
			else
				resource = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanel", ".prefab", typeof(GameObject), false);
			GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, resource);
			UIVIPPanel panel = obj.GetComponent<UIVIPPanel>();
			panel.init(4, CloseChargeBack, Game.getGame()._rpgDelegate, UIVIPPanel.PageTag.Recharge);
		} else if (_msgBoxDel != null) {
			_msgBoxDel(false);
		}
	}

	/// <summary>
	/// Close callback shared by both places that open the VIP panel.
	/// </summary>
	private void CloseChargeBack(int i) {
		if (_msgBoxDel != null) {
			_msgBoxDel(false);
		}
	}
}
