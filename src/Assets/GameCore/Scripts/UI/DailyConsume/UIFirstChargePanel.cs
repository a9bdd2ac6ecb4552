/*
 * Shows first-charge progress toward a small and a large reward box; each box can be claimed once
 * the player's charged amount reaches its threshold. InitUI reads the activity state and sets each
 * progress bar and button, and it runs again after a claim is shown and after the player returns
 * from the recharge panel. Claims are sent by general id, with _isSending allowing one request at
 * a time. The ACTIVITY_FIRST_CHARGE_GET reply adds the granted officer and updates the box state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using ixteTro;

public class UIFirstChargePanel : UIBase
{
	public UISprite _smallProgress;
	public GameObject _btnSmall;
	public UILabel _labelBtnSmall;
	public UILabel _labelSmall;
	public UILabel _smallName;

	public UISprite _bigProgress;
	public GameObject _btnBig;
	public UILabel _labelBtnBig;
	public UILabel _labelBig;
	public UILabel _bigName;

	private RPGManage _rpgManage;
	/// <summary>
	/// True from sending a claim until its reply arrives, whether the claim succeeded or not; both
	/// claim buttons are blocked meanwhile.
	/// </summary>
	private bool _isSending;

	/// <summary>
	/// Played in reverse when the panel closes.
	/// </summary>
	public TweenScale _tween;

	public void Init(RPGManage rpgManage)
	{
		_rpgManage = rpgManage;
		InitUI();
	}

	void InitUI()
	{
		PGActivityManage activityInfo = Game.getGame()._playerInfo._activityInfo;

		// The label and the bar both compare the charged amount to the threshold; 30 of 100 shows
		// 30/100 and fills 0.3. Multiplying by 1.0f first keeps the division from truncating to 0.
		_labelSmall.text = activityInfo._myChargeMoney.ToString() + "/" + activityInfo._firstChargeSmallBox.needMoney.ToString();
		_smallProgress.fillAmount = activityInfo._myChargeMoney * 1.0f / activityInfo._firstChargeSmallBox.needMoney;
		// Below the threshold the button is greyed. At or above it, the button is greyed only once
		// the box has been claimed.
		if (activityInfo._myChargeMoney >= activityInfo._firstChargeSmallBox.needMoney)
		{
			if (activityInfo._firstChargeSmallBox.alreadyGet)
			{
				_labelBtnSmall.text = Language.Get("已领取");
				NGUITools.SetGrey(_btnSmall, true);
			}
			else
			{
				_labelBtnSmall.text = Language.Get("领取");
				NGUITools.SetGrey(_btnSmall, false);
			}
		}
		else
		{
			_labelBtnSmall.text = Language.Get("领取");
			NGUITools.SetGrey(_btnSmall, true);
		}

		// The big box follows the same rules against its own threshold.
		_labelBig.text = activityInfo._myChargeMoney.ToString() + "/" + activityInfo._firstChargeBigBox.needMoney.ToString();
		_bigProgress.fillAmount = activityInfo._myChargeMoney * 1.0f / activityInfo._firstChargeBigBox.needMoney;
		if (activityInfo._myChargeMoney >= activityInfo._firstChargeBigBox.needMoney)
		{
			if (activityInfo._firstChargeBigBox.alreadyGet)
			{
				_labelBtnBig.text = Language.Get("已领取");
				NGUITools.SetGrey(_btnBig, true);
			}
			else
			{
				_labelBtnBig.text = Language.Get("领取");
				NGUITools.SetGrey(_btnBig, false);
			}
		}
		else
		{
			_labelBtnBig.text = Language.Get("领取");
			NGUITools.SetGrey(_btnBig, true);
		}


		WSGeneralInfo smallControl = Game.getGame()._wsGeneralInfoContainer.GetPrototype(activityInfo._firstChargeSmallBox.generalId);
		WSGeneralInfo bigControl = Game.getGame()._wsGeneralInfoContainer.GetPrototype(activityInfo._firstChargeBigBox.generalId);
		// Both names are set only when both generals are found; otherwise both labels keep their
		// previous text.
		if (smallControl != null && bigControl != null)
		{
			_smallName.text = Language.Get("{0}领取进度", smallControl._name);
			_bigName.text = Language.Get("{0}领取进度", bigControl._name);
		}
		
		// Hides the data UI while this panel is open. OpenCharge shows it again for the recharge
		// panel, and ChargeCallback hides it on return.
		if (_rpgManage != null)
		{
			_rpgManage.ShowDataUI(false);
		}
	}

	public void OnScaleFinish(Transform target)
	{
		if (target == null)
		{
			return;
		}
		
		if (target.localScale.x > 0.8f)
		{
		}
		else
		{
		}
	}

	/// <summary>
	/// Puts off the base close and the destroy by 0.3 seconds so the reverse tween can play first.
	/// </summary>
	public override void Close() 
	{
		StartCoroutine(CloseDelay());
	}

	IEnumerator CloseDelay()
	{
		_tween.Play(false);
		yield return new WaitForSeconds(0.3f);

		base.Close();
		PGResouceManage.Instance.DestroyRes(gameObject);
	}

  
	#region 按钮控制
	/// <summary>
	/// Whether the box can be claimed is decided by the server's reply; _isSending drops further
	/// clicks until that reply arrives.
	/// </summary>
	public void GetSmall()
	{
		if (!_isSending)
		{
			_isSending = true;
			PGActivityManage activityInfo = Game.getGame()._playerInfo._activityInfo;
			Game.getGame().SendFirstChargeGet(activityInfo._firstChargeSmallBox.generalId);
		}
	}

	public void GetBig()
	{
		if (!_isSending)
		{
			_isSending = true;
			PGActivityManage activityInfo = Game.getGame()._playerInfo._activityInfo;
			Game.getGame().SendFirstChargeGet(activityInfo._firstChargeBigBox.generalId);
		}
	}
	
	/// <summary>
	/// Works only when _rpgManage is set. It shows the data UI and opens the VIP panel on its
	/// recharge page; ChargeCallback then hides the data UI again and re-reads the progress.
	/// </summary>
	public void OpenCharge()
	{
		if (_rpgManage != null)
		{
			if (_rpgManage != null)
			{
				_rpgManage.ShowDataUI(true);
			}
			GameObject bundle = (GameObject)(PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanel", ".prefab", typeof(GameObject)));
			GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, bundle);
			UIVIPPanel vipPanel = child.GetComponent<UIVIPPanel>();
			vipPanel.init(4, ChargeCallback, _rpgManage, UIVIPPanel.PageTag.Recharge);
		}
	}
	
	private void ChargeCallback(int i)
	{
		if(_rpgManage != null)
		{
			_rpgManage.ShowDataUI(false);
		}
		InitUI();
	}
	#endregion

	#region 网络协议
	/// <summary>
	/// Server replies are received only while enabled; OnDisable removes the same handler.
	/// </summary>
	public void OnEnable()
	{
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);
	}
	
	public new void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
	}
	
	public void OnReceiveEvent(int cmd, byte[] data)
	{
		CMD realCmd = (CMD)cmd;
		switch (realCmd)
		{
		case CMD.ACTIVITY_FIRST_CHARGE_GET:
			ActivityFirstChargeGetResponse response = Serializer.Deserialize<ActivityFirstChargeGetResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.ACTIVITY_FIRST_CHARGE_GET, response);
			if (response.messageResponse.state == 0)
			{
				PlayerInfo playerInfo = Game.getGame()._playerInfo;
				// The granted officer's dataId, the same kind of id the claim was sent with,
				// identifies which box's state is updated.
				playerInfo.AddPlayerOfficer(response.officerInfo);
				PGActivityManage activityInfo = playerInfo._activityInfo;
				activityInfo.UpdateFirstChargeGet(response.officerInfo.dataId);

				WSGeneralInfo info = Game.getGame()._wsGeneralInfoContainer.GetPrototype(response.officerInfo.dataId);
				// The card display appears only when the general's prototype is found. Its
				// callback, GetCallback, redraws the panel; without it the buttons keep their old
				// state until InitUI runs again.
				if (info != null)
				{
					GameObject bundle = (GameObject)(PGResouceManage.Instance.InstantiateRes("/package_UI/public/UICardShowPanel", ".prefab", typeof(GameObject)));
					GameObject child = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, bundle);
					UICardShowPanel show = child.GetComponent<UICardShowPanel>();
					show.init(info, GetCallback);
				}
			}
			else
			{
				WSMessageDlg.DoModal(response.messageResponse.msg, true);
			}
			// Cleared on success and on failure alike so the buttons work again.
			_isSending = false;
			break;
		}
	}

	void GetCallback()
	{
		InitUI();
	}
	#endregion
}
